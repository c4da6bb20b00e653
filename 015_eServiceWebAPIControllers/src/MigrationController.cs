/*
 * Exposes migration operations as authorized JSON POST endpoints. Each action takes the request
 * body as a string dictionary and passes it unchanged to the injected MigrationManager. Every
 * action follows the same sequence: it decides from the tenant and user whether to trace, writes a
 * start entry with the serialized parameters, calls the manager, and writes an end entry. On any
 * exception it writes an exception entry if the tenant has exception logging on, then rethrows.
 * The methodInput field carries the serialized parameters from the start entry to the exception
 * entry, so they are built at most once per request. Every body must contain the TenantCode and
 * CurrentUser keys.
 */
using eService.Logging;
using eService.Migration;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Responses are JSON, and the class route is combined with each action route; for example, a
    /// POST to api/Migration/Migrate reaches MigrateScheduler.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Migration")]
    public class MigrationController : Controller
    {
        /// <summary>
        /// Every action hands its request dictionary straight to this manager; the controller
        /// itself checks no keys beyond the two that logging reads.
        /// </summary>
        private MigrationManager _migrationManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized parameter text once a start entry has built it, so the catch blocks
        /// can reuse it. string.Empty means it has not been built yet in this request.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry this controller writes.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// Both dependencies are supplied by the dependency injection container; the distributed
        /// cache is handed to an NLogger created here.
        /// </summary>
        public MigrationController(MigrationManager migrationManager, IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            _migrationManager = migrationManager;
            eService.Logging.NLogger nLogger = new Logging.NLogger(_distributedCache);
        }

        /// <summary>
        /// Because of Authorize, requests without an authenticated user are rejected before the
        /// body runs, so nothing is logged for them.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Migrate")]
        public Dictionary<string, string> MigrateScheduler([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Starts as an empty dictionary and is replaced by the manager's result on success. On
            // failure it is never returned, because the catch block rethrows.
            Dictionary<string, string> returnDictionary = new Dictionary<string, string>();

            try
            {
                // Tracing needs both the tenant-level API logging switch and the per-user trace
                // switch. The && skips the user check when tenant logging is off. A body without
                // TenantCode or CurrentUser throws KeyNotFoundException here, which the catch
                // below handles.
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name is built by reflection, giving
                    // "MigrationController.MigrateScheduler" here. The start entry carries the
                    // serialized parameters, and the end entry below leaves them empty.
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The whole dictionary is forwarded, so any further keys the migration needs are
                // read by the manager, not here.
                returnDictionary = _migrationManager.MigrateControl(reqDictionary);

                // Reuses the flag computed before the call, so an end entry is written only when a
                // start entry was.
                if (logTrace)
                {
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }

            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of tracing, so a
                // failure can be recorded even when tracing was off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Parameters are serialized here only when no start entry built them. For
                    // example, with tracing off and exception logging on, methodInput is still
                    // empty and is built now.
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // The exception is serialized together with the current user for the detail
                    // field. Its message and stack trace are also passed as separate arguments.
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                // A bare throw rethrows the same exception with its stack trace intact, so the
                // caller gets an error instead of the empty dictionary.
                throw;
            }
            return returnDictionary;
        }

        

        /// <summary>
        /// Returns the employee list from the manager; it follows the same trace, log and rethrow
        /// sequence as MigrateScheduler.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("ExportEmployees")]
        public List<eService.Model.Migration.EmployeeExcelModel> ExportEmployees([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<eService.Model.Migration.EmployeeExcelModel> returnList = new List<eService.Model.Migration.EmployeeExcelModel>();
                // The manager's list replaces the one created on the line above.
                returnList = _migrationManager.ExportEmployees(reqDictionary);

                if (logTrace)
                {
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // The return sits inside the try block, so the method returns only on success;
                // failures leave through the rethrow.
                return returnList;
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                throw;
            }
        }
        #region GetEditonsOfUsers

        /// <summary>
        /// Returns the manager's editions list for the users described by the request dictionary.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetEditonsOfUsers")]
        public List<eService.Model.Migration.EmployeeExcelModel> GetEditonsOfUsers([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Declared without a value. The compiler accepts the later return because the try
            // assigns it and the catch always rethrows.
            List<eService.Model.Migration.EmployeeExcelModel> returnValue;
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                returnValue = _migrationManager.GetEditonsOfUsers(reqDictionary);

                if (logTrace)
                {
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                throw;
            }
            return returnValue;
        }
        #endregion

        #region DisableMigraton
        /// <summary>
        /// A void action, so success returns no body, and failure reaches the caller only as the
        /// rethrown exception.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("DisableMigraton")]
        public void DisableMigraton([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // No result is kept; whatever the manager changes is its own effect.
                _migrationManager.DisableMigraton(reqDictionary);

                if (logTrace)
                {
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                throw;
            }
        }
        #endregion DisableMigraton
    }
}
