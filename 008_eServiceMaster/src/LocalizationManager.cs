/*
 * Reads and writes a tenant's languages and localization texts through that tenant's local
 * database procedures, and reads the ERP language list from the company's ERP database. Each
 * public method follows the same pattern: check whether NLogger tracing is on, log the start with
 * the serialized parameters, do the work, log the end, and on an exception log the error and
 * rethrow. The private readers do the database work with no logging of their own.
 * ReadLocalizationColumns gives the active cultures in the order the procedure returns them.
 * GetAllLocalData uses that order to build each key's ResourceValueList, and UpdateLangaugeKeys
 * relies on the same order when it reads the grid back. SetLocalizationList saves one culture per
 * call.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Localization = eService.Model.Common.Localization;

namespace eService.Master
{
    /// <summary>
    /// The languages (MstCulture) and their texts (MstLocalization: one row per culture and
    /// resource key), read and written through the tenant's own localization procedures
    /// (DBPropertyLocal). The translation grid has one column per active culture, in the order
    /// GetLocalizationColumns gives them; a key's ResourceValueList holds its texts in that order.
    /// </summary>
    public class LocalizationManager
    {
        /// <summary>
        /// Only GetLocalMasterData uses this; it reads every culture of the tenant, passing an
        /// empty user.
        /// </summary>
        private readonly GenericRepository<MstCulture> _repoCulture;
        /// <summary>
        /// Enum data rows; only the active "GMapLanguage" entries are read, for the map language
        /// list.
        /// </summary>
        private readonly GenericRepository<MstEnumData> _repoEnumData;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized parameters of the current call for logging. It is an instance
        /// field, so it stays set between calls on the same instance. The catch blocks serialize
        /// the parameters only when this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source of every log entry written here.
        /// </summary>
        private string source = "BAL";

        public LocalizationManager(GenericRepository<MstCulture> repoCulture, GenericRepository<MstEnumData> repoEnumData, IDistributedCache distributedCache)
        {
            _repoCulture = repoCulture;
            _repoEnumData = repoEnumData;
            _distributedCache = distributedCache;
            // The created logger is not stored; every later logging call in this class goes
            // through NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>The texts of one culture. Keys: TenantCode, CurrentUser, Culture.</summary>
        public List<Localization> GetLocalization(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // Tracing needs both API logging for the tenant and user tracing for this user. If
                // either check is false, the start and end entries are skipped.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A missing "Culture" key throws KeyNotFoundException here, inside the try, so it
                // is logged as an exception and rethrown.
                List<Localization> lstLocalization = ReadLocalizationList(tenantCode, reqDictionary["Culture"]);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstLocalization;
            }
            catch (Exception ex)
            {
                // Exception logging has its own check, separate from isTrace, so errors can be
                // logged even when start and end tracing is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // When tracing was off, the parameters are serialized now so that the error
                    // entry still records the call's input.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    // The message and stack trace go through Convert.ToString, so a null value
                    // becomes an empty string rather than failing.
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// What the page that adds a language offers: the cultures there are, the languages of the
        /// company's ERP, the map languages (enum data "GMapLanguage") and the grid's columns.
        /// </summary>
        public MultiLanguage GetLocalMasterData(string company, string tenantCode)
        {
            // This method takes no user, so logging and the repository read run with an empty user
            // name.
            string currentUser = string.Empty;
            try
            {
                // Only the tenant-level API logging check applies here, because there is no user
                // whose trace flag could be checked.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api");
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), company, tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                MultiLanguage multiLanguage = new MultiLanguage();
                // These are all cultures from the repository, not only the active ones that make
                // up LangColumns.
                multiLanguage.Cultures = CultureManager.ToCultures(_repoCulture.GetAll(tenantCode, currentUser));

                // The ERP list comes from the ERP database of the tenant, filtered by company; the
                // other data in this method comes from the local database.
                DBHelper erpHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<DbParameter> parameters = new List<DbParameter> { erpHelper.GetParameter(DBParameter.Company, company) };
                using (DbDataReader reader = erpHelper.GetDataReader(DBProperty.GetERPCultureCodes, parameters))
                {
                    while (reader.Read())
                    {
                        // Each reader row becomes an option with the culture code as value and its
                        // description as text, in the order the procedure returns them.
                        multiLanguage.ERPLanguageList.Add(new SelectListItem { Value = reader["CultureCode"].ToString(), Text = reader["CultureDesc"].ToString() });
                    }
                }

                // Inactive entries are dropped and the rest are sorted by DisplayOrder; each
                // option uses Value as its value and DisplayValue as its text.
                multiLanguage.GMapLanguageList = _repoEnumData.GetWithFilter(tenantCode, currentUser, e => e.Key == "GMapLanguage" && e.IsActive).OrderBy(e => e.DisplayOrder)
                    .Select(e => new SelectListItem { Value = e.Value, Text = e.DisplayValue }).ToList();
                // These are the same columns GetAllLocalData returns, so the add-language page
                // sees the cultures the grid would show.
                multiLanguage.LangColumns = ReadLocalizationColumns(tenantCode);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return multiLanguage;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), company, tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Keeps the texts of one culture: changed where the key has a text in the culture, added
        /// where not. Keys: TenantCode, CurrentUser, Culture, LocalizationList (JSON list of
        /// ResourceKey, ResourceValue, IsForMobileWeb). Returns the number of texts kept.
        /// </summary>
        public string SaveLocalizationList(Dictionary<string, object> dictionary)
        {
            // Both values are read outside the try, so a missing key throws before any logging
            // happens.
            string tenantCode = dictionary["TenantCode"].ToString();
            string currentUser = dictionary["CurrentUser"].ToString();
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Each item supplies ResourceKey, ResourceValue and IsForMobileWeb;
                // ResourceValueList is not used on this path.
                List<Localization> texts = JsonConvert.DeserializeObject<List<Localization>>(dictionary["LocalizationList"].ToString());
                // All three lists are projected from the same list, so index n in each one belongs
                // to the same text. The empty delete list means nothing is removed.
                int[] result = SetLocalizationList(tenantCode, dictionary["Culture"].ToString(), texts.Select(t => t.ResourceKey).ToList(),
                    texts.Select(t => t.ResourceValue).ToList(), texts.Select(t => t.IsForMobileWeb).ToList(), new List<string>());

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // Only the saved count is returned; the removed count, result[1], is always 0 here
                // because no keys were sent for removal.
                return result[0].ToString();
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>The columns of the translation grid: the active cultures, code as value and description as text.</summary>
        public List<SelectListItem> GetLocalizationColumns(string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // This is the same reader GetAllLocalData and UpdateLangaugeKeys use, so the
                // columns returned here match the positions in ResourceValueList.
                List<SelectListItem> columns = ReadLocalizationColumns(tenantCode);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return columns;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Adds a language (an active culture) with its ERP and map language codes. Returns the new
        /// culture's id, or 0 when a culture of that code exists already.
        /// </summary>
        public int AddNewLangauge(string erpLanguageCode, string gmapLanguageCode, string languageCode, string description, string userName, string tenantCode)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, userName, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), erpLanguageCode, gmapLanguageCode, languageCode, description, userName, tenantCode);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The language is written to the tenant's local database, not to the ERP database.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.local);
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameterLocal.ERPLanguageCode, erpLanguageCode),
                    dbHelper.GetParameter(DBParameterLocal.GMAPLanguageCode, gmapLanguageCode),
                    dbHelper.GetParameter(DBParameterLocal.LanguageCode, languageCode),
                    dbHelper.GetParameter(DBParameterLocal.Description, description),
                    dbHelper.GetParameter(DBParameterLocal.InsertedBy, userName)
                };
                // Convert.ToInt32 turns a null scalar into 0, the same value the method returns
                // for an existing code.
                int cultureId = Convert.ToInt32(dbHelper.ExecuteScalar(DBPropertyLocal.SetNewLangauge, parameters));

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return cultureId;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), erpLanguageCode, gmapLanguageCode, languageCode, description, userName, tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, userName);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The translation grid: its columns (LangColumns) and every key with its texts in column
        /// order (Locals; an empty text where a culture has none).
        /// </summary>
        public MultiLanguage GetAllLocalData(string tenantCode)
        {
            // There is no user here, so tracing depends only on the tenant and the log entries
            // carry an empty user.
            string currentUser = string.Empty;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api");
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                MultiLanguage multiLanguage = new MultiLanguage();
                // The columns are read before the texts because the texts are placed by column
                // position.
                multiLanguage.LangColumns = ReadLocalizationColumns(tenantCode);
                // One entry per row of the procedure, that is, per key and culture.
                List<(string Key, string Culture, string Value, int IsForMobileWeb)> rows = new List<(string, string, string, int)>();
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.local);
                // No parameters are passed; the procedure returns the texts of every culture.
                using (DbDataReader reader = dbHelper.GetDataReader(DBPropertyLocal.GetLocalizationAllData, null))
                {
                    while (reader.Read())
                    {
                        // A DBNull text becomes an empty string through ToString.
                        rows.Add((reader["ResourceKey"].ToString(), reader["Culture"].ToString(), reader["ResourceValue"].ToString(), Convert.ToInt32(reader["IsForMobileWeb"])));
                    }
                }
                // Grouping by key gives one grid row per key. For each column, the text of the
                // first row with that culture is used, or an empty string if there is none.
                // IsForMobileWeb is the highest flag among all of the key's rows, including rows
                // of cultures that are not columns. For example, rows for K with en flag 0 and de
                // flag 1, where de is not a column, give K the flag 1 and no de text. A key that
                // exists only in such a culture still appears, with every text empty.
                multiLanguage.Locals = rows.GroupBy(r => r.Key).Select(g => new Localization
                {
                    ResourceKey = g.Key,
                    ResourceValueList = multiLanguage.LangColumns.Select(c => g.Where(r => r.Culture == c.Value).Select(r => r.Value).FirstOrDefault() ?? string.Empty).ToList(),
                    IsForMobileWeb = g.Max(r => r.IsForMobileWeb)
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return multiLanguage;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Keeps the rows of the translation grid and removes keys. Keys: TenantCode, CurrentUser,
        /// LocalizationList (JSON list of ResourceKey, ResourceValueList in the order of the grid's
        /// columns, IsForMobileWeb), DeleteKeyList (JSON list of the keys to remove from every
        /// culture). Returns "texts kept|texts removed".
        /// </summary>
        public string UpdateLangaugeKeys(Dictionary<string, object> dictionary)
        {
            string tenantCode = dictionary["TenantCode"].ToString();
            string currentUser = dictionary["CurrentUser"].ToString();
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Both lists are parsed before any save, so malformed JSON throws before anything
                // is written.
                List<Localization> keys = JsonConvert.DeserializeObject<List<Localization>>(dictionary["LocalizationList"].ToString());
                List<string> deleteKeys = JsonConvert.DeserializeObject<List<string>>(dictionary["DeleteKeyList"].ToString());
                // The columns are read again rather than taken from the client, so
                // ResourceValueList positions line up only if the active cultures have not changed
                // since the grid was loaded.
                List<SelectListItem> columns = ReadLocalizationColumns(tenantCode);
                // The keys and flags are the same for every culture; only the values change from
                // column to column.
                List<string> resourceKeys = keys.Select(k => k.ResourceKey).ToList();
                List<int> isForMobileWeb = keys.Select(k => k.IsForMobileWeb).ToList();
                int saved = 0;
                int deleted = 0;
                // This is one save per active culture. With no active culture, the loop never runs
                // and the result is "0|0".
                for (int i = 0; i < columns.Count; i++)
                {
                    // Column i takes the i-th text of every key, or null if the key has no list or
                    // the list is too short. ToList runs the projection right away, so the shared
                    // loop variable i is not read later. For example, with columns [en, fr] and
                    // keys K1 ["Yes","Oui"] and K2 ["No"], the en call gets ["Yes","No"] and the
                    // fr call gets ["Oui",null]. The delete list goes only with the first column's
                    // call, so it is sent once.
                    int[] result = SetLocalizationList(tenantCode, columns[i].Value, resourceKeys,
                        keys.Select(k => k.ResourceValueList != null && k.ResourceValueList.Count > i ? k.ResourceValueList[i] : null).ToList(),
                        isForMobileWeb, i == 0 ? deleteKeys : new List<string>());
                    saved += result[0];
                    // The saved and removed counts are added up over every culture call.
                    deleted += result[1];
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // For example, 4 texts saved across two cultures and 2 removed gives "4|2".
                return saved + "|" + deleted;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The texts of one culture as GetLocalizationList gives them (key and text), read from the
        /// tenant's local database.
        /// </summary>
        internal static List<Localization> ReadLocalizationList(string tenantCode, string culture)
        {
            // No logging happens here; GetLocalization wraps this read with its tracing.
            List<Localization> texts = new List<Localization>();
            DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.local);
            List<DbParameter> parameters = new List<DbParameter> { dbHelper.GetParameter(DBParameterLocal.Culture, culture) };
            using (DbDataReader reader = dbHelper.GetDataReader(DBPropertyLocal.GetLocalizationList, parameters))
            {
                while (reader.Read())
                {
                    // Only the key and the text are filled in; the other Localization members keep
                    // their defaults.
                    texts.Add(new Localization { ResourceKey = reader["ResourceKey"].ToString(), ResourceValue = reader["ResourceValue"].ToString() });
                }
            }
            return texts;
        }

        /// <summary>
        /// Reads the grid's columns: the active cultures in the order the procedure returns them,
        /// with the code as value and the description as text. Every caller that places texts by
        /// position depends on this order.
        /// </summary>
        private List<SelectListItem> ReadLocalizationColumns(string tenantCode)
        {
            List<SelectListItem> columns = new List<SelectListItem>();
            DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.local);
            using (DbDataReader reader = dbHelper.GetDataReader(DBPropertyLocal.GetLocalizationColumns, null))
            {
                while (reader.Read())
                {
                    columns.Add(new SelectListItem { Value = reader["CultureCode"].ToString(), Text = reader["CultureDesc"].ToString() });
                }
            }
            return columns;
        }

        /// <summary>
        /// Runs SetLocalizationList for one culture: the lists go as JSON arrays, the texts in the
        /// order of their keys. Returns the texts kept and the texts removed.
        /// </summary>
        private int[] SetLocalizationList(string tenantCode, string culture, List<string> resourceKeys, List<string> resourceValues, List<int> isForMobileWeb, List<string> deleteKeys)
        {
            // Each call opens its own helper for the tenant's local database, so a multi-culture
            // save runs as separate procedure calls, one per culture.
            DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.local);
            // The lists are sent as JSON arrays; the procedure matches keys, texts and flags by
            // their position in the arrays, so the three lists must have the same length and
            // order.
            List<DbParameter> parameters = new List<DbParameter>
            {
                dbHelper.GetParameter(DBParameterLocal.Culture, culture),
                dbHelper.GetParameter(DBParameterLocal.ResourceKeyList, JsonConvert.SerializeObject(resourceKeys)),
                dbHelper.GetParameter(DBParameterLocal.ResourceValueList, JsonConvert.SerializeObject(resourceValues)),
                dbHelper.GetParameter(DBParameterLocal.IsForMobileWebList, JsonConvert.SerializeObject(isForMobileWeb)),
                dbHelper.GetParameter(DBParameterLocal.DeleteKeyList, JsonConvert.SerializeObject(deleteKeys))
            };
            // The procedure is expected to return one row with the counts of texts saved and
            // removed.
            using (DbDataReader reader = dbHelper.GetDataReader(DBPropertyLocal.SetLocalizationList, parameters))
            {
                reader.Read();
                // The counts are read from the single row, which the preceding Read positions the
                // reader on.
                return new[] { Convert.ToInt32(reader["Saved"]), Convert.ToInt32(reader["Deleted"]) };
            }
        }
    }
}
