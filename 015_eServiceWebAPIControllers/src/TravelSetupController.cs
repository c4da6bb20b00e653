/*
 * Provides two untraced-by-default POST endpoints under api/TravelSetup: one saves a TravelSetup
 * posted in the body for the tenant named in the route, and one reads the setup for a tenant,
 * company and user taken from a string dictionary. Both wrap the TravelSetupManager call in the
 * same sequence of start log, manager call, end log, and exception log followed by rethrow. The
 * trace checks here pass LoggingConstants.CALL_FROM_BOTH.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using eService.Data;
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/TravelSetup")]
    public class TravelSetupController : Controller
    {
        /// <summary>
        /// Injected manager that performs both the save and the read.
        /// </summary>
        private TravelSetupManager _objTravelSetup = null;
        private readonly IDistributedCache _distributedCache = null;
        private string methodInput = string.Empty;
        private string source = "API";

        /// <summary>
        /// The DefaultConfig and NLogger instances are created and discarded; the actions use only
        /// static NLogger members.
        /// </summary>
        public TravelSetupController(IOptions<DefaultSetting> defaultSetting, TravelSetupManager objTravelSetup, IDistributedCache distributedCache)
        {
            DefaultConfig defaultConfig = new DefaultConfig(defaultSetting);
            _objTravelSetup = objTravelSetup;
            _distributedCache = distributedCache;

            NLogger nLogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Takes the tenant from the URL and the setup from the body, so a call looks like POST
        /// api/TravelSetup/SaveTravelSetup/ABC with the setup as JSON.
        /// </summary>
        [HttpPost]
        [Route("SaveTravelSetup/{tenantCode}")]
        public int SaveTravelSetup([FromBody] TravelSetup travelSetup, [FromRoute] string tenantCode)
        {
            int result;
            try
            {
                // The user for tracing comes from travelSetup.User, so the body must bind to an
                // object; the same property is read again in the catch block.
                bool nLoggerFlag = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, travelSetup.User, LoggingConstants.CALL_FROM_BOTH);

                if (nLoggerFlag)
                {
                    // Both arguments are serialized into the method input, so the log records the
                    // posted setup together with the route tenant.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), travelSetup, tenantCode);
                    NLogger.AddLogDetails(tenantCode, travelSetup.User, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The manager's return value, if it has one, is not used here.
                _objTravelSetup.SaveTravelSetup(travelSetup, tenantCode);
                // A successful save always returns 1, and a failed one rethrows, so 1 is the only
                // value a client ever receives.
                result = 1;

                if (nLoggerFlag)
                    NLogger.AddLogDetails(tenantCode, travelSetup.User, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // The exception check uses the route tenant, which is available even when the body
                // is empty.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), travelSetup, tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, travelSetup.User, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, travelSetup.User, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads a setup using three dictionary keys: "TenantCode", "Company" and "CurrentUser".
        /// Logging needs only the first and last, but the manager call needs all three.
        /// </summary>
        [HttpPost]
        [Route("GetTravelSetup")]
        public TravelSetup GetTravelSetup([FromBody] Dictionary<string, string> reqDictionary)
        {
            TravelSetup travelSetup;
            try
            {
                // A missing "TenantCode" or "CurrentUser" throws KeyNotFoundException here, and
                // the catch block indexes the same keys.
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The three values are passed as separate arguments in tenant, company, user order
                // rather than as the dictionary.
                travelSetup = _objTravelSetup.GetTravelSetup(reqDictionary["TenantCode"], reqDictionary["Company"], reqDictionary["CurrentUser"]);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            // Returns the manager's TravelSetup unchanged, serialized as JSON.
            return travelSetup;
        }
    }
}
