/*
 * Exposes four POST endpoints under api/KeyVaultConfig. Each takes a JSON object of string pairs
 * that must carry TenantCode and CurrentUser, hands it to KeyVaultConfigManager and returns the
 * manager's result. Every endpoint wraps that call the same way. It decides once whether per-user
 * tracing is on for the tenant and writes start and end records through the static NLogger members
 * around the call. On any exception it writes a detailed record when exception logging is on for
 * the tenant, then rethrows. The methodInput field carries serialized parameters from the trace
 * path into the catch path so they are not built twice.
 */
using eService.Logging;
using eService.Master;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Responses are produced as JSON, and each action's own Route is appended to this prefix, e.g.
    /// api/KeyVaultConfig/IsKeyVaultEnabled.
    /// </summary>
    [Produces("application/json")]
    [Route("api/KeyVaultConfig")]
    public class KeyVaultConfigController : ControllerBase
    {
        /// <summary>
        /// Injected manager that does the actual key vault work; the controller only adds logging
        /// around it.
        /// </summary>
        KeyVaultConfigManager _keyVaultManager;
        /// <summary>
        /// Distributed cache handed to NLogger when the controller is constructed.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized request parameters. It is set on the trace path and checked for
        /// emptiness in each catch block so parameters are only serialized there if tracing did not
        /// already do it.
        /// </summary>
        String methodInput = string.Empty;
        /// <summary>
        /// Source label written into every log record from this controller.
        /// </summary>
        String source = "API";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="keyVaultManager"></param>
        /// <param name="distributedCache"></param>
        public KeyVaultConfigController(KeyVaultConfigManager keyVaultManager, IDistributedCache distributedCache)
        {
            _keyVaultManager = keyVaultManager;
            _distributedCache = distributedCache;
            // An NLogger is built with the distributed cache; the endpoints below call NLogger's
            // static members.
            NLogger ObjNLog = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Check key vault is eanable by dictionary.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        [Route("IsKeyVaultEnabled")]
        [HttpPost]
        public bool IsKeyVaultEnabled([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                // The dictionary indexer throws KeyNotFoundException when TenantCode is absent,
                // before any logging happens.
                var tenantCode = reqDictionary["TenantCode"];
                // The && short-circuits, so the per-user check runs only when NLog is enabled for
                // the tenant's "api" channel. Keeping the outcome in one variable makes the start
                // and end records appear together or not at all.
                bool checkUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (checkUserTrace)
                {
                    // Serializes this method's parameters together with the dictionary for the
                    // start record.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The method name is read by reflection, so the record is labelled
                    // "KeyVaultConfigController.IsKeyVaultEnabled" and follows any rename.
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The manager decides the flag from the tenant code and current user alone; other
                // keys in the body are not passed.
                bool result = _keyVaultManager.IsKeyVaultEnabled(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);

                if (checkUserTrace)
                {
                    // The end record carries no payload and is written only when the manager call
                    // returned normally.
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, independent of user tracing, so failures
                // can be recorded even when tracing is off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // When tracing ran, methodInput is already filled and reused here; otherwise
                    // the parameters are serialized now.
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);

                    // The exception is serialized in full and stored alongside its message and
                    // stack trace in the same record.
                    string exceptions = NLogger.GetSerializedData(ex, "", "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptions);
                }
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // logging never hides the failure from the caller.
                throw;
            }
        }
        /// <summary>
        /// Get key vault cofig information.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        [Route("GetKeyVaultConfig")]
        [HttpPost]
        public KeyVaultInfo GetKeyVaultConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                var tenantCode = reqDictionary["TenantCode"];
                // Same short-circuit rule as above: the per-user trace check runs only if NLog is
                // enabled for the tenant.
                bool checkUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (checkUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The returned KeyVaultInfo is serialized to the JSON response body as declared by
                // the Produces attribute.
                KeyVaultInfo result = _keyVaultManager.GetKeyVaultConfig(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);

                if (checkUserTrace)
                {
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return result;
            }
            catch (Exception ex)
            {
                // Re-reads TenantCode from the dictionary rather than the local from the try
                // block, since that local is out of scope here.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);

                    string exceptions = NLogger.GetSerializedData(ex, "", "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptions);
                }
                // Rethrows after optional logging, exactly as in the other endpoints.
                throw;
            }
        }

        /// <summary>
        /// Update key vault config information.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        [Route("UpdateKeyVaultConfig")]
        [HttpPost]
        public int UpdateKeyVaultConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                var tenantCode = reqDictionary["TenantCode"];
                bool checkUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (checkUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Unlike the read endpoints, the whole dictionary is passed, so every key in the
                // request body reaches the manager along with the tenant and user. The integer
                // returned is whatever the manager reports.
                int result = _keyVaultManager.UpdateKeyVaultConfig(reqDictionary, tenantCode, reqDictionary["CurrentUser"]);

                if (checkUserTrace)
                {
                    // Written only after a successful update, so a start record with no matching
                    // end record marks a failed call.
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);

                    string exceptions = NLogger.GetSerializedData(ex, "", "", "", "");
                    // The record carries the full parameters, message, stack trace and serialized
                    // exception for the failed update.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptions);
                }
                throw;
            }
        }
        /// <summary>
        /// Save key vault config information.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        [Route("SaveKeyVaultConfig")]
        [HttpPost]
        public int SaveKeyVaultConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                var tenantCode = reqDictionary["TenantCode"];
                bool checkUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (checkUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Same shape as the update endpoint; only the manager method differs, and the full
                // dictionary is again forwarded.
                int result = _keyVaultManager.SaveKeyVaultConfig(reqDictionary, tenantCode, reqDictionary["CurrentUser"]);

                if (checkUserTrace)
                {
                    NLogger.AddLogDetails(tenantCode, reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                // Returns the manager's integer unchanged; the controller attaches no meaning to
                // its value.
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);

                    string exceptions = NLogger.GetSerializedData(ex, "", "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptions);
                }
                // Rethrows the original exception after the optional error record, keeping its
                // stack trace.
                throw;
            }
        }
    }
}
