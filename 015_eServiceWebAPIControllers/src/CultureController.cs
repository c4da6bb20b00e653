/*
 * Serves one authorized POST endpoint that returns the M.Culture records
 * CultureManager.GetAllCulture produces for the dictionary in the request body. TenantCode and
 * CurrentUser in that body key every log entry. Start and end entries are written only when tenant
 * API logging and that user's trace are both on. Exceptions are logged under the tenant's
 * exception setting and then rethrown.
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
    [Route("api/Culture")]
    public class CultureController : Controller
    {
        /// <summary>
        /// Only handed to the NLogger constructor; the action never reads it.
        /// </summary>
        private readonly IDistributedCache _distributedCache;

        private CultureManager _cultureManager;
        /// <summary>
        /// Per-instance holder for the serialized request; the catch block fills it only if the
        /// start entry did not.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public CultureController(IOptions<DefaultSetting> defaultSetting, CultureManager cultureManager,
            IDistributedCache distributedCache)
        {
            new DefaultConfig(defaultSetting);
            _cultureManager = cultureManager;
            _distributedCache = distributedCache;
            new NLogger(_distributedCache);
        }

        [Authorize]       
        [HttpPost]
        [Route("GetAllCulture")]
        public List<M.Culture> GetAllCulture([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Computed once before the manager call, so on success the start and end entries
                // are either both written or both skipped.
                var status = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The whole request dictionary goes to the manager; the controller neither reads
                // nor adds keys beyond the two used for logging.
                var method = _cultureManager.GetAllCulture(reqDictionary);
                if (status)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                // This check is independent of status, so a failure is logged even when the start
                // entry was skipped.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // A bare throw preserves the original stack trace for the caller.
                throw;
            }
        }       
    }
}
