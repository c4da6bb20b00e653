/*
 * Exposes one authorized POST endpoint that passes the request body, a string dictionary, to
 * CSSIxberiaDistributorManager and returns its distributor list unchanged. The constructor runs
 * the DefaultConfig and NLogger constructors without keeping either object, and all later logging
 * goes through static NLogger calls keyed on the TenantCode and CurrentUser entries. The action
 * writes start and end entries when tenant and user tracing are on. It logs any exception, then
 * rethrows it.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using eService.Master;
using eService.Data.Common;
using eService.Logging;
using M = eService.Model.Master;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Model.Common;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/CSSIxberiaDistributor")]
    public class CSSIxberiaDistributorController : Controller
    {
        /// <summary>
        /// Manager that does the lookup; it is injected by the container and set once in the
        /// constructor.
        /// </summary>
        private CSSIxberiaDistributorManager _komatusDistributor;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized request for the log. The start entry and the exception entry share
        /// it, so the catch block serializes only when the try block did not.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public CSSIxberiaDistributorController(IOptions<DefaultSetting> defaultSetting, CSSIxberiaDistributorManager komatusDistributor,
            IDistributedCache distributedCache)
        {
            new DefaultConfig(defaultSetting);            
            _komatusDistributor = komatusDistributor;
            _distributedCache = distributedCache;
            new NLogger(_distributedCache);
        }

        [Authorize]
        [HttpPost]
        [Route("GetIxberiaDistributor")]
        public List<M.CSSIxberiaDistributor> GetIxberiaDistributor([FromBody]Dictionary<string, string> jObject)
        {
            try
            {
                // Computed once, so on success the start and end entries are either both written
                // or both skipped. With &&, the user trace check runs only when API logging is
                // enabled for the tenant. A request without TenantCode or CurrentUser throws
                // KeyNotFoundException here.
                var status = NLogger.CheckEnableNLog(jObject["TenantCode"], "api") && NLogger.CheckUserTraceNLog(jObject["TenantCode"], jObject["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);                
                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), jObject);
                    NLogger.AddLogDetails(jObject["TenantCode"], jObject["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                var method = _komatusDistributor.GetIxberiaDistributor(jObject);
                if (status)
                {
                    NLogger.AddLogDetails(jObject["TenantCode"], jObject["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                if(NLogger.CheckExceptionNLog(jObject["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), jObject);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, jObject["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(jObject["TenantCode"], jObject["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // A bare throw keeps the original stack trace, so the caller sees the same failure
                // after the exception entry is written.
                throw;
            }
        }
    }
}
