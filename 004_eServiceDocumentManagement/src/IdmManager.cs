/*
 * Lists, counts, uploads and reads the documents of a service-order segment, either through the
 * IDM web service or, when the tenant's IDMEnabled setting is false, from BHL folders on disk.
 * Each public entry point loads the tenant's application settings first and branches on that flag.
 * IDM calls share one bearer token per tenant in the static idmToken and tokenTime maps;
 * GetIONToken fetches it and it is reused for up to 90 minutes. Search arguments and upload
 * attributes both come from the mapping rows that getSearchQueryMapping reads. Staged uploads are
 * written to the etools database, and AckFileUploadStatus later completes the upload rows that
 * UploadFiles recorded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Linq;
using System.Web;
using System.Net.Mail;
using AppEnums = eService.Common.AppEnums;
using eService.Data.Common;
using eService.Data.Local.Models;
using eService.Data.Local;
using eService.Common;
using eService.Model.Common;
using IDM = eService.Model.IDM;
using eService.Model.Request;
using Microsoft.Extensions.Caching.Distributed;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Thinktecture.IdentityModel.Client;
using static eService.Data.ERP.DBParameter;
using static eService.Data.ERP.DBProperty;
using eService.Logging;

namespace eService.DocumentManagement
{
    /// <summary>
    /// Class for perfoming IDM operations.
    /// </summary>
    public class IdmManager
    {
        #region Variable Declaration
        /// <summary>
        /// Each tenant's access token, by tenant code, shared by every IdmManager in the process. A
        /// tenant without one requests a token on its first IDM call.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, string> idmToken = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();
        /// <summary>
        /// UTC time at which each tenant's idmToken was last requested. A tenant without one gets
        /// DateTime.MinValue, so the age test is true on first use.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> tokenTime = new System.Collections.Concurrent.ConcurrentDictionary<string, DateTime>();

        /// <summary>
        /// Distributed cache handed to NLogger in the constructor; no other method of this class
        /// reads it.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Repository of upload records. UploadFiles inserts one row per file, and
        /// AckFileUploadStatus later finds a staged row here and fills in its IDM identifiers.
        /// </summary>
        private GenericRepository<TrnFileUploadDetails> _repoTrnFileUploadDetails;
        /// <summary>
        /// Query-mapping rows read by getSearchQueryMapping. For each file type they hold the IDM
        /// attribute names, operators, logical types and placeholder values that both search and
        /// upload build on.
        /// </summary>
        private GenericRepository<MstIdmQueryMapping> _repoIdmQueryMap;

        /// <summary>
        /// Parameter text of the latest method on this instance that built one. Each method
        /// overwrites it at its start while tracing is on. Its exception handler rebuilds it only
        /// while it is still empty, so the value carries over from call to call on one IdmManager.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Source tag written with every log entry of this class.
        /// </summary>
        string source = "BAL";
        #endregion
        #region Constructor
        /// <summary>
        /// Construct IDM Manager.
        /// </summary>
        /// <param name="distributedCache"></param>
        /// <param name="repoTrnFileUploadDetails"></param>
        /// <param name="repoIdmQueryMap"></param>
        public IdmManager(IDistributedCache distributedCache, GenericRepository<TrnFileUploadDetails> repoTrnFileUploadDetails,
            GenericRepository<MstIdmQueryMapping> repoIdmQueryMap)
        {
            // Both repositories are kept for later calls. No settings are read here; each method
            // loads the tenant's configuration itself on every call.
            _repoTrnFileUploadDetails = repoTrnFileUploadDetails;
            _repoIdmQueryMap = repoIdmQueryMap;
            _distributedCache = distributedCache;
            NLogger nLogger = new NLogger(_distributedCache);

        }
        #endregion
        #region GetFilesFromIDM
        /// <summary>
        /// Returns the segment details and its documents from IDM or BHL.
        /// </summary>
        /// <param name="unitNo"></param>
        /// <param name="serviceOrderNo">serviceOrderNo</param>
        /// <param name="currentUser">currentUser</param>
        /// <returns></returns>
        public SegmentDetailsList getFilesFromIdmOrBhl(string unitNo, string serviceOrderNo, string segmentNo, string company, string fileType, string tenantCode, string currentUser, string nextPage, string bhlDocPath)
        {
            // Data is the one result object. SODeatils is always filled, and is left empty when
            // the ERP lookup finds no row. Documents stays unset unless at least one file passes
            // the filters below.
            SegmentDetailsList Data = new SegmentDetailsList();
            try
            {
                // Start and end tracing runs only when API logging is on for the tenant and this
                // user is traced. Exception logging in the catch is checked separately, so a
                // failure is logged even when tracing is off.
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), unitNo, serviceOrderNo, segmentNo, company, fileType, tenantCode, currentUser, nextPage);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                ConnectionSetting connection = new ConnectionSetting();

                // An empty unit number becomes the word "UNITNUMBER". On the folder path that word
                // is swapped for the ERP unit number below. ResolveFolderPath uses the same word
                // as its own default.
                unitNo = string.IsNullOrEmpty(unitNo) ? "UNITNUMBER" : unitNo.Trim();
                var repoMstAppSettings = new LocalRepository(connection.SetContext(tenantCode));

                // All configuration rows of the tenant are loaded once, and every setting below is
                // picked from this list. SingleOrDefault throws when a key occurs twice, and
                // .Value on a missing key throws NullReferenceException. Either error goes to the
                // catch at the end and is rethrown.
                List<MstApplicationConfiguration> mstAppSettings = repoMstAppSettings.GetAllAppConfigDetails(tenantCode, String.Empty);

                // IDMEnabled chooses the whole path: IDM search when true, folder listing when
                // false. A missing IDMEnabled row makes FirstOrDefault return null, and .Value
                // then throws.
                bool idmEnabled = Convert.ToBoolean(mstAppSettings.Where(x => x.Key == "IDMEnabled").FirstOrDefault().Value);

                // The ERP stored procedure runs on both paths. Its unit and model numbers are
                // returned with the documents, and on the folder path its unit number can also
                // choose the folder.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>
                {
                    dbHelper.GetParameter(eService.Data.ERP.DBParameter.Company, company),
                    dbHelper.GetParameter(ServiceOrder,serviceOrderNo),
                    dbHelper.GetParameter(ServiceSegment,segmentNo)
                };

                // The procedure receives company, order and segment, and the DataSet is disposed
                // when the block ends.
                using (var ds = dbHelper.GetDataSet(GetServiceOrderSegmentDetails, parameters, CommandType.StoredProcedure))
                {
                    Data.SODeatils = new ServiceOrderSegmentDetails();                   
                    // Only the first row is read, and DBNull columns become empty strings.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        Data.SODeatils.UnitNo = ds.Tables[0].Rows[0]["UnitNo"] != DBNull.Value ? ds.Tables[0].Rows[0]["UnitNo"].ToString() : string.Empty;
                        Data.SODeatils.ModelNo = ds.Tables[0].Rows[0]["ModelNo"] != DBNull.Value ? ds.Tables[0].Rows[0]["ModelNo"].ToString() : string.Empty;

                        // On the folder path the unit number is part of the folder name, so a
                        // missing caller value is replaced by the ERP unit. An IDM search does not
                        // need it, because getSearchQueryMapping drops the unit attribute when the
                        // call is not an upload.
                        if (!idmEnabled && !string.IsNullOrEmpty(Data.SODeatils.UnitNo) && !string.IsNullOrEmpty(unitNo) && unitNo == "UNITNUMBER")
                        {
                            unitNo = Data.SODeatils.UnitNo;
                        }
                    }
                }

                if (idmEnabled)
                {
                    // Settings for the token endpoint and the document service. Each key must
                    // occur exactly once after trimming. IDMService and IDMBaseURL are joined to
                    // their paths by plain concatenation, so each must end with a slash.
                    string IDMService = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMService").Value;
                    string IDMBaseURL = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMBaseURL").Value;
                    string IDMClientId = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMClientId").Value;
                    string IDMClientSecret = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMClientSecret").Value;
                    string IDMSAAK = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMSAAK").Value;
                    string IDMSASK = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMSASK").Value;
                    // currentTime is taken once. It serves both for the age test and as the stored
                    // request time, including on the retry below.
                    DateTime currentTime = DateTime.UtcNow;

                    // The tenant's access token is shared by all instances in the process. It is
                    // fetched again once it is more than 90 minutes old, or when there is none.
                    if ((currentTime - tokenTime.GetValueOrDefault(tenantCode)).TotalMinutes > 90 || string.IsNullOrEmpty(idmToken.GetValueOrDefault(tenantCode)))
                    {
                        // A token request that throws ends the whole call. One that succeeds
                        // without an access token stores null, which the check further down tests
                        // before searching.
                        idmToken[tenantCode] = GetIONToken(IDMBaseURL, IDMClientId, IDMClientSecret, IDMSAAK, IDMSASK, tenantCode, currentUser);
                        tokenTime[tenantCode] = currentTime;
                    }

                    // Search arguments come from the mapping rows of this file type. A file type
                    // with no rows gives an empty list.
                    List<IDM.IdmArgument> querymappinglist = getSearchQueryMapping(tenantCode, "ServiceOrderSegmentDetails", fileType, Convert.ToInt32(AppEnums.Module.EService), currentUser);

                    // Placeholders are replaced in the mapping values, so the serializer escapes
                    // the company, order and segment values.
                    querymappinglist.ForEach(a => a.value = a.value.Replace("<%Company%>", company).Replace("<%ServiceOrderNumber%>", serviceOrderNo).Replace("<%SegmentNumber%>", segmentNo));
                    // The request body is built once and sent unchanged on the retry.
                    string postData = JsonConvert.SerializeObject(createJsonObjectForFileSearch(querymappinglist, tenantCode, currentUser)).ToString();
                    string result = string.Empty;
                    // ValidateResponseAndSignInAsync returns null when no access token comes back,
                    // and a file type without query mapping has no search arguments. The search
                    // is then skipped and Documents stays unset; the next call asks for a token
                    // again.
                    if (idmToken[tenantCode] != null && querymappinglist.Count > 0)
                    {
                        // The page size is read as text and converted only when paging.
                        string idmPageSize = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMPageSize").Value;
                        string extesionsToShow = string.Empty;

                        // The value "images" selects the image extension list. Any other fileType,
                        // null included, selects the document list.
                        if (fileType == "images")
                        {
                            extesionsToShow = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "ReadImageFileTypes").Value;
                        }
                        else
                        {
                            extesionsToShow = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "ReadDocFileTypes").Value;
                        }
                        try
                        {
                            // The search asks for offset 0, at most 1000 items and a total count;
                            // %24 is the URL encoding of "$". Paging below works only on the items
                            // of this one response.
                            result = IDMdocumentRequest(idmToken[tenantCode], postData, IDMService + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", tenantCode, currentUser);
                        }
                        catch (Exception)
                        {
                            // Any exception from the first request leads to exactly one retry. A
                            // fresh token is requested first and stored with the time taken before
                            // the first attempt.
                            try
                            {
                                idmToken[tenantCode] = GetIONToken(IDMBaseURL, IDMClientId, IDMClientSecret, IDMSAAK, IDMSASK, tenantCode, currentUser);
                                tokenTime[tenantCode] = currentTime;
                                result = IDMdocumentRequest(idmToken[tenantCode], postData, IDMService + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", tenantCode, currentUser);
                            }
                            catch (Exception)
                            {
                                // A second failure replaces the original error with an exception
                                // whose message is "IDMDown". The outer catch logs it and rethrows
                                // it.
                                Data.IsException = true;
                                throw new Exception("IDMDown");
                            }
                        }

                        // The raw JSON becomes the typed response. ConvertToResponseObj returns an
                        // empty list when there are no items or the count is "0".
                        IDM.SearchDocumentResponse queryResponse = JsonConvert.DeserializeObject<IDM.SearchDocumentResponse>(result);
                        List<DocumentManagementDetails> response = ConvertToResponseObj(queryResponse, tenantCode, currentUser);

                        // Newest first by last-change time, sorted before the extension filter and
                        // the paging.
                        response = response.OrderByDescending(x => x.ModifiedOn).ToList();

                        // The extension is taken from the last dot to the end, dot included, and
                        // looked up by substring in the configured list. For "Report.PDF" this
                        // gives ".pdf". A file name with no dot has no extension and is left out.
                        response = response.Where(n => n.FileName != null && n.FileName.Contains('.') && (extesionsToShow.ToLower().Contains(n.FileName.Substring(n.FileName.LastIndexOf('.'), (n.FileName.Length - n.FileName.LastIndexOf('.'))).ToLower()))).ToList();

                        // totalFiles counts the filtered list, not the service's searchCount.
                        // Take(nextPage + pageSize) returns a growing prefix: with nextPage "10"
                        // and IDMPageSize "10", the first 20 documents come back, so each call
                        // repeats the earlier pages. A null value converts to 0, and non-numeric
                        // text throws FormatException.
                        int totalFiles = response.Count;
                        Data.Documents = response.Take(Convert.ToInt32(nextPage) + Convert.ToInt32(idmPageSize)).ToList();
                        // The overall count is carried on the first document only. It overwrites
                        // the searchCount that ConvertToResponseObj put there.
                        if (totalFiles > 0 && Data.Documents != null && Data.Documents.Count > 0)
                            Data.Documents[0].TotalDocuments = totalFiles;
                    }
                }
                else
                {
                    // Credentials for the folder reads. When any of the three is missing or empty,
                    // files are read without an Impersonator, under the process's own account.
                    string readFileFromBHL = mstAppSettings.Where(x => x.Key == "FolderUserDomain").FirstOrDefault()?.Value;
                    string bhlUserName = mstAppSettings.Where(x => x.Key == "FolderUID").FirstOrDefault()?.Value;
                    string bhlPassword = mstAppSettings.Where(x => x.Key == "FolderPWD").FirstOrDefault()?.Value;

                    string readImageFileTypes = string.Empty;
                    string imageFolderPath = string.Empty;
                    string signOffFolderPath = string.Empty;
                    string extensionsToCheck = string.Empty;

                    // docDetails collects one entry per listed file that passes the extension
                    // filter.
                    DocumentManagementDetails document = new DocumentManagementDetails();
                    List<DocumentManagementDetails> docDetails = new List<DocumentManagementDetails>();
                    // Images use ImageFolderPath and the image extension list. Every other file
                    // type reads OtherFolderPath and SignOffFolderPath with the document list. For
                    // each folder, a row for the exact company wins and the "all" row is the
                    // fallback.
                    if (fileType == "images")
                    {
                        readImageFileTypes = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "ReadImageFileTypes").Value;
                        imageFolderPath = mstAppSettings.Where(x => x.Key == "ImageFolderPath" && x.Company == company).FirstOrDefault()?.Value;

                        if (string.IsNullOrEmpty(imageFolderPath))
                        {
                            imageFolderPath = mstAppSettings.Where(x => x.Key == "ImageFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                        }
                    }
                    else
                    {
                        readImageFileTypes = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "ReadDocFileTypes").Value;
                        imageFolderPath = mstAppSettings.Where(x => x.Key == "OtherFolderPath" && x.Company == company).FirstOrDefault()?.Value;

                        if (string.IsNullOrEmpty(imageFolderPath))
                        {
                            imageFolderPath = mstAppSettings.Where(x => x.Key == "OtherFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                        }
                        // SignOffFolderPath is read only for non-image requests; for images it
                        // stays empty and is never listed.
                        signOffFolderPath = mstAppSettings.Where(x => x.Key == "SignOffFolderPath" && x.Company == company).FirstOrDefault()?.Value;
                        if (string.IsNullOrEmpty(signOffFolderPath))
                        {
                            signOffFolderPath = mstAppSettings.Where(x => x.Key == "SignOffFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                        }
                    }

                    // The unit, order and segment are put into the folder template. See
                    // ResolveFolderPath for the rule and a worked example.
                    imageFolderPath = ResolveFolderPath(imageFolderPath, unitNo, serviceOrderNo, segmentNo);

                    CodeSecurity codeSecurity = new CodeSecurity();
                    codeSecurity.FilePath = imageFolderPath;

                    // Files of the first folder. A missing folder gives an empty list, not an
                    // error.
                    List<System.IO.FileInfo> filesInfo = GetBHLFiles(codeSecurity, readFileFromBHL, bhlUserName, bhlPassword, tenantCode, currentUser);

                    // Non-image requests append the sign-off folder's files to the same list,
                    // after the files of the other-documents folder.
                    if (fileType != "images")
                    {
                        signOffFolderPath = ResolveFolderPath(signOffFolderPath, unitNo, serviceOrderNo, segmentNo);
                        // The same CodeSecurity object is reused. Its FilePath now points at the
                        // sign-off folder, and the loop below sets it again for each file.
                        codeSecurity.FilePath = signOffFolderPath;

                        List<System.IO.FileInfo> filesInformation = GetBHLFiles(codeSecurity, readFileFromBHL, bhlUserName, bhlPassword, tenantCode, currentUser);

                        filesInfo.AddRange(filesInformation);
                    }

                    // Hidden files are dropped. result is a deferred query, so each ToList() on it
                    // below runs the filter again over filesInfo.
                    IEnumerable<FileInfo> result = filesInfo != null ? (from f in filesInfo
                                                                        where (f.Attributes & FileAttributes.Hidden) == 0
                                                                        select f) : null;
                    if (result != null && result.ToList().Count > 0)
                    {
                        // sousType holds the folder that the current file is taken from. It stays
                        // empty for images, whose URLs always use imageFolderPath.
                        string sousType = string.Empty;
                        foreach (FileInfo file in result)
                        {
                            // For documents, the URL must name the folder the file came from. A
                            // file counts as coming from the other-documents folder when a file of
                            // that name exists there, and from the sign-off folder otherwise. A
                            // name present in both folders therefore gives two entries, both
                            // pointing to the other-documents folder.
                            if (fileType != "images")
                            {
                                if (!string.IsNullOrEmpty(readFileFromBHL) && !string.IsNullOrEmpty(bhlUserName) && !string.IsNullOrEmpty(bhlPassword))
                                {
                                    // The existence check runs under the same account as the
                                    // listing in GetBHLFiles, and the Impersonator is disposed
                                    // after each file.
                                    using (new Impersonator(readFileFromBHL, bhlUserName, bhlPassword))
                                    {
                                        codeSecurity.FilePath = imageFolderPath + "\\" + file.Name;
                                        if (codeSecurity.FilePathExits())
                                        {
                                            sousType = imageFolderPath;
                                        }
                                        else
                                        {
                                            sousType = signOffFolderPath;
                                        }
                                    }
                                }
                                else
                                {
                                    codeSecurity.FilePath = imageFolderPath + "\\" + file.Name;
                                    if (codeSecurity.FilePathExits())
                                    {
                                        sousType = imageFolderPath;
                                    }
                                    else
                                    {
                                        sousType = signOffFolderPath;
                                    }
                                }
                            }

                            // The extension, lower-cased and without its dot, is looked up by
                            // substring in the configured list, so "Photo.JPG" gives "jpg". A file
                            // without an extension gives an empty string, which Contains always
                            // matches, so that file is kept.
                            extensionsToCheck = Path.GetExtension(file.FullName).Replace(".", "").ToLower();
                            if (readImageFileTypes.Contains(extensionsToCheck))
                            {
                                // Both URLs go through bhlDocPath, with the file name and the
                                // URL-encoded full path as query values. Image thumbnails are
                                // looked for in a ThumbNails subfolder of the image folder, and
                                // documents get none. ModifiedOn takes the file's creation time.
                                // TotalDocuments here counts every visible file before the
                                // extension filter; the first entry's value is replaced below.
                                DocumentManagementDetails documentManagementDetails = new DocumentManagementDetails()
                                {
                                    FileName = file.Name,
                                    FileURL = fileType == "images" ? bhlDocPath + "&fileName=" + file.Name + "&filepath=" + HttpUtility.UrlEncode(imageFolderPath + "\\" + file.Name) : bhlDocPath + "&fileName=" + file.Name + "&filepath=" + HttpUtility.UrlEncode(sousType + "\\" + file.Name),
                                    ThumbnailURL = fileType == "images" ? bhlDocPath + "&fileName=" + file.Name + "&filepath=" + HttpUtility.UrlEncode(imageFolderPath + "\\ThumbNails\\" + file.Name) : string.Empty,
                                    SegmentNo = segmentNo,
                                    ServiceOrderNo = serviceOrderNo,
                                    UnitNo = unitNo,
                                    ModifiedOn = file.CreationTime,
                                    TotalDocuments = Convert.ToInt32(result.ToList().Count)
                                };

                                document = documentManagementDetails;
                                docDetails.Add(document);
                            }
                        }

                        // Paging follows the IDM branch, with BHLPageSize as the step and no
                        // sorting applied, so entries keep the order in which the folders were
                        // listed.
                        if (docDetails.Count > 0)
                        {
                            int totalFiles = docDetails.Count;
                            Data.Documents = docDetails.Take(Convert.ToInt32(nextPage) + Convert.ToInt32(mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "BHLPageSize").Value)).ToList();
                            if (totalFiles > 0 && Data.Documents != null && Data.Documents.Count > 0)
                                Data.Documents[0].TotalDocuments = totalFiles;
                        }
                    }
                }

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return Data;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the call's parameters when exception logging is on.
                // It is then rethrown by throw;, which keeps its stack trace.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), unitNo, serviceOrderNo, segmentNo, company, fileType, tenantCode, currentUser, nextPage);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Fills the {UnitNo}, {SO} and {SOS} tokens of a configured folder template, each value
        /// checked by FolderSegment first. The checks run even when the template lacks a token. An
        /// empty unit number becomes "UNITNUMBER". An empty or null order or segment removes its
        /// token, since String.Replace deletes matches when given null or "". With template
        /// "D:\Docs\{UnitNo}\{SO}\{SOS}", unit "U7", order "SO100" and segment "2", the result is
        /// "D:\Docs\U7\SO100\2". A null template throws NullReferenceException.
        /// </summary>
        private static string ResolveFolderPath(string folderPath, string unitNo, string serviceOrderNo, string segmentNo)
        {
            return folderPath.Replace("{UnitNo}", FolderSegment(!string.IsNullOrEmpty(unitNo) ? unitNo : "UNITNUMBER"))
                             .Replace("{SO}", FolderSegment(serviceOrderNo))
                             .Replace("{SOS}", FolderSegment(segmentNo));
        }

        /// <summary>
        /// Checks one value before it becomes a folder name and throws ArgumentException when it
        /// fails. Values rejected: blank or only dots after trimming (such as ".." or " . "), any
        /// value with a slash or backslash, and any value with a character from
        /// Path.GetInvalidFileNameChars. Null and empty values pass through unchanged.
        /// </summary>
        private static string FolderSegment(string value)
        {
            if (!string.IsNullOrEmpty(value) && (value.Trim().TrimEnd('.').Length == 0 || value.IndexOfAny(new[] { '\\', '/' }) >= 0 || value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
            {
                throw new ArgumentException("Invalid folder name segment.");
            }
            return value;
        }
        #region GetBHLFiles
        /// <summary>
        /// Lists every file, hidden ones included, directly inside codeSecurity.FilePath; GetFiles
        /// does not descend into subfolders. The caller must set FilePath first. An Impersonator is
        /// used when domain, user and password are all present. A missing directory gives an empty
        /// list, and other failures are logged and rethrown.
        /// </summary>
        public List<System.IO.FileInfo> GetBHLFiles(CodeSecurity codeSecurity, string bhlDomain, string bhlUserName, string bhlPassword, string tenantCode, string currentUser)
        {
            List<System.IO.FileInfo> filesInfo = new List<System.IO.FileInfo>();
            FileInfo[] fileinfo = null;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    // The password is written to the log as "***".
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), codeSecurity, bhlDomain, bhlUserName, "***", tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                if (!string.IsNullOrEmpty(bhlDomain) && !string.IsNullOrEmpty(bhlUserName) && !string.IsNullOrEmpty(bhlPassword))
                {
                    using (new Impersonator(bhlDomain, bhlUserName, bhlPassword))
                    {
                        if (codeSecurity.DirectoryExists())
                        {
                            // DirectoryInformation is read only after DirectoryExists succeeds,
                            // inside the same impersonation scope.
                            fileinfo = codeSecurity.DirectoryInformation().GetFiles();
                            if (fileinfo != null)
                            {
                                filesInfo.AddRange(fileinfo);
                            }
                        }
                    }
                }
                else
                {
                    // Without full credentials, the directory is read under the process's own
                    // account.
                    if (codeSecurity.DirectoryExists())
                    {
                        fileinfo = codeSecurity.DirectoryInformation().GetFiles();
                        if (fileinfo != null)
                        {
                            filesInfo.AddRange(fileinfo);
                        }
                    }
                }
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), codeSecurity, bhlDomain, bhlUserName, "***", tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return filesInfo;
        }
        #endregion    
        #region ConvertToResponseObj
        /// <summary>
        /// Maps each IDM search item to a DocumentManagementDetails. Exceptions are logged and not
        /// rethrown, so a failure part way through returns the items converted before it, and a
        /// failure before the loop returns an empty list.
        /// </summary>
        private List<DocumentManagementDetails> ConvertToResponseObj(IDM.SearchDocumentResponse queryResponse, string tenantCode, string currentUser)
        {
            List<DocumentManagementDetails> response = new List<DocumentManagementDetails>();
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), queryResponse, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Missing items, or a searchCount of "0", give an empty list.
                if (queryResponse.items.item != null && queryResponse.items.searchCount != "0")
                {
                    foreach (IDM.Item item in queryResponse.items.item)
                    {
                        // item.attrs and item.resrs must be present. The first resource supplies
                        // FileURL and MimeType, so an item with no resources throws at res[0] and
                        // ends the loop.
                        List<IDM.Attr> attrs = item.attrs.attr;
                        List<IDM.Re> res = item.resrs.res;

                        // Named resources (thumbnail, preview, smallpreview) are matched by
                        // trimmed, lower-cased name, and attributes the same way: MDS_id1 to
                        // ServiceOrderNo, MDS_id2 to SegmentNo, MDS_id11 to UnitNo, MDS_id17 to
                        // FileCategory. A missing name yields null. TotalDocuments carries the
                        // service's searchCount, which the caller may overwrite.
                        DocumentManagementDetails document = new DocumentManagementDetails()
                        {
                            InternalId = item.id,
                            CreatedOn = Convert.ToDateTime(item.createdTS),
                            ModifiedOn = Convert.ToDateTime(item.lastChangedTS),
                            Size = item.size,
                            FileName = item.displayName,
                            FileURL = res[0].url,
                            MimeType = res[0].mimetype,
                            ThumbnailURL = res.Where(x => x.name.Trim().ToLower() == "thumbnail").Select(x => x.url).FirstOrDefault(),
                            PreviewURL = res.Where(x => x.name.Trim().ToLower() == "preview").Select(x => x.url).FirstOrDefault(),
                            SmallPreviewURL = res.Where(x => x.name.Trim().ToLower() == "smallpreview").Select(x => x.url).FirstOrDefault(),
                            SegmentNo = attrs.Where(x => x.name.Trim().ToLower() == "mds_id2").Select(x => x.value).FirstOrDefault(),
                            ServiceOrderNo = attrs.Where(x => x.name.Trim().ToLower() == "mds_id1").Select(x => x.value).FirstOrDefault(),
                            UnitNo = attrs.Where(x => x.name.Trim().ToLower() == "mds_id11").Select(x => x.value).FirstOrDefault(),
                            FileCategory = attrs.Where(x => x.name.Trim().ToLower() == "mds_id17").Select(x => x.value).FirstOrDefault(),
                            TotalDocuments = Convert.ToInt32(queryResponse.items.searchCount)
                        };
                        response.Add(document);
                    }
                }

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), queryResponse, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
            }

            return response;
        }
        #endregion
        #region Query Mapping        
        /// <summary>
        /// Returns list of querymappping by mapped attribute value, module and operator value.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="searchbyfilter"></param>
        /// <param name="Module"></param>
        /// <returns></returns>
        public List<IDM.IdmArgument> getSearchQueryMapping(string tenant, string session, string searchbyfilter, int module, string currentUser, string callFrom = "")
        {
            // Turns the mapping rows for one session, file type and module into IDM arguments, in
            // the order the repository returns them. Every caller in this class passes the session
            // "ServiceOrderSegmentDetails" and the EService module. Exceptions are logged and
            // rethrown.
            List<IDM.IdmArgument> queryargs = new List<IDM.IdmArgument>();
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenant, "api") && NLogger.CheckUserTraceNLog(tenant, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenant, session, searchbyfilter, module, currentUser, callFrom);
                    NLogger.AddLogDetails(tenant, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                Expression<Func<MstIdmQueryMapping, bool>> expression = c => (true);
                // All four conditions must hold. SearchBy is compared with the file type passed
                // in, and rows whose AttributeValue is null or empty are left out.
                expression = PredicateBuilder.True<MstIdmQueryMapping>().And(x => x.ExtendSession == session && x.SearchBy == searchbyfilter && x.ModuleID == module && !string.IsNullOrEmpty(x.AttributeValue));

                // Only the four fields used below are copied into new objects before Distinct.
                var data = _repoIdmQueryMap.GetWithFilter(tenant, currentUser, expression)
                                                    .Select(m => new MstIdmQueryMapping
                                                    {
                                                        AttributeType = m.AttributeType,
                                                        AttributeValue = m.AttributeValue,
                                                        Operator = m.Operator,
                                                        LogicalType = m.LogicalType
                                                    })
                                                    .Distinct().ToList();

                if (data != null && data.Count > 0)
                {
                    for (int i = 0; i < data.Count; i++) 
                    {                        
                        // Except for uploads, the row whose AttributeType is exactly "MDS_id11" is
                        // skipped. Searches therefore never filter on it, while upload attributes
                        // include it.
                        if ((callFrom != "upload") ? data[i].AttributeType!="MDS_id11" : true)
                        {
                            IDM.IdmArgument item = new IDM.IdmArgument();
                            item.key = data[i].AttributeType;
                            item.@operator = data[i].Operator;
                            item.value = data[i].AttributeValue;
                            item.logicalType = data[i].LogicalType;
                            queryargs.Add(item);
                        }
                    }
                }

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenant, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenant, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenant, session, searchbyfilter, module, currentUser, callFrom);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenant, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }

            return queryargs;
        }
        #endregion
        #region Get IDM Access Token
        /// <summary>
        /// Returns IDM access token.
        /// </summary>
        /// <param name="IDMTokenService"></param>
        /// <returns></returns>
        public string getIDMAccessToken(string IDMTokenService, string tenantCode, string currentUser)
        {
            // Requests a token with an empty POST to IDMTokenService + "getAccessToken".
            // Exceptions are logged and not rethrown, so any failure returns an empty string.
            string accessToken = string.Empty;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), IDMTokenService, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                String URI = IDMTokenService + "getAccessToken";
                System.Net.WebRequest req = System.Net.WebRequest.Create(URI);
                req.Method = "post";
                req.ContentLength = 0;

                System.Net.WebResponse resp = req.GetResponse();
                Stream receiveStream = resp.GetResponseStream();

                using (StreamReader reader = new StreamReader(receiveStream))
                {
                    string data = reader.ReadToEnd();
                    try
                    {
                        // The body is split on double quotes and the fourth piece is taken. For
                        // {"access_token":"abc"} the pieces are {, access_token, :, abc and },
                        // which gives "abc". A body with fewer pieces throws
                        // IndexOutOfRangeException; the empty catch swallows it and the token
                        // stays empty.
                        accessToken = data.Split(new Char[] { '"', '"' })[3];
                    }
                    catch
                    {
                    }
                    string status = ((HttpWebResponse)resp).StatusCode.ToString();
                    reader.Close();
                    receiveStream.Close();
                    resp.Close();
                }
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), IDMTokenService, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
            }

            return accessToken;
        }
        #endregion
        #region Attribute Mapping Methods        
        /// <summary>
        /// Returns SearchDocumentRequest
        /// </summary>
        /// <param name="querymappinglist"></param>
        /// <returns>SearchDocumentRequest</returns>
        public IDM.SearchDocumentRequest createJsonObjectForFileSearch(List<IDM.IdmArgument> querymappinglist, string tenantCode, string currentUser)
        {
            // Wraps the mapped arguments in a request holding one query, against
            // MDS_GenericDocument unless a mapping row names another entity. Exceptions are logged
            // and not rethrown. The method then returns the request as far as it was built, or
            // null if the failure came before sdr was created.
            IDM.SearchDocumentRequest sdr = null;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), querymappinglist, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                string entityNameDocument = "MDS_GenericDocument";
                sdr = new IDM.SearchDocumentRequest();
                IDM.Queries queries = new IDM.Queries();
                List<IDM.Argument> argumentlist = new List<IDM.Argument>();
                if (querymappinglist != null && querymappinglist.Count > 0)
                {
                    for (int i = 0; i < querymappinglist.Count; i++)
                    {
                        // An MDS_EntityName row sets the entity to query instead of becoming an
                        // argument. When several exist, the last one wins.
                        if (querymappinglist[i].key == "MDS_EntityName")
                        {
                            entityNameDocument = querymappinglist[i].value;
                        }
                        else if (querymappinglist[i].key == "MDS_id18")
                        {
                            // An MDS_id18 row becomes an argument with the same four fields as any
                            // other key.
                            IDM.Argument fileCategory = new IDM.Argument();
                            fileCategory.key = querymappinglist[i].key;
                            fileCategory.value = querymappinglist[i].value;
                            fileCategory.@operator = querymappinglist[i].@operator;
                            fileCategory.logicalType = querymappinglist[i].logicalType;

                            argumentlist.Add(fileCategory);
                        }
                        else
                        {
                            IDM.Argument item = new IDM.Argument();
                            item.key = querymappinglist[i].key;
                            item.value = querymappinglist[i].value;
                            item.@operator = querymappinglist[i].@operator;
                            item.logicalType = querymappinglist[i].logicalType;

                            argumentlist.Add(item);
                        }
                    }
                }
                IDM.Arguments arguments = new IDM.Arguments();
                // An empty argument list still yields a query with no arguments;
                // getFilesFromIdmOrBhl does not send it in that case.
                arguments.argument = argumentlist;

                IDM.Query querydocument = new IDM.Query();
                querydocument.entities = entityNameDocument;
                querydocument.useTextSearch = false;
                querydocument.arguments = arguments;

                // The request always holds exactly one query.
                List<IDM.Query> listquerydocument = new List<IDM.Query>();
                listquerydocument.Add(querydocument);
                queries.query = listquerydocument;
                sdr.queries = queries;

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), querymappinglist, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
            }

            return sdr;
        }
        #endregion
        #region Document Request
        /// <summary>
        /// Returns IDM document as string of json format.
        /// </summary>
        /// <param name="idmserviceaccesstoken"></param>
        /// <param name="PostData"></param>
        /// <param name="RequestUrl"></param>
        /// <returns></returns>
        private string IDMdocumentRequest(string idmserviceaccesstoken, string PostData, string RequestUrl, string tenantCode, string currentUser)
        {
            // Sends one JSON POST with a bearer token to RequestUrl and returns the body text; the
            // search and the direct upload both use it. Only WebException is logged here. Other
            // exceptions, the status check below included, reach the caller's handler unlogged by
            // this method.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    // The token is masked in the log. The body is logged in full, and for an
                    // upload that includes the base64 file contents.
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", PostData, RequestUrl, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                CodeSecurity codeSecurity1 = new CodeSecurity();
                string result = string.Empty;
                codeSecurity1.HttpUrl = RequestUrl;

                // CodeSecurity supplies the request object for the URL; method, headers and body
                // are all set here.
                HttpWebRequest httpRequest = codeSecurity1.CallWebRequest();
                httpRequest.Method = "POST";
                httpRequest.ContentLength = 0;
                // Timeout is in milliseconds, so 600000 is ten minutes.
                httpRequest.Timeout = 600000;
                httpRequest.Headers.Add("Authorization", "Bearer " + idmserviceaccesstoken);
                httpRequest.Accept = "application/json; charset=UTF-8";
                httpRequest.ContentType = "application/json; charset=UTF-8";
                httpRequest.UseDefaultCredentials = false;

                // ContentLength stays 0 when there is no body. Otherwise it must equal the UTF-8
                // byte count, not the character count: "é" is one character but two bytes.
                if (!string.IsNullOrEmpty(PostData))
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] array1 = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(PostData);

                    httpRequest.ContentLength = array1.Length;
                    using (Stream stream = httpRequest.GetRequestStream())
                        stream.Write(array1, 0, array1.Length);
                }

                using (var httpResponse1 = (HttpWebResponse)httpRequest.GetResponse())
                {
                    // GetResponse already throws WebException for error statuses, so this check
                    // only turns other non-200 responses, such as 201 or 204, into an
                    // ApplicationException.
                    if (httpResponse1.StatusCode != HttpStatusCode.OK)
                    {
                        throw new System.ApplicationException(string.Format("Request failed. Received HTTP {0}", httpResponse1.StatusCode));
                    }

                    using (var responseStream = httpResponse1.GetResponseStream())
                    {
                        // A null stream leaves result empty, and the caller then receives "".
                        if (responseStream != null)
                        {
                            using (var reader = new StreamReader(responseStream))

                                result = reader.ReadToEnd();
                        }
                    }
                }
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return result;
            }
            catch (WebException webex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", PostData, RequestUrl, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData((Exception)webex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(webex.Message), Convert.ToString(webex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion

        #region GetIONToken
        /// <summary>
        /// Gets ingrass ION token.
        /// </summary>
        /// <param name="baseURL"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="saak"></param>
        /// <param name="sask"></param>
        /// <returns></returns>
        public string GetIONToken(string baseURL, string clientId, string clientSecret, string saak, string sask, string tenantCode, string currentUser)
        {

            // Requests an access token from baseURL + "connect/token" with the OAuth2
            // resource-owner password grant. clientId and clientSecret identify the client, and
            // saak and sask are sent as user name and password. .Result blocks the thread until
            // the call finishes. Returns the token, or null when the response has none; exceptions
            // are logged and rethrown.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    // The client secret and sask are written to the log as "***".
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), baseURL, clientId, "***", saak, "***", tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                var client = new OAuth2Client(new Uri(baseURL + "connect/token"), clientId, clientSecret);

                var tokenResult = client.RequestResourceOwnerPasswordAsync(saak, sask).Result;
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // The end entry is logged before the response is checked, so a failure inside the
                // check is logged by that method.
                return ValidateResponseAndSignInAsync(tokenResult, tenantCode, currentUser);

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), baseURL, clientId, "***", saak, "***", tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Checks if response has error or returns ingrass ION token.
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private string ValidateResponseAndSignInAsync(TokenResponse response, string tenantCode, string currentUser)
        {
            // Runs synchronously and signs nothing in: it returns response.AccessToken, or null
            // when that value is null, empty or whitespace. A null response throws
            // NullReferenceException, which is logged and rethrown.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                string returnString = null;

                if (!string.IsNullOrWhiteSpace(response.AccessToken))
                {
                    returnString = response.AccessToken;
                }
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return returnString;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion
        #region Ingrass Methods
        /// <summary>
        /// Get count and TotalDocuments.
        /// </summary>
        /// <param name="serviceOrderNo"></param>
        /// <param name="segmentNo"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public IDM.DocumentCount getDocumentCount(string serviceOrderNo, string segmentNo, string company, string unitNo, string tenantCode, string currentUser)
        {
            // Counts the documents of one segment by category. With IDM enabled, the counts come
            // from a stored procedure on the XI database; otherwise the visible files in the three
            // configured folders are counted. Exceptions are logged and rethrown.
            IDM.DocumentCount documentCount = new IDM.DocumentCount();
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), serviceOrderNo, segmentNo, company, unitNo, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                ConnectionSetting connection = new ConnectionSetting();
                var repoMstAppSettings = new LocalRepository(connection.SetContext(tenantCode));

                List<MstApplicationConfiguration> mstAppSettings = repoMstAppSettings.GetAllAppConfigDetails(tenantCode, String.Empty);

                bool idmEnabled = Convert.ToBoolean(mstAppSettings.Where(x => x.Key == "IDMEnabled").FirstOrDefault().Value);
                if (idmEnabled)
                {
                    // FirstOrDefault().Value throws NullReferenceException when either extension
                    // key is missing.
                    string readImageFileTypes = mstAppSettings.Where(x => x.Key == "ReadImageFileTypes").FirstOrDefault().Value;
                    string readOtherFileTypes = mstAppSettings.Where(x => x.Key == "ReadDocFileTypes").FirstOrDefault().Value;

                    DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.XI);

                    // The entity type is fixed, and the MDS_Id11 parameter is always sent empty,
                    // so on this path the counts do not depend on unitNo. Both extension lists are
                    // passed exactly as configured.
                    List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>
                    {
                        dbHelper.GetParameter(eService.Data.ERP.DBParameter.Company, company),
                        dbHelper.GetParameter(EntityType, "InforServiceOrderLine"),
                        dbHelper.GetParameter(MDS_Id1, serviceOrderNo),
                        dbHelper.GetParameter(MDS_Id2, segmentNo),
                        dbHelper.GetParameter(MDS_Id11, String.Empty),
                        dbHelper.GetParameter(ImageExt, readImageFileTypes),
                        dbHelper.GetParameter(DocExt, readOtherFileTypes)
                    };

                    using (var ds = dbHelper.GetDataSet(GetDocumentCount, parameters, CommandType.StoredProcedure))
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // Each count is the named int column of the first row. No rows give 0,
                            // and a DBNull value makes Field<int> throw InvalidCastException.
                            documentCount.ImagesCount = ds.Tables[0].AsEnumerable().Select(row => row.Field<int>("ImagesCount")).FirstOrDefault();
                            documentCount.DocumentsCount = ds.Tables[0].AsEnumerable().Select(row => row.Field<int>("DocumentsCount")).FirstOrDefault();
                            documentCount.VideosCount = ds.Tables[0].AsEnumerable().Select(row => row.Field<int>("VideosCount")).FirstOrDefault();
                            documentCount.FormsCount = ds.Tables[0].AsEnumerable().Select(row => row.Field<int>("FormsCount")).FirstOrDefault();
                            documentCount.OtherDocCount = ds.Tables[0].AsEnumerable().Select(row => row.Field<int>("OtherDocCount")).FirstOrDefault();
                        }
                    }
                }
                else
                {

                    string readImageFileTypes = string.Empty;

                    string imageFolderPath = string.Empty;
                    string otherDocFolderPath = string.Empty;
                    string signOffFolderPath = string.Empty;

                    List<DocumentManagementDetails> docDetails = new List<DocumentManagementDetails>();
                    // As in the listing of getFilesFromIdmOrBhl, the company-specific folder wins,
                    // and the row with Company "all" is the fallback.
                    imageFolderPath = mstAppSettings.Where(x => x.Key == "ImageFolderPath" && x.Company == company).FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(imageFolderPath))
                    {
                        imageFolderPath = mstAppSettings.Where(x => x.Key == "ImageFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                    }
                    otherDocFolderPath = mstAppSettings.Where(x => x.Key == "OtherFolderPath" && x.Company == company).FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(otherDocFolderPath))
                    {
                        otherDocFolderPath = mstAppSettings.Where(x => x.Key == "OtherFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                    }

                    signOffFolderPath = mstAppSettings.Where(x => x.Key == "SignOffFolderPath" && x.Company == company).FirstOrDefault()?.Value;
                    if (string.IsNullOrEmpty(signOffFolderPath))
                    {
                        signOffFolderPath = mstAppSettings.Where(x => x.Key == "SignOffFolderPath" && x.Company == "all").FirstOrDefault()?.Value;
                    }

                    // Unlike the listing in getFilesFromIdmOrBhl, every visible file counts, with
                    // no extension filter. ImagesCount comes from the image folder, OtherDocCount
                    // adds the other-documents and sign-off folders, and DocumentsCount,
                    // VideosCount and FormsCount keep whatever value a new DocumentCount holds. An
                    // empty unitNo needs no default here, because ResolveFolderPath supplies
                    // "UNITNUMBER".
                    imageFolderPath = ResolveFolderPath(imageFolderPath, unitNo, serviceOrderNo, segmentNo);
                    documentCount.ImagesCount = GetBHLFileCount(imageFolderPath, mstAppSettings, tenantCode, currentUser);

                    otherDocFolderPath = ResolveFolderPath(otherDocFolderPath, unitNo, serviceOrderNo, segmentNo);
                    documentCount.OtherDocCount = GetBHLFileCount(otherDocFolderPath, mstAppSettings, tenantCode, currentUser);

                    signOffFolderPath = ResolveFolderPath(signOffFolderPath, unitNo, serviceOrderNo, segmentNo);
                    documentCount.OtherDocCount += GetBHLFileCount(signOffFolderPath, mstAppSettings, tenantCode, currentUser);
                }

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), serviceOrderNo, segmentNo, company, unitNo, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return documentCount;
        }
        #endregion
        #region UploadFiles
        /// <summary>
        /// Uploads files to IDM or stages them for upload, and records the upload details.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public void UploadFiles(Dictionary<string, string> request)
        {
            // Expects the keys TenantCode, CurrentUser, ImgDocData, SO, SOS, UnitNumber and
            // Company. IsIDMStagingUpload is read only when IDM is enabled, because the flag
            // expressions below short-circuit otherwise. A missing key throws
            // KeyNotFoundException.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(request["TenantCode"], "api") && NLogger.CheckUserTraceNLog(request["TenantCode"], request["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    // The whole request dictionary is logged, ImgDocData included.
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                string serviceOrder;
                string segment;
                ConnectionSetting connection = new ConnectionSetting();
                var repoMstAppSettings = new LocalRepository(connection.SetContext(request["TenantCode"]));
                List<MstApplicationConfiguration> mstAppSettings = repoMstAppSettings.GetAllAppConfigDetails(request["TenantCode"], String.Empty);

                bool idmEnabled = Convert.ToBoolean(mstAppSettings.Where(x => x.Key == "IDMEnabled").FirstOrDefault().Value);

                // ImgDocData is a JSON array of ImageRequestModel; null or an empty array writes
                // nothing at all.
                List<ImageRequestModel> images = JsonConvert.DeserializeObject<List<ImageRequestModel>>(request["ImgDocData"]);
                serviceOrder = request["SO"];
                segment = request["SOS"];
                string methodOfUpload = string.Empty;

                if (images != null && images.Count > 0)
                {
                    if (idmEnabled)
                    {
                        // Only the exact string "true" selects staging. Staged files are not sent
                        // to IDM here: each is saved to etools with its folder path, one
                        // stored-procedure call per file, and a failure stops the loop before any
                        // upload row is written.
                        if (request["IsIDMStagingUpload"] == "true")
                        {
                            images.ForEach(x =>
                            {
                                UploadToIDMViaEtools(x.FilePath, request["UnitNumber"], serviceOrder, segment, x.FileName, x.FileType, request["Company"], request["TenantCode"], request["CurrentUser"]);
                            });
                        }
                        else
                        {
                            // The token rule matches the search path, but this path has no retry:
                            // a failed upload request throws out of the loop at once.
                            string IDMService = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMService").Value;
                            DateTime currentTime = DateTime.UtcNow;
                            // The same shared-token rule as the search path: the tenant's token is
                            // renewed only after 90 minutes, or when there is none.
                            if ((currentTime - tokenTime.GetValueOrDefault(request["TenantCode"])).TotalMinutes > 90 || string.IsNullOrEmpty(idmToken.GetValueOrDefault(request["TenantCode"])))
                            {
                                string IDMBaseURL = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMBaseURL").Value;
                                string IDMClientId = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMClientId").Value;
                                string IDMClientSecret = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMClientSecret").Value;
                                string IDMSAAK = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMSAAK").Value;
                                string IDMSASK = mstAppSettings.SingleOrDefault(x => x.Key.Trim() == "IDMSASK").Value;

                                idmToken[request["TenantCode"]] = GetIONToken(IDMBaseURL, IDMClientId, IDMClientSecret, IDMSAAK, IDMSASK, request["TenantCode"], request["CurrentUser"]);
                                tokenTime[request["TenantCode"]] = currentTime;
                            }
                            // Files are sent one at a time, in list order. The base64 contents are
                            // put into the serialized JSON by replacing the BASE64STRING
                            // placeholder, so the serializer never handles the file bytes. The
                            // returned item.pid is kept on the model for the upload row. After
                            // each file the thread sleeps two seconds, so ten files take at least
                            // twenty seconds.
                            images.ForEach(x =>
                            {
                                string IDMPostData = JsonConvert.SerializeObject(CreateJsonObjectForFileUpload(request["UnitNumber"], serviceOrder, segment, x.FileName, x.FileType, request["Company"], request["TenantCode"], request["CurrentUser"])).ToString().Replace("BASE64STRING", Convert.ToBase64String(x.FileData));
                                // The response is read through dynamic access, so a body without
                                // an item object throws when pid is read.
                                dynamic result = JObject.Parse(IDMdocumentRequest(idmToken[request["TenantCode"]], IDMPostData, IDMService + "items?%24checkout=false", request["TenantCode"], request["CurrentUser"]));
                                x.IdmPid = result.item.pid;
                                System.Threading.Thread.Sleep(2000);
                            });
                        }
                    }
                    // Rows are written on all three paths: direct IDM upload, staged upload, and
                    // IDM disabled. With IDM disabled, this method sends nothing anywhere and only
                    // records the files. The rows are inserted after the upload loop, so a failure
                    // there leaves even the files already sent without a row.
                    if (images != null && images.Count > 0)
                    {
                        List<TrnFileUploadDetails> trnFileUploadDetails = new List<TrnFileUploadDetails>();

                        images.ForEach(x =>
                        {
                            // Flags by path: a staged upload gets IsStagingUpload true and
                            // IsBHLIDMUpload false, while a direct upload and an upload with IDM
                            // disabled get false and true. AckFileUploadStatus looks only for the
                            // staged combination. IDM_PID is set by this method only on the direct
                            // path.
                            TrnFileUploadDetails fileUploadDetails = new TrnFileUploadDetails()
                            {
                                Company = request["Company"],
                                ServiceOrder = serviceOrder,
                                SegmentNo = segment,
                                FileName = x.FileName,
                                FileType = x.FileType,
                                IsStagingUpload = (idmEnabled && request["IsIDMStagingUpload"] == "true") ? true : false,
                                IsBHLIDMUpload = (!idmEnabled || request["IsIDMStagingUpload"] == "true") && idmEnabled != false ? false : true,
                                IDM_PID = x.IdmPid,
                                CreatedBy = request["CurrentUser"],
                                CreatedOn = DateTime.UtcNow
                            };
                            trnFileUploadDetails.Add(fileUploadDetails);
                        });

                        // All rows are inserted in one InsertRange call for the tenant.
                        _repoTrnFileUploadDetails.InsertRange(trnFileUploadDetails, request["TenantCode"]);
                    }
                }

                if (enableNLog)
                {
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(request["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), request);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, request["CurrentUser"]);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Saves the file details and its IDM upload attributes for a staged upload.
        /// </summary>
        /// 
        public void UploadToIDMViaEtools(string idmStagingFolderPath, string unitNo, string serviceOrderNo, string segmentNumber, string fileName, string fileType, string company, string tenantCode, string currentUser)
        {
            // Stages one file. It builds the attribute JSON that a direct upload would send, with
            // the literal BASE64STRING left in place of the contents, and saves it through
            // SaveFileDetailsInEtools together with the staging path. The file itself is not read
            // here. Exceptions are logged and rethrown.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), idmStagingFolderPath, unitNo, serviceOrderNo, segmentNumber, fileName, fileType, company, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                string fileAttributes = JsonConvert.SerializeObject(CreateJsonObjectForFileUpload(unitNo, serviceOrderNo, segmentNumber, fileName, fileType, company, tenantCode, currentUser)).ToString();

                SaveFileDetailsInEtools(fileName, idmStagingFolderPath, fileAttributes, company, currentUser, tenantCode, serviceOrderNo, segmentNumber);

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), idmStagingFolderPath, unitNo, serviceOrderNo, segmentNumber, fileName, fileType, company, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion 
        #region UploadDocumentRequest
        /// <summary>
        /// Create and return UploadDocRequest object.
        /// </summary>
        /// <param name="unitNo"></param>
        /// <param name="serviceOrderNo"></param>
        /// <param name="segmentNumber"></param>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="company"></param>
        /// <param name="tenantCode"></param>
        /// <param name="currentUser"></param>
        public IDM.UploadDocumentRequest CreateJsonObjectForFileUpload(string unitNo, string serviceOrderNo, string segmentNumber, string fileName, string fileType, string company, string tenantCode, string currentUser)
        {
            // Builds the IDM item for one upload: acl "Public", entity MDS_GenericDocument, one
            // resource with the file name and the BASE64STRING placeholder, and one attribute per
            // mapping row of the file type. The unit attribute is included, because the mapping is
            // read with callFrom "upload".
            IDM.UploadDocumentRequest jsonObject = new IDM.UploadDocumentRequest();
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), unitNo, serviceOrderNo, segmentNumber, fileName, fileType, company, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // An empty unit number becomes "UNITNUMBER", the same default that
                // ResolveFolderPath uses for folders.
                if (string.IsNullOrEmpty(unitNo))
                    unitNo = "UNITNUMBER";

                LocalRepository repoAppSettings = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));

                // A file type without mapping rows yields an item with an empty attribute list.
                List<IDM.IdmArgument> queryMapping = getSearchQueryMapping(tenantCode, "ServiceOrderSegmentDetails", fileType, Convert.ToInt32(AppEnums.Module.EService), currentUser, "upload");
                IDM.UploadDocumentAcl acl = new IDM.UploadDocumentAcl();
                acl.name = "Public";

                List<IDM.UploadDocumentAttr> attrList = new List<IDM.UploadDocumentAttr>();
                IDM.UploadListDocumentAttrs docattrs = new IDM.UploadListDocumentAttrs();

                if (queryMapping.Count > 0)
                {
                    foreach (var query in queryMapping)
                    {
                        IDM.UploadDocumentAttr attr = new IDM.UploadDocumentAttr();
                        attr.name = query.key;

                        // A value containing "ServiceOrderLine" is kept as it is; otherwise a
                        // value containing <%Company%> gets the company put in wherever the token
                        // appears. Then a value whose trimmed text is exactly the order, segment
                        // or unit placeholder is replaced. With segmentNumber "2",
                        // "<%SegmentNumber%>" becomes "2", but "S-<%SegmentNumber%>" fits no rule.
                        // A value that fits no rule leaves attr.value unset.
                        if (query.value.Contains("ServiceOrderLine"))
                        {
                            attr.value = query.value;
                        }
                        else if (query.value.Contains("<%Company%>"))
                        {
                            attr.value = query.value.Replace("<%Company%>", company);
                        }
                        switch (query.value.Trim())
                        {
                            case "<%ServiceOrderNumber%>":
                                attr.value = query.value.Replace("<%ServiceOrderNumber%>", serviceOrderNo);
                                break;
                            case "<%SegmentNumber%>":
                                attr.value = query.value.Replace("<%SegmentNumber%>", segmentNumber);
                                break;
                            case "<%UnitNumber%>":
                                attr.value = query.value.Replace("<%UnitNumber%>", unitNo);
                                break;
                        }
                        attrList.Add(attr);
                    }
                }
                docattrs.attr = attrList;

                List<IDM.UploadDocumentParameters> pars = new List<IDM.UploadDocumentParameters>();
                IDM.UploadDocumentParameters par = new IDM.UploadDocumentParameters();
                par.filename = fileName;
                // The placeholder is replaced after serialization, by UploadFiles on the direct
                // path only.
                par.base64 = "BASE64STRING";
                pars.Add(par);

                IDM.UploadDocumentResources resrs = new IDM.UploadDocumentResources();
                resrs.res = pars;

                IDM.UploadDocumentItem item = new IDM.UploadDocumentItem();
                item.acl = acl;
                item.attrs = docattrs;
                item.resrs = resrs;
                item.entityName = "MDS_GenericDocument";

                jsonObject.item = item;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), unitNo, serviceOrderNo, segmentNumber, fileName, fileType, company, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }

            return jsonObject;
        }
        #endregion        

        #region SaveFileDetailsInEtools
        /// <summary>
        /// Writes one staged-file row through the eToolsSaveFile procedure on the etools database,
        /// marked not uploaded, with status "open" and zero attempts. TransactionNo joins order and
        /// segment with a hyphen: "SO100" and "2" give "SO100-2", which AckFileUploadStatus splits
        /// back. Exceptions are logged and rethrown.
        /// </summary>
        public void SaveFileDetailsInEtools(string fileName, string filePath, string fileAttribute, string company, string currentUser, string tenantCode, string serviceOrderNo, string segmentNumber)
        {
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), fileName, filePath, fileAttribute, company, currentUser, tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.etools);

                List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>
                    {
                        dbHelper.GetParameter(FileName, fileName), dbHelper.GetParameter(FilePath, filePath),
                        dbHelper.GetParameter(FileAttributeObj, fileAttribute), dbHelper.GetParameter(ApplicationName, AppEnums.ApplicationName.ToString()),
                        dbHelper.GetParameter(TenantCode, tenantCode), dbHelper.GetParameter(UserId, currentUser), dbHelper.GetParameter(eService.Data.ERP.DBParameter.Company,company),
                        dbHelper.GetParameter(IsUploaded, false), dbHelper.GetParameter(Status, "open"), dbHelper.GetParameter(Attempt, "0"),dbHelper.GetParameter(CreatedDate,DateTime.UtcNow),
                        dbHelper.GetParameter(TransactionNo, serviceOrderNo + "-" + segmentNumber)
                    };

                using (var ds = dbHelper.GetDataSet(eToolsSaveFile, parameters, CommandType.StoredProcedure))
                {
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), fileName, filePath, fileAttribute, company, currentUser, tenantCode);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion
        #region IDMImageMethods
        /// <summary>
        /// Reads a file from BHL and returns its bytes.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tenantCode"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public byte[] BHLDocument(string path, string tenantCode, string currentUser)
        {
            // Reads the whole file at path into memory. An Impersonator is used when the folder
            // domain, user and password settings are all present; otherwise the process's own
            // account reads it. Exceptions are logged and rethrown.
            byte[] filedata;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), path, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                ConnectionSetting connection = new ConnectionSetting();
                var repoMstAppSettings = new LocalRepository(connection.SetContext(tenantCode));

                List<MstApplicationConfiguration> mstAppSettings = repoMstAppSettings.GetAllAppConfigDetails(tenantCode, String.Empty);


                // The same three credential settings as the listing, read fresh from the tenant's
                // configuration on each call.
                string readFileFromBHL = mstAppSettings.Where(x => x.Key == "FolderUserDomain").FirstOrDefault()?.Value;
                string bhlUserName = mstAppSettings.Where(x => x.Key == "FolderUID").FirstOrDefault()?.Value;
                string bhlPassword = mstAppSettings.Where(x => x.Key == "FolderPWD").FirstOrDefault()?.Value;

                string FilePath = string.Empty;

                CodeSecurity codeSecurity = new CodeSecurity();
                codeSecurity.FilePath = path;
                if (!string.IsNullOrEmpty(readFileFromBHL) && !string.IsNullOrEmpty(bhlUserName) && !string.IsNullOrEmpty(bhlPassword))
                {
                    using (new Impersonator(readFileFromBHL, bhlUserName, bhlPassword))
                    {
                        filedata = codeSecurity.ReadFileBytes();
                    }
                }
                else
                {
                    filedata = codeSecurity.ReadFileBytes();
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), path, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return filedata;
        }
        #endregion

        #region Seal-Back Change For AckFileUploadStatus

        /// <summary>
        /// Records the acknowledged IDM upload of a staged file.
        /// </summary>
        /// <param name="docDetails">DocumentManagementDetails</param>
        public void AckFileUploadStatus(DocumentManagementDetails docDetails)
        {
            // Completes the upload row of a staged file from an acknowledgement. Logging depends
            // only on the tenant's API setting, and entries carry an empty user name.
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(docDetails.TenantCode, "api");
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), docDetails);
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Only the status "uploaded", in any letter case, leads to a write. Other statuses
                // and null change nothing.
                if (docDetails.Status != null && docDetails.Status.ToLower() == "uploaded")
                {
                    // TransactionNo is split at its last hyphen, the reverse of how
                    // SaveFileDetailsInEtools joined it, so "SO-100-2" gives order "SO-100" and
                    // segment "2". Without a hyphen, Substring throws ArgumentOutOfRangeException,
                    // and a null value throws NullReferenceException; both are logged and
                    // rethrown.
                    int lastIndex = docDetails.TransactionNo.LastIndexOf('-');
                    var SO = docDetails.TransactionNo.Substring(0, lastIndex);
                    var SOS = docDetails.TransactionNo.Substring(lastIndex + 1, docDetails.TransactionNo.Length - (lastIndex + 1));

                    Expression<Func<TrnFileUploadDetails, bool>> expression = PredicateBuilder.True<TrnFileUploadDetails>();
                    // Only a staged row still waiting for acknowledgement matches: staging true,
                    // IsBHLIDMUpload false and no IDM_PID, with the same file name, company, order
                    // and segment.
                    expression = expression.And(u => u.FileName == docDetails.FileName && u.IsBHLIDMUpload == false && u.IsStagingUpload == true && string.IsNullOrEmpty(u.IDM_PID) && u.Company == docDetails.Company
                       && u.ServiceOrder == SO && u.SegmentNo == SOS);

                    // Only the first match is updated. Setting IDM_PID and IsBHLIDMUpload takes
                    // that row out of this filter, so when several staged rows share a name, each
                    // acknowledgement completes one more of them.
                    TrnFileUploadDetails trn = _repoTrnFileUploadDetails.GetWithFilter(docDetails.TenantCode, string.Empty, expression)?.FirstOrDefault();
                    if (trn != null)
                    {
                        trn.IDM_PID = docDetails.PId;
                        // DocumentID goes through Convert.ToInt32, so null becomes 0 and
                        // non-numeric text throws FormatException.
                        trn.eToolsId = Convert.ToInt32(docDetails.DocumentID);
                        trn.ModifiedBy = "eTools";
                        trn.IsBHLIDMUpload = true;
                        trn.ModifiedOn = DateTime.UtcNow;
                        _repoTrnFileUploadDetails.Update(trn, trn.FileId, docDetails.TenantCode, "eTools");
                    }
                }

                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), docDetails);
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(docDetails.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), docDetails);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, "");
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion

        /// <summary>
        /// To get the BHL file count
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mstAppConfig"></param>
        /// <param name="tenantCode"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public int GetBHLFileCount(string path, List<MstApplicationConfiguration> mstAppConfig, string tenantCode, string currentUser)
        {
            // Counts the visible files directly inside path. The credentials are read from the
            // settings list passed in, not loaded again. A missing directory counts as 0, and
            // exceptions are logged and rethrown.
            int fileCount = 0;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), path, mstAppConfig, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                CodeSecurity codeSecurity = new CodeSecurity();

                string readFileFromBHL = mstAppConfig.Where(x => x.Key == "FolderUserDomain").FirstOrDefault()?.Value;
                string bhlUserName = mstAppConfig.Where(x => x.Key == "FolderUID").FirstOrDefault()?.Value;
                string bhlPassword = mstAppConfig.Where(x => x.Key == "FolderPWD").FirstOrDefault()?.Value;
                FileInfo[] fileinfo = null;

                codeSecurity.FilePath = path;
                // With all three credentials present, both the existence check and the listing run
                // under the Impersonator.
                if (!string.IsNullOrEmpty(readFileFromBHL) && !string.IsNullOrEmpty(bhlUserName) && !string.IsNullOrEmpty(bhlPassword))
                {
                    using (new Impersonator(readFileFromBHL, bhlUserName, bhlPassword))
                    {
                        if (codeSecurity.DirectoryExists())
                        {
                            fileinfo = codeSecurity.DirectoryInformation().GetFiles();
                        }
                        else
                        {
                            fileinfo = null;
                        }
                    }
                }
                else
                {
                    if (codeSecurity.DirectoryExists())
                    {
                        fileinfo = codeSecurity.DirectoryInformation().GetFiles();
                    }
                    else
                    {
                        fileinfo = null;
                    }
                }

                // Hidden files are left out, the same rule the listing in getFilesFromIdmOrBhl
                // applies.
                var result1 = fileinfo != null ? (from f in fileinfo
                                                  where (f.Attributes & FileAttributes.Hidden) == 0
                                                  select f).ToList() : null;

                if (result1 != null && result1.Count > 0)
                {
                    fileCount = result1.Count;
                }
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), path, mstAppConfig, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return fileCount;
        }
    }
}
