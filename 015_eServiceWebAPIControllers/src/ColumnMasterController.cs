/*
 * Exposes three authorized POST endpoints under api/ColumnMaster that take a JSON string
 * dictionary and hand it to ColumnMasterManager, to read a user's grid column customization, save
 * a grid configuration, or reset it to default. Every action has the same shape: decide once
 * whether tracing is on for the tenant and user, log a start entry, call the manager, log an end
 * entry, and on any exception write an exception entry if the tenant's exception logging is on,
 * then rethrow. The body must carry TenantCode and UserName keys, because every action indexes
 * them directly.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Model;
using eService.Scheduling;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/ColumnMaster")]
    public class ColumnMasterController : Controller
    {
        /// <summary>
        /// Injected manager that does the real work; this controller only adds logging around each
        /// call and returns its result unchanged.
        /// </summary>
        eService.Master.ColumnMasterManager _columnManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized request parameters, filled when the start entry is written and reused by the
        /// exception entry, so the exception path only builds them itself when this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source tag passed with every log entry from this controller.
        /// </summary>
        private string source = "API";
        public ColumnMasterController(eService.Master.ColumnMasterManager columnManager, IDistributedCache distributedCache)
        {
            _columnManager = columnManager;
            _distributedCache = distributedCache;
            NLogger log = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Requires an authenticated caller; the route becomes
        /// api/ColumnMaster/GetUserColumnCustomize.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetUserColumnCustomize")]
        public List<Model.Common.ColumnUserCustomize> GetUserColumnCustomize([FromBody]Dictionary<string, string> reqDictionary)
        {
            List<Model.Common.ColumnUserCustomize> columnCustomize;
            try
            {
                // Computed once so an end entry is written only when a start entry was. The &&
                // means the per-user trace check runs only when API logging is on for the tenant.
                // A body without TenantCode or UserName makes the dictionary indexer throw
                // KeyNotFoundException here, which goes to the catch below.
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    // The method label is built by reflection, e.g.
                    // "ColumnMasterController.GetUserColumnCustomize", so it follows the class and
                    // method names if they are renamed.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                columnCustomize = _columnManager.GetUserColumnCustomize(reqDictionary);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of user tracing, so a
                // failure can be recorded even when no start or end entries were written.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Still empty means the start entry was skipped, so the parameters are
                    // serialized here instead.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    }

                    // The serialized exception is stored alongside the message and stack trace in
                    // the same entry.
                    string objSerialized = NLogger.GetSerializedData(ex, reqDictionary["UserName"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller still sees the failure after it is logged.
                throw;
            }

            return columnCustomize;
        }

        [Authorize]
        [HttpPost]
        [Route("InsertUpdateCustGridConfig")]
        public int InsertUpdateCustGridConfig([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Status value from the manager, sent back unchanged as the JSON response.
            int status;
            try
            {
                // Same trace decision as the read endpoint: start and end entries only when both
                // tenant API logging and user tracing are on.
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Everything the manager needs comes from the body dictionary; the controller
                // checks none of its other keys.
                status = _columnManager.InsertUpdateCustGridConfig(reqDictionary);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Logged under the tenant's exception switch only; the exception is rethrown
                // either way.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    }

                    string objSerialized = NLogger.GetSerializedData(ex, reqDictionary["UserName"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                throw;
            }
            return status;
        }

        [Authorize]
        [HttpPost]
        [Route("ResetToDefault")]
        public int ResetToDefault([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Status value from the manager's reset, returned unchanged.
            int status;
            try
            {
                // A body missing TenantCode or UserName fails here before the manager is reached.
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The reset works from the same dictionary shape as the save endpoint.
                status = _columnManager.ResetToDefault(reqDictionary);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    }

                    string objSerialized = NLogger.GetSerializedData(ex, reqDictionary["UserName"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                // Rethrown after logging so the reset failure still reaches the caller.
                throw;
            }
            return status;
        }
    }
}
