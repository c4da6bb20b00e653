/*
 * Serves a tenant's enum data through a single GET endpoint, passing the tenant code and current
 * user from the route to EnumDataManager. The call is wrapped in the same start, end and exception
 * logging as the other API controllers, and any exception is rethrown after logging.
 */
using eService.Core;
using eService.Common;
using eService.Logging;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/EnumData")]
    public class EnumDataController : Controller
    {
        private EnumDataManager _enumManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized route arguments, shared between the trace step and the catch block.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public EnumDataController(EnumDataManager enumManager, IDistributedCache distributedCache)
        {
            _enumManager = enumManager;
            _distributedCache = distributedCache;
            NLogger nlogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Both values come from the URL path. For example, GET
        /// api/EnumData/GetEnumDetails/T1/user1 gives tenantCode "T1" and currentUser "user1".
        /// </summary>
        [Authorize]
        [HttpGet]
        [Route("GetEnumDetails/{tenantCode}/{currentUser}")]
        public ActionResult GetEnumList([FromRoute] string tenantCode, [FromRoute] string currentUser)
        {
            try
            {
                // The user trace check here is made with CALL_FROM_COMMON rather than the constant
                // the image controller passes.
                bool trace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // The manager runs while Ok's argument is evaluated, so its exceptions reach the
                // catch block. Ok wraps the result in a 200 response, which is returned after the
                // end entry is written.
                var model = Ok(_enumManager.GetEnumData(tenantCode, currentUser));
                if(trace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                         source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }
    }
}
