/*
 * Forwards an authorized POST request, a string dictionary, to the troubleshooting manager's IIS
 * app pool recycle call along with the injected default settings, and returns its boolean result
 * as JSON. Around that call it writes start and end trace entries when API logging is on for the
 * tenant and tracing is on for the user. On any exception it writes an exception entry if
 * exception logging is on for the tenant, then rethrows.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/AppPoolRecycle")]
    public class AppPoolRecycleController : Controller
    {
       

        private TroubleShootingManager _troubleShootingManager;
        private readonly IDistributedCache _distributedCache;
        private IOptions<DefaultSetting> _defaultSetting;

        /// <summary>
        /// Holds the serialized request for this call; it starts empty so the catch block can tell
        /// whether the trace path already built it.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";

        public AppPoolRecycleController(IOptions<DefaultSetting> defaultSetting, TroubleShootingManager troubleShootingManager, IDistributedCache distributedCache)
        {
            var config = new DefaultConfig(defaultSetting);
            _defaultSetting = defaultSetting;
            _troubleShootingManager = troubleShootingManager;
            _distributedCache = distributedCache;
            NLogger logger = new NLogger(_distributedCache);
        }

      
        [Authorize]
        [HttpPost]
        [Route("ApplicationPoolRecycle")]
        public bool AppPoolRecycle([FromBody] Dictionary<string, string> req)
        {
            bool result;
            try 
            {
                // The request must contain both TenantCode and CurrentUser, or the indexer throws
                // KeyNotFoundException. Because && short-circuits, the per-user trace check runs
                // only when API logging is on for the tenant.
                bool isTraceEnabled = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req });
                    // The logged method name is built by reflection, giving
                    // AppPoolRecycleController.AppPoolRecycle here.
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The manager is called whether or not tracing is on; tracing only adds log
                // entries around it.
                result = _troubleShootingManager.IISAppPoolRecycle(req, _defaultSetting);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }          
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                // The bare throw keeps the original stack trace, so the caller sees the manager's
                // failure after it has been logged.
                throw;
            }
            return result;
        }

    }

  

}
