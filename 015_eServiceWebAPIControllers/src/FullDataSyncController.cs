/*
 * Exposes one authorized POST endpoint, api/FullDataSync/DataSync, which passes a string
 * dictionary straight to the troubleshooting manager and returns its Boolean result. Around that
 * call it writes start and end log entries when tenant and user tracing allow. On any exception it
 * writes an exception entry if the tenant's exception switch is on, then rethrows.
 */
using eService.Logging;
using eService.Master;
using eService.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/FullDataSync")]
    public class FullDataSyncController : Controller
    {
        #region Private Members

        private TroubleShootingManager _troubleShootingManager;
        private readonly IDistributedCache _distributedCache;

        /// <summary>
        /// Holds the serialized request once start logging has run, so the catch block can reuse it
        /// instead of serializing again; string.Empty means it has not been captured yet.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";

        #endregion

        #region Constructor

        public FullDataSyncController(TroubleShootingManager troubleShootingManager,
                                  IDistributedCache distributedCache)
        {
            _troubleShootingManager = troubleShootingManager;
            _distributedCache = distributedCache;
            NLogger nLogger = new NLogger(_distributedCache);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Data Sync
        /// </summary>

        [Authorize]
        [HttpPost]
        [Route("DataSync")]
        public Boolean DataSync([FromBody] Dictionary<string, string> req)
        {
            Boolean dataSync;
            try
            {
                // Start and end logging need both the tenant's api logging switch and the per-user
                // trace check. The request must carry TenantCode and CurrentUser, or the
                // dictionary indexer throws KeyNotFoundException before the manager is reached.
                Boolean isEnableNLog = NLogger.CheckEnableNLog(req["TenantCode"], "api")
                                          && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);

                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(),new object[] { req });
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                dataSync = _troubleShootingManager.DataSync(req);
                
                if (isEnableNLog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging depends only on the tenant's exception switch, not on user
                // tracing. Failures can therefore be recorded even when the start and end entries
                // were skipped.
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(),new object[] { req  });
                    }
                    string inputPayload = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                             LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputPayload);
                }
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // still sees the failure after it has been logged.
                throw;
            }
            return dataSync;
        }
        #endregion 
    }
}
