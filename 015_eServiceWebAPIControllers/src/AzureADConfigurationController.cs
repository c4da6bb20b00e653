/*
 * Exposes two JSON POST endpoints under api/AzureADConfig that read and save per-tenant Azure AD
 * settings through AzureADConfigurationManager, taking all input as a string dictionary. Each
 * action writes start and end log entries only when NLogger enables tracing for that tenant and
 * user. On an exception, it logs the error if exception logging is on for the tenant, then
 * rethrows. The methodInput field carries the formatted request from the start log into the catch
 * block. The update path masks secrets before anything is logged, but the manager receives the
 * real values.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/AzureADConfig")]
    public class AzureADConfigurationController : Controller
    {
        private readonly IDistributedCache? _distributedCache;
        private AzureADConfigurationManager _azureADConfigurationManager;
        /// <summary>
        /// Source tag written into every log entry by both actions.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// Holds the formatted request between the start log and the exception log. Empty means it
        /// has not been built yet.
        /// </summary>
        private string methodInput = string.Empty;
        public AzureADConfigurationController(IOptions<Model.Common.DefaultSetting> defaultSetting, AzureADConfigurationManager azureADConfigurationManager, IDistributedCache distributedCache)
        {
            DefaultConfig dc = new DefaultConfig(defaultSetting);
            _azureADConfigurationManager = azureADConfigurationManager;
            _distributedCache = distributedCache;
            NLogger log = new NLogger(_distributedCache);
        }

        [HttpPost]
        [Route("GetAzureADConfig")]
        public Model.Master.AzureADConfiguration GetAzureADConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            Model.Master.AzureADConfiguration visitData;
            try
            {
                // Tracing needs both the tenant-level API switch and the per-user trace check, so
                // either one being false skips the start and end logs. A missing TenantCode or
                // CurrentUser key throws KeyNotFoundException here.
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // ServiceName must also be in the request. It goes to the manager along with the
                // tenant code and the current user.
                visitData = _azureADConfigurationManager.GetAzureADConfguration(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary["ServiceName"]);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Reuses the input built for the start log when tracing was on. Otherwise it
                    // formats the input now, so the exception entry still records the request.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    }

                    string objSerialized = NLogger.GetSerializedData(ex, "", "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
            return visitData;
        }


        /// <summary>
        /// Unlike the read endpoint, saving requires an authenticated caller.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UpdateAzureADConfig")]
        public void UpdateAzureADConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (logEnabled)
                {
                    // Only the masked copy is formatted for logging, so secret values stay out of
                    // the method input.
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), MaskSecrets(reqDictionary));
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The full, unmasked dictionary is what gets saved.
                _azureADConfigurationManager.Save(reqDictionary);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), MaskSecrets(reqDictionary));
                    }

                    // Unlike the read path, this one includes the current user in the serialized
                    // exception data.
                    string objSerialized = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                throw;
            }

        }

        /// <summary>
        /// Returns a copy with the value replaced by "***" wherever the key contains "Secret" in
        /// any letter case, and returns null as null. For example,
        /// {"TenantCode":"T1","ClientSecret":"abc"} gives {"TenantCode":"T1","ClientSecret":"***"},
        /// while the caller's dictionary keeps "abc".
        /// </summary>
        private static Dictionary<string, string> MaskSecrets(Dictionary<string, string> reqDictionary)
        {
            if (reqDictionary == null)
            {
                return reqDictionary;
            }
            // Writing into a separate copy leaves the caller's dictionary intact and avoids
            // changing the collection while its keys are enumerated.
            Dictionary<string, string> masked = new Dictionary<string, string>(reqDictionary);
            foreach (string key in reqDictionary.Keys.Where(k => k != null && k.IndexOf("Secret", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                masked[key] = "***";
            }
            return masked;
        }
    }
}
