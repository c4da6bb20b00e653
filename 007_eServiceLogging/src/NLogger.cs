/*
 * Caches per-tenant logging settings in static dictionaries and writes entries through one shared
 * NLog logger. The Check methods read a tenant's flags. On a miss they load them from a stored
 * procedure in the tenant database (callFrom "api") or from the distributed cache (any other
 * value). Connection strings come from the key vault, a tenant lookup procedure, or
 * SetNLogConnectionForWeb, and AddLogDetails copies the tenant's logging string onto the logger
 * before each write. The caches last until ClearNLogKeys replaces them. Several methods record
 * their own failures as entries before rethrowing, while the bool Check methods return false
 * instead.
 */
using MELNELIN.KeyVaultDLL;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace eService.Logging
{
    /// <summary>
    /// All state lives in static fields, so every instance and every caller in the process shares
    /// the same caches, logger and distributed cache reference.
    /// </summary>
    public class NLogger
    {
        /// <summary>
        /// One logger instance for the whole process. InitializeLoggingVariables sets its
        /// properties before every write, so a property keeps its last value until the next entry
        /// overwrites it.
        /// </summary>
        private static readonly NLog.Logger dbLogger = LogManager.GetLogger("dbLogger");
        /// <summary>
        /// Holds two kinds of keys per tenant. The bare tenant code maps to the application
        /// connection string, and "nlogconnectionstring_" plus the tenant code maps to the logging
        /// connection string. Lookups ignore case, so "T1" and "t1" share entries.
        /// </summary>
        private static ConcurrentDictionary<string, string> localDbConnString = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Flag strings keyed "EnableNLog_", "EnableExceptionNLog_" or "EnableRepositoryNLog_" plus
        /// the tenant code. Values are kept as text and converted to bool by the Check methods on
        /// each read.
        /// </summary>
        private static ConcurrentDictionary<string, string> nLogKeys = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Per tenant, the users and modules to trace. A tenant appears here only after
        /// SetNLogParameters loaded a non-empty trace table or SetUserTracingCache added a user.
        /// </summary>
        private static ConcurrentDictionary<string, List<TraceUsers>> userTracingNLog = new ConcurrentDictionary<string, List<TraceUsers>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Shared by every failure path of the class. It is filled only while empty, so once it
        /// holds text that text is reused as the input of later failure entries from any method.
        /// </summary>
        private static string methodInput = string.Empty;
        /// <summary>
        /// Used as the source column of failure entries from methods without a source parameter. In
        /// AddLogDetails and InitializeLoggingVariables the parameter of the same name hides it.
        /// </summary>
        private static string source = "NLogger";
        /// <summary>
        /// Serializes setting the logger properties and writing the entry, so two threads cannot
        /// interleave their properties into one entry.
        /// </summary>
        private static readonly object logLock = new object();
        /// <summary>
        /// Per thread, marks that AddLogDetails is already recording its own failure, which stops
        /// that nested call from recording a second one.
        /// </summary>
        [ThreadStatic]
        private static bool loggingFailure;

        /// <summary>
        /// Set by the constructor and read only by SetNLogParametersForWeb. Because the field is
        /// static, the most recently constructed instance's cache is the one all callers use.
        /// </summary>
        private static IDistributedCache _distributedCache;
        /// <summary>
        /// Must run at least once before any web-path call (callFrom other than "api"). Until then
        /// _distributedCache is null, and SetNLogParametersForWeb fails, records the failure and
        /// rethrows.
        /// </summary>
        public NLogger(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
        }

        /// <summary>
        /// Copies one entry's columns onto the shared logger as properties. The connection string
        /// property is looked up under "nlogconnectionstring_" plus the tenant code and is empty
        /// when nothing has cached it yet; this method never loads it itself.
        /// </summary>
        private static void InitializeLoggingVariables(string tenantCode, string userName, string methodName, string type,
                                                        string source, string exceptionMsg, string exceptionDetails, string otherExceptionDetails, string otherInfo)
        {
            try
            {
                //thread safe properties - to access the values in log message
                dbLogger.SetProperty("callingMethod", methodName);
                dbLogger.SetProperty("tenantCode", tenantCode);
                dbLogger.SetProperty("userName", userName);
                dbLogger.SetProperty("type", type);
                dbLogger.SetProperty("source", source);
                dbLogger.SetProperty("exceptionMsg", exceptionMsg);
                dbLogger.SetProperty("exceptionDetails", exceptionDetails);
                dbLogger.SetProperty("otherExceptionDetails", otherExceptionDetails);
                dbLogger.SetProperty("otherInfo", otherInfo);
                // The database target of nlog.config writes each entry to this tenant's NLog database.
                dbLogger.SetProperty("nlogConnectionString", localDbConnString.GetValueOrDefault("nlogconnectionstring_" + tenantCode, string.Empty));
            }
            catch (Exception ex)
            {
                // Fill the shared methodInput only while it is still empty; GetMethodParameters
                // describes how values are matched to parameters.
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                // Records this failure as its own entry named
                // "NLogger.InitializeLoggingVariables". When reached from AddLogDetails this runs
                // while logLock is still held; a C# lock is reentrant for the same thread, so the
                // nested AddLogDetails does not block.
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);

                // Rethrowing keeps the original stack trace and lets the catch in AddLogDetails
                // run as well.
                throw;
            }
        }

        /// <summary>
        /// Writes one entry: methodInputInfo becomes the message text and the remaining arguments
        /// become logger properties. Optional text arguments default to empty strings, so a call
        /// with only the first five gives an entry with empty exception columns.
        /// </summary>
        public static void AddLogDetails(string tenantCode, string userName, string methodName, string type, string source,
                                        string methodInputInfo = "", string otherInfo = "", string exceptionMsg = "", string exceptionDetails = "", string otherExceptionDetails = "")
        {
            try
            {
                // The properties and the Info call must stay inside one lock, since outside it
                // another thread could replace the properties between them.
                lock (logLock)
                {
                    InitializeLoggingVariables(tenantCode, userName, methodName, type, source, exceptionMsg, exceptionDetails, otherExceptionDetails, otherInfo);

                    // Info level; whether and where the entry is stored depends on the NLog
                    // configuration for this logger.
                    dbLogger.Info(methodInputInfo);
                }
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                // Only the first failure on this thread is recorded. If the nested AddLogDetails
                // fails as well, its catch sees the flag set, skips recording and rethrows.
                if (!loggingFailure)
                {
                    loggingFailure = true;
                    try
                    {
                        // Named "NLogger.AddLogDetails" with type MSG_METHOD_EXCEPTION, carrying
                        // the caller's tenant and source so the failure is stored alongside the
                        // entry that could not be written.
                        AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                            source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                    }
                    finally
                    {
                        // Reset in finally so a failure of the nested call cannot leave the flag
                        // set and silence later failures on this thread.
                        loggingFailure = false;
                    }
                }

                // The caller still receives the exception after it was recorded.
                throw;
            }
        }

        /// <summary>
        /// Builds a JSON object with eight fixed keys from the exception and the four optional
        /// strings. Every failure path in this class passes only the exception, so SysTimeZone,
        /// LoginId, Company and ServiceCenters come out as empty strings.
        /// </summary>
        public static string GetSerializedData(Exception ex, string loginUser = "", string company = "", string serviceCenterList = "", string userTimeZone = "")
        {
            Dictionary<string, string> exceptionDetails = new Dictionary<string, string>();
            try
            {
                exceptionDetails.Add("Source", Convert.ToString(ex.Source));
                exceptionDetails.Add("TargetSite", Convert.ToString(ex.TargetSite));
                exceptionDetails.Add("ExceptionType", Convert.ToString(ex.GetType()));
                // Marshal.GetHRForException gives the HRESULT as a signed int, so a failure code
                // is stored as negative decimal text rather than hex.
                exceptionDetails.Add("ErrorHResultCode", Convert.ToString(Marshal.GetHRForException(ex)));
                exceptionDetails.Add("SysTimeZone", Convert.ToString(userTimeZone));
                exceptionDetails.Add("LoginId", Convert.ToString(loginUser));
                exceptionDetails.Add("Company", Convert.ToString(company));
                exceptionDetails.Add("ServiceCenters", Convert.ToString(serviceCenterList));

                // Serializes to one flat JSON object of string values, for example
                // "ExceptionType":"System.FormatException" together with "LoginId":"" when no
                // login user was given.
                return JsonConvert.SerializeObject(exceptionDetails);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when an entry for userName in the tenant's trace list has a matching
        /// module. Returns false on any exception or when the tenant has no
        /// list.
        /// </summary>
        public static bool CheckUserTraceNLog(string tenantCode, string userName, string callFrom)
        {
            bool canDoTrace = false;
            try
            {
                IEnumerable<TraceUsers> userTrace = null;
                // A tenant with no trace list triggers a database load. SetNLogParameters adds a
                // list only when EnableNLog is "true" and the trace table has rows, so for other
                // tenants this load runs again on every call.
                if (!userTracingNLog.ContainsKey(tenantCode))
                {
                    SetNLogParameters(tenantCode);
                }

                // Checked again because the load may have added nothing, in which case the result
                // stays false.
                if (userTracingNLog.ContainsKey(tenantCode))
                {
                    List<TraceUsers> userTracingNLogList = userTracingNLog[tenantCode];
                    if (userTracingNLogList != null && userTracingNLogList.Count > 0)
                    {
                        // CALL_FROM_BOTH accepts modules containing either of two module codes,
                        // and CALL_FROM_COMMON accepts those two plus CALL_FROM_AD. Any other
                        // callFrom must appear inside TracingModule. Contains is a substring test,
                        // so one TracingModule string can list several codes.
                        if (callFrom == LoggingConstants.CALL_FROM_BOTH)
                        {
                            userTrace = userTracingNLogList.Where(x => x.TracingModule.Contains(LoggingConstants.CALL_FROM_ESCHTR) || x.TracingModule.Contains(LoggingConstants.CALL_FROM_ETECHTR));
                        }
                        else if (callFrom == LoggingConstants.CALL_FROM_COMMON)
                        {
                            userTrace = userTracingNLogList.Where(x => x.TracingModule.Contains(LoggingConstants.CALL_FROM_ESCHTR) || x.TracingModule.Contains(LoggingConstants.CALL_FROM_ETECHTR)
                                        || x.TracingModule.Contains(LoggingConstants.CALL_FROM_AD));
                        }
                        else
                        {
                            userTrace = userTracingNLogList.Where(x => x.TracingModule.Contains(callFrom));
                        }

                        // User names are compared with ==, which is case-sensitive even though
                        // tenant keys ignore case. Example: an entry "Alice" whose module text
                        // contains callFrom matches userName "Alice" but not "alice".
                        var dbUserTrace = userTrace.Where(x => x.UserName == userName).FirstOrDefault();
                        if (dbUserTrace != null && userTrace != null && userTrace.Count() > 0)
                        {
                            canDoTrace = true;
                        }
                    }
                }

                return canDoTrace;
            }
            catch (Exception)
            {
                // Failures end here and mean no tracing, including ones SetNLogParameters already
                // recorded and rethrew.
                return canDoTrace;
            }
        }
        /// <summary>
        /// Returns the tenant's logging connection string and, as a side effect, caches it and the
        /// application connection string in localDbConnString. The key vault is tried first.
        /// Otherwise the tenant lookup procedure runs against the connection string in NLog's
        /// global context "tenantconnectionString". Returns "" when neither source yields a row.
        /// </summary>
        private static string GetLocalDBAndNlogConString(string tenantCode)
        {
            try
            {
                var _userConnectionString = string.Empty;

                KeyVaultSetupNLog keyVaultSetupNLog = new KeyVaultSetupNLog();
                // When the key vault is enabled for the tenant, both strings come from it and the
                // database lookup below is skipped.
                if (keyVaultSetupNLog.EnableKeyVault(tenantCode, ""))
                {
                    _userConnectionString = keyVaultSetupNLog.GetKeyVaultAppConfigByKey("eServicePlusNLogConnString", tenantCode, string.Empty);
                    // The application string is added only if absent, so an entry already set, for
                    // example by SetNLogConnectionForWeb, is kept.
                    if (!localDbConnString.ContainsKey(tenantCode))
                    {
                        localDbConnString.TryAdd(tenantCode, keyVaultSetupNLog.GetKeyVaultAppConfigByKey("eServicePlusConnString", tenantCode, string.Empty));
                    }
                }
                else
                {
                    MySqlConnectionStringBuilder objCon = new MySqlConnectionStringBuilder();
                    // The lookup runs against the connection string placed in NLog's global
                    // context under "tenantconnectionString". When that is empty, no query runs
                    // and the method returns an empty string.
                    objCon.ConnectionString = GlobalDiagnosticsContext.Get("tenantconnectionString");
                    if (!string.IsNullOrEmpty(objCon.ConnectionString))
                    {
                        using (MySqlConnection dbConnection = new MySqlConnection(objCon.ConnectionString))
                        {
                            if (dbConnection.State != ConnectionState.Open)
                                dbConnection.Open();
                            using (MySqlCommand command = new MySqlCommand(LoggingConstants.FETCH_TENANTDATA, dbConnection))
                            {
                                command.CommandType = CommandType.StoredProcedure;
                                // The tenant code is the procedure's only parameter.
                                command.Parameters.Add("@TenantCode", MySqlDbType.VarChar).Value = tenantCode;
                                using (MySqlDataReader dataReader = command.ExecuteReader())
                                {
                                    if (dataReader != null && dataReader.HasRows)
                                    {
                                        // With several rows, the logging string of the last row
                                        // wins. The application string of the first row stays,
                                        // because later rows find the key already present.
                                        while (dataReader.Read())
                                        {
                                            _userConnectionString = dataReader["eServicePlusNLogConnString"].ToString();
                                            if (!localDbConnString.ContainsKey(tenantCode))
                                            {
                                                localDbConnString.TryAdd(tenantCode, dataReader["eServicePlusConnString"].ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            if (dbConnection.State == ConnectionState.Open)
                                dbConnection.Close();
                        }
                    }
                }
                // Only a non-empty logging string is cached. TryAdd leaves an existing entry
                // untouched, so the returned value can differ from the cached one.
                if (!string.IsNullOrEmpty(_userConnectionString))
                {
                    localDbConnString.TryAdd("nlogconnectionstring_" + tenantCode, _userConnectionString);
                }
                return _userConnectionString;
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                // This method has no source parameter, so the field value "NLogger" fills the
                // source column.
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                throw;
            }
        }
        /// <summary>
        /// Loads the tenant's flags and trace list from its application database. It works only
        /// once the tenant's application connection string is cached, and returns without doing
        /// anything if no lookup source provides one.
        /// </summary>
        public static void SetNLogParameters(string tenantCode)
        {
            try
            {
                // Cache miss: fill localDbConnString from the key vault or the tenant lookup.
                if (!localDbConnString.ContainsKey(tenantCode))
                {
                    GetLocalDBAndNlogConString(tenantCode);
                }

                if (localDbConnString.ContainsKey(tenantCode))
                {

                    MySqlConnectionStringBuilder objCon = new MySqlConnectionStringBuilder();
                    objCon.ConnectionString = localDbConnString[tenantCode];
                    using (MySqlConnection con = new MySqlConnection(objCon.ConnectionString))
                    {
                        con.Open();
                        // The procedure takes no parameters. Table 0 is read as Key/Value
                        // configuration rows and, when tracing is enabled, table 1 as
                        // Username/TracingModule rows.
                        string cmdText = LoggingConstants.GET_USRTRACEANDCONFIGDATA;
                        DataSet ds = new DataSet();
                        using (MySqlCommand cmd = new MySqlCommand(cmdText, con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            using (var sda = new MySqlDataAdapter())
                            {
                                sda.SelectCommand = cmd;
                                sda.Fill(ds);
                                if (ds != null && ds.Tables.Count > 0)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        // DataTable.Select filters on the Key column. Each of the
                                        // three keys needs at least one row, because index [0] is
                                        // read unconditionally; a missing key throws and goes to
                                        // the failure path.
                                        DataRow[] drApplicationConfigNLog = ds.Tables[0].Select("Key='EnableNLog'");
                                        DataRow[] drApplicationConfigExceptionNLog = ds.Tables[0].Select("Key='EnableExceptionNLog'");
                                        DataRow[] drApplicationConfigRepositoryNLog = ds.Tables[0].Select("Key='EnableRepositoryNLog'");
                                        // Flags are added only when absent, so the first load for
                                        // a tenant stays in effect until ClearNLogKeys, and a
                                        // later database change is not picked up.
                                        if (!nLogKeys.ContainsKey("EnableNLog_" + tenantCode))
                                        {
                                            nLogKeys.TryAdd("EnableNLog_" + tenantCode, Convert.ToString(drApplicationConfigNLog[0]["Value"]));
                                        }
                                        if (!nLogKeys.ContainsKey("EnableExceptionNLog_" + tenantCode))
                                        {
                                            nLogKeys.TryAdd("EnableExceptionNLog_" + tenantCode, Convert.ToString(drApplicationConfigExceptionNLog[0]["Value"]));
                                        }
                                        if (!nLogKeys.ContainsKey("EnableRepositoryNLog_" + tenantCode))
                                        {
                                            nLogKeys.TryAdd("EnableRepositoryNLog_" + tenantCode, Convert.ToString(drApplicationConfigRepositoryNLog[0]["Value"]));
                                        }

                                    }
                                    // This test is ordinal and case-sensitive, so the trace list
                                    // loads only for the exact text "true", whereas
                                    // Convert.ToBoolean in the Check methods also accepts "True".
                                    // If table 0 was empty and no flag was cached earlier, the
                                    // indexer throws KeyNotFoundException.
                                    if (nLogKeys["EnableNLog_" + tenantCode] == "true")
                                    {
                                        // An empty trace table adds nothing, so the tenant stays
                                        // absent from userTracingNLog.
                                        if (ds.Tables[1].Rows.Count > 0)
                                        {
                                            List<TraceUsers> traceUsers = new List<TraceUsers>();
                                            foreach (DataRow item in ds.Tables[1].Rows)
                                            {
                                                TraceUsers userTrace = new TraceUsers();
                                                userTrace.UserName = Convert.ToString(item["Username"]);
                                                userTrace.TracingModule = Convert.ToString(item["TracingModule"]);
                                                traceUsers.Add(userTrace);
                                            }
                                            // TryAdd keeps any list already present for the
                                            // tenant, for example one that SetUserTracingCache
                                            // created.
                                            userTracingNLog.TryAdd(tenantCode, traceUsers);
                                        }
                                    }

                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                throw;
            }
        }

        /// <summary>
        /// Web-path counterpart of SetNLogParameters. It reads the flags from the distributed cache
        /// entry "AppSettings" plus the tenant code, with no separator, and never loads a trace
        /// list or connection strings. A missing cache entry leaves the flags unset.
        /// </summary>
        public static void SetNLogParametersForWeb(string tenantCode)
        {
            try
            {
                List<ApplicationConfiguration> _configuration = new List<ApplicationConfiguration>();

                // The entry is fetched twice, once for the null test and once for deserializing
                // into a list of ApplicationConfiguration items.
                if (_distributedCache.GetString("AppSettings" + tenantCode) != null)
                {
                    _configuration = JsonConvert.DeserializeObject<List<ApplicationConfiguration>>(_distributedCache.GetString("AppSettings" + tenantCode));
                    if (!nLogKeys.ContainsKey("EnableNLog_" + tenantCode))
                    {
                        // SingleOrDefault throws when a key appears more than once in the list,
                        // which sends the call to the failure path. A missing key gives the
                        // default instead.
                        nLogKeys.TryAdd("EnableNLog_" + tenantCode, Convert.ToString(_configuration.Where(a => a.Key == "EnableNLog").Select(a => a.Value).SingleOrDefault()));
                    }

                    if (!nLogKeys.ContainsKey("EnableExceptionNLog_" + tenantCode))
                    {
                        nLogKeys.TryAdd("EnableExceptionNLog_" + tenantCode, Convert.ToString(_configuration.Where(a => a.Key == "EnableExceptionNLog").Select(a => a.Value).SingleOrDefault()));
                    }
                    if (!nLogKeys.ContainsKey("EnableRepositoryNLog_" + tenantCode))
                    {
                        nLogKeys.TryAdd("EnableRepositoryNLog_" + tenantCode, Convert.ToString(_configuration.Where(a => a.Key == "EnableRepositoryNLog").Select(a => a.Value).SingleOrDefault()));
                    }
                }
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                throw;
            }
        }
        /// <summary>
        /// Returns the tenant's EnableNLog flag, loading it on a cache miss. "api" loads from the
        /// tenant database and any other callFrom loads from the distributed cache. Any failure is
        /// recorded and yields false rather than being rethrown.
        /// </summary>
        public static bool CheckEnableNLog(string tenantCode, string callFrom = "api")
        {
            try
            {
                bool checkAppConfig = false;
                if (nLogKeys != null && nLogKeys.ContainsKey("EnableNLog_" + tenantCode))
                {
                    // Convert.ToBoolean accepts "true" or "false" in any case and turns null into
                    // false. Other text such as "" or "1" throws FormatException, which the catch
                    // turns into false.
                    checkAppConfig = Convert.ToBoolean(nLogKeys["EnableNLog_" + tenantCode]);
                }
                else
                {
                    if (callFrom == "api")
                    {
                        SetNLogParameters(tenantCode);
                    }
                    else
                    {
                        SetNLogParametersForWeb(tenantCode);
                    }
                    // Checked again because the load may not have added the flag.
                    if (nLogKeys.ContainsKey("EnableNLog_" + tenantCode))
                    {
                        checkAppConfig = Convert.ToBoolean(nLogKeys["EnableNLog_" + tenantCode]);
                    }
                }
                return checkAppConfig;
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                return false;
            }
        }

        /// <summary>
        /// Same flow as CheckEnableNLog, applied to the EnableExceptionNLog flag.
        /// </summary>
        public static bool CheckExceptionNLog(string tenantCode, string callFrom = "api")
        {
            try
            {
                bool checkAppConfig = false;
                if (nLogKeys != null && nLogKeys.ContainsKey("EnableExceptionNLog_" + tenantCode))
                {
                    checkAppConfig = Convert.ToBoolean(nLogKeys["EnableExceptionNLog_" + tenantCode]);
                }
                else
                {
                    if (callFrom == "api")
                    {
                        SetNLogParameters(tenantCode);
                    }
                    else
                    {
                        SetNLogParametersForWeb(tenantCode);
                    }
                    // There is no presence check after loading. If the load added nothing, the
                    // indexer throws KeyNotFoundException, the catch records it and the method
                    // returns false.
                    checkAppConfig = Convert.ToBoolean(nLogKeys["EnableExceptionNLog_" + tenantCode]);
                }

                return checkAppConfig;
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                return false;
            }
        }

        /// <summary>
        /// Pairs each parameter of method with the value at the same position in values and builds
        /// text of the form name=json; for each one. Example: for (string tenantCode, int id) with
        /// values "T1" and 5 the result is tenantCode="T1"; id=5; .
        /// </summary>
        public static string GetMethodParameters(MethodBase method, params object[] values)
        {
            string methodParametersAndData = string.Empty;
            try
            {
                foreach (ParameterInfo parameter in method.GetParameters())

                {
                    // ElementAt throws when values has fewer items than the method has parameters,
                    // and the catch then returns the text built so far.
                    // ReferenceLoopHandling.Ignore skips properties that lead back to an object
                    // already being serialized instead of failing on the cycle.
                    methodParametersAndData += parameter.Name + "=" + Newtonsoft.Json.JsonConvert.SerializeObject(values.ElementAt(parameter.Position),
                        new JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        }) + "; ";
                }
                return methodParametersAndData;
            }
            catch (Exception)
            {
                return methodParametersAndData;
            }
        }

        /// <summary>
        /// Adds or replaces one user's trace entry for a tenant, matching the user by exact
        /// UserName.
        /// </summary>
        public static void SetUserTracingCache(TraceUsers traceUsers, string tenantCode)
        {
            try
            {
                var userTracingNLogList = new List<TraceUsers>();
                if (userTracingNLog.ContainsKey(tenantCode))
                {
                    // The existing list object is edited in place. The tenant entry is then
                    // removed, and the same list, returned through the out argument, is added back
                    // with the new entry.
                    userTracingNLogList = userTracingNLog[tenantCode];
                    var existingTraceUser = userTracingNLogList.Where(a => a.UserName == traceUsers.UserName).FirstOrDefault();
                    if (existingTraceUser != null)
                    {
                        userTracingNLogList.Remove(existingTraceUser);
                    }
                    userTracingNLog.TryRemove(tenantCode, out userTracingNLogList);
                }
                // For a tenant with no list yet, the new list holds only this user. Since the
                // tenant is then present, CheckUserTraceNLog no longer triggers the database load
                // for it.
                userTracingNLogList.Add(traceUsers);
                userTracingNLog.TryAdd(tenantCode, userTracingNLogList);
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                throw;
            }
        }

        /// <summary>
        /// Sets both connection strings for a tenant from the caller, replacing any cached values,
        /// unlike GetLocalDBAndNlogConString, which only adds. Later AddLogDetails calls for the
        /// tenant use NLogConnectionString. Flags and trace lists stay as they are.
        /// </summary>
        public static void SetNLogConnectionForWeb(string tenantCode, string NLogConnectionString, string eServicePlusConnString)
        {
            try
            {
                string outVal;
                // Each entry is removed first because TryAdd does not overwrite an existing key.
                if (localDbConnString.ContainsKey("nlogconnectionstring_" + tenantCode))
                {
                    localDbConnString.TryRemove("nlogconnectionstring_" + tenantCode, out outVal);
                }
                if (localDbConnString.ContainsKey(tenantCode))
                {
                    localDbConnString.TryRemove(tenantCode, out outVal);
                }
                localDbConnString.TryAdd(tenantCode, eServicePlusConnString);
                localDbConnString.TryAdd("nlogconnectionstring_" + tenantCode, NLogConnectionString);
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                // This path records the failure but does not rethrow, so callers get no exception
                // from this method.
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
            }
        }

        /// <summary>
        /// True only when both EnableNLog and EnableRepositoryNLog are true. Loading follows the
        /// same api/web split as CheckEnableNLog, and any failure yields false.
        /// </summary>
        public static bool CheckEnableRepositoryNLog(string tenantCode, string callFrom = "api")
        {
            try
            {
                bool checkAppConfig = false;
                if (nLogKeys != null && nLogKeys.ContainsKey("EnableNLog_" + tenantCode))
                {
                    // Presence is checked only for EnableNLog, and && skips reading
                    // EnableRepositoryNLog when EnableNLog is false. Example: "true" and "false"
                    // give false, while "true" with no repository flag cached throws
                    // KeyNotFoundException and returns false through the catch.
                    checkAppConfig = Convert.ToBoolean(nLogKeys["EnableNLog_" + tenantCode]) && Convert.ToBoolean(nLogKeys["EnableRepositoryNLog_" + tenantCode]);
                }
                else
                {
                    if (callFrom == "api")
                    {
                        SetNLogParameters(tenantCode);
                    }
                    else
                    {
                        SetNLogParametersForWeb(tenantCode);
                    }
                    checkAppConfig = Convert.ToBoolean(nLogKeys["EnableNLog_" + tenantCode]) && Convert.ToBoolean(nLogKeys["EnableRepositoryNLog_" + tenantCode]);
                }
                return checkAppConfig;
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = GetMethodParameters(MethodInfo.GetCurrentMethod());
                }

                //This exception will void the original exception of any method and the original exception stacktrace will be lost 
                //So adding separate entry in the database to track this exception as well
                string logData = GetSerializedData(ex);
                AddLogDetails(tenantCode, string.Empty, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                    source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), logData);
                return false;
            }
        }

        /// <summary>
        /// Replaces the three caches with new empty ones, so the next check for any tenant reloads
        /// flags, trace lists and connection strings. methodInput keeps its value.
        /// </summary>
        public static void ClearNLogKeys()
        {
            nLogKeys = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            userTracingNLog = new ConcurrentDictionary<string, List<TraceUsers>>(StringComparer.OrdinalIgnoreCase);
            localDbConnString = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Appends a description with a timestamp to a fixed file on the C: drive, separate from
        /// NLog. Any exception is swallowed, so a failed write never reaches the caller.
        /// </summary>
        public static void WriteLogFile(string sDescription)
        {
            try
            {
                string path = @"C:\eServicePlus\NLoggerLogs.txt";
                System.IO.StreamWriter sw = null;
                // The directory is the part of the path before its last backslash, created when
                // missing.
                if (!System.IO.Directory.Exists(path.Substring(0, path.LastIndexOf("\\"))))
                {
                    System.IO.Directory.CreateDirectory(path.Substring(0, path.LastIndexOf("\\")));
                }

                if (System.IO.File.Exists(path))
                {
                    sw = new System.IO.StreamWriter(path, true);
                }
                else
                {
                    // A new file is opened with FileShare.None, so no other handle can open it
                    // while this write is in progress.
                    sw = new System.IO.StreamWriter(new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None));
                }
                // WriteLine of "\n" writes a blank line followed by the line terminator,
                // separating entries.
                sw.WriteLine("\n");
                // DateTime.Today.ToString() gives the date with a midnight time in the current
                // culture's format. Hour, minute, second and millisecond follow unpadded, so
                // 9:05:03.007 becomes 9:5:3:7. Each DateTime.Now call reads the clock separately.
                string now = DateTime.Today.ToString() + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString();
                sw.WriteLine(sDescription + " - " + now);
                sw.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// One traced user of a tenant, filled from the trace table or passed to SetUserTracingCache.
    /// </summary>
    public class TraceUsers
    {
        public string UserName { get; set; }
        /// <summary>
        /// Matched with a substring test in CheckUserTraceNLog, so it can hold more than one module
        /// code.
        /// </summary>
        public string TracingModule { get; set; }
    }
}
