/*
 * Exposes document-management endpoints under api/Idm that forward request data to the injected
 * IdmManager and return its results as JSON, or as a file download for BHLDocument. Every action
 * follows one shape: decide whether tracing is on, log a start entry with the serialized input,
 * call the manager, and log an end entry. On any exception, each action logs an exception entry if
 * the tenant's exception switch allows it, then rethrows. The methodInput field carries the
 * serialized input from the start entry into the catch block. Most actions read a string
 * dictionary whose keys must be present; AckFileUploadStatus takes a typed model instead.
 */
using eService.DocumentManagement;
using eService.Logging;
using eService.Model;
using eService.Model.Common;
using eService.Model.IDM;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Responses are JSON by default, and the api/Idm prefix combines with each action's Route to
    /// give paths such as api/Idm/GetDocumentCount.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Idm")]
    public class IdmController : Controller
    {
        #region Private Members

        /// <summary>
        /// Does the document work for every action; this controller only adds HTTP binding and
        /// logging around it.
        /// </summary>
        private IdmManager _idmManager;
        private readonly IDistributedCache _distributedCache;

        /// <summary>
        /// Holds the action input serialized when start logging runs; each catch block compares it
        /// with string.Empty to decide whether to serialize again.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source tag written into every log entry from this controller.
        /// </summary>
        private string source = "API";

        #endregion

        #region Constructor

        /// <summary>
        /// Receives the manager and the distributed cache through constructor injection; the cache
        /// is also handed to a new NLogger on each construction.
        /// </summary>
        public IdmController(IdmManager idmManager,
                           IDistributedCache distributedCache)
        {
            _idmManager = idmManager;
            _distributedCache = distributedCache;
            NLogger nLogger = new NLogger(_distributedCache);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Getting the list of Files name related to Unit Number or Service Order No and Segment No
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetDocumentDetails")]
        public eService.Model.Common.SegmentDetailsList GetDocumentDetails([FromBody] Dictionary<string, string> reqDictionary)
        {
            eService.Model.Common.SegmentDetailsList segmentDetailsList;
            try
            {
                // Tracing requires both the tenant's api logging switch and the user trace check
                // with CALL_FROM_BOTH. TenantCode and CurrentUser are read through the indexer, so
                // a request without them throws KeyNotFoundException before any manager call.
                Boolean isEnableNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") 
                    && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Eight keys are read with the indexer and must be present; BHLDocPath alone is
                // optional and falls back to string.Empty when absent. The argument order here is
                // UnitNo, ServiceOrderNo, SegmentNo, Company, FileType, TenantCode, CurrentUser,
                // NextPage, BHLDocPath, which differs from getDocumentCount, so keep positions
                // aligned when editing either call.
                segmentDetailsList = _idmManager.getFilesFromIdmOrBhl(reqDictionary["UnitNo"],
                                                                    reqDictionary["ServiceOrderNo"],
                                                                    reqDictionary["SegmentNo"],
                                                                    reqDictionary["Company"],
                                                                    reqDictionary["FileType"],
                                                                    reqDictionary["TenantCode"],
                                                                    reqDictionary["CurrentUser"],                                                                    
                                                                    reqDictionary["NextPage"],
                                                                    reqDictionary.ContainsKey("BHLDocPath") ? reqDictionary["BHLDocPath"] : string.Empty);
                
                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The exception entry depends only on the tenant's exception switch, not on user
                // tracing. If start logging never ran, methodInput is still empty, and the input
                // is serialized here so the entry carries it.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string inputPayload = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                // Rethrows with the original stack trace, so the caller receives the failure after
                // logging.
                throw;
            }
            return segmentDetailsList;
        }


        /// <summary>
        /// Getting the Actual Document Count.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetDocumentCount")]
        public DocumentCount GetDocumentCount([FromBody] Dictionary<string, string> reqDictionary)
        {
            DocumentCount documentCount;
            try
            {
                // Same tracing gate as GetDocumentDetails.
                Boolean isEnableNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") 
                    && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Uses the same lookups as GetDocumentDetails, but ServiceOrderNo comes first and
                // UnitNo fourth. FileType, NextPage and BHLDocPath are not read, so a request with
                // only these six keys is enough.
                documentCount = _idmManager.getDocumentCount(reqDictionary["ServiceOrderNo"],
                                                                    reqDictionary["SegmentNo"],
                                                                    reqDictionary["Company"],
                                                                    reqDictionary["UnitNo"],
                                                                    reqDictionary["TenantCode"],
                                                                    reqDictionary["CurrentUser"]);

                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string inputPayload = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                throw;
            }
            return documentCount;
        }


        /// <summary>
        /// Upload (Scanned) Files.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UploadFiles")]
        public void UploadFiles([FromBody]Dictionary<string, string> reqDictionary)
        {
           
            try
            {
                Boolean isEnableNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api")
                    && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The whole dictionary goes to the manager, so this action reads only TenantCode
                // and CurrentUser itself. Any other keys the upload needs are read inside
                // IdmManager.UploadFiles.
                _idmManager.UploadFiles(reqDictionary);

                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string inputPayload = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                // The action returns nothing, so this rethrown exception is the only signal of
                // failure the caller gets.
                throw;
            }

        }

        /// <summary>
        /// Getting BHL Document
        /// </summary>
        [HttpGet]
        [Route("BHLDocument")]
        public FileResult BHLDocument([FromQuery] string filePath, [FromQuery] string fileName, [FromQuery] string tenantCode, [FromQuery] string currentUser)
        {
            FileResult fileResult;
            try
            {
                // Inputs come from the query string rather than a dictionary, so no key lookup can
                // fail here; a missing parameter binds as null and is passed on as it is.
                Boolean isEnableNLog = NLogger.CheckEnableNLog(tenantCode, "api") 
                    && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isEnableNLog)
                {
                    // The logged input covers filePath, tenantCode and currentUser; fileName only
                    // names the download and is not recorded.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { filePath, tenantCode, currentUser});
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The manager returns the whole document as a byte array, which is wrapped as
                // application/octet-stream with fileName as the suggested download name.
                byte[] fileByte = _idmManager.BHLDocument(filePath, tenantCode, currentUser);
                fileResult = File(fileByte, "application/octet-stream", fileName);

                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { filePath, tenantCode, currentUser });
                    }
                    string inputPayload = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                throw;
            }
            return fileResult;
        }


        /// <summary>
        /// Acknowledge the file upload status of a document.
        /// </summary>
        [HttpPost]
        [Route("AckFileUploadStatus")]
        public DocumentManagementDetails AckFileUploadStatus([FromBody] DocumentManagementDetails docDetails)
        {
            try
            {
                // Tracing checks only the tenant's api switch, because the model carries no
                // current user; string.Empty is passed as the user in each log entry.
                Boolean isEnableNLog = NLogger.CheckEnableNLog(docDetails.TenantCode, "api");
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { docDetails });
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                _idmManager.AckFileUploadStatus(docDetails);

                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(docDetails.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { docDetails });
                    }
                    // No user name is available here, so the exception payload is serialized with
                    // empty strings for all context fields.
                    string inputPayload = NLogger.GetSerializedData(ex, "", "", "", "");
                    NLogger.AddLogDetails(docDetails.TenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                throw;
            }
            // Returns the same instance it received, so the response reflects whatever state
            // IdmManager.AckFileUploadStatus left on it.
            return docDetails;
        }
        #endregion
    }
}
