/*
 * Serves a GET endpoint that reads tenant, paging, filter and user values from the URL path. It
 * returns the paged company configuration list from CompanyConfigManager.GetAllCompConfig. Logging
 * follows the same start, end and exception pattern as the body-based controllers, but it is keyed
 * on the route values tenantCode and currentUser.
 */
using Microsoft.AspNetCore.Mvc;
using eService.Master;
using eService.Data.Common;
using M = eService.Model.Master;
using System;
using eService.Logging;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Model.Common;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/CompanyConfig")]
    public class CompanyConfigController : Controller
    {
        private CompanyConfigManager _comConfigManager;
        private readonly IDistributedCache _distributedCache;
        string methodInput = string.Empty;
        string source = "API";

        public CompanyConfigController(IOptions<DefaultSetting> defaultSetting, CompanyConfigManager comConfigManager,
            IDistributedCache distributedCache)
        {
            new DefaultConfig(defaultSetting);
            _comConfigManager = comConfigManager;
            _distributedCache = distributedCache;
            // The local instance goes out of scope at once; the action reaches logging only
            // through static NLogger members.
            NLogger nLog = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Two templates map here. The second has no filter segment, so filter binds to null when
        /// that template matches and the manager receives a null filter.
        /// </summary>
        [HttpGet]
        [Route("GetCompanyConfig/{tenantCode}/{pageNumber?}/{pageSize?}/{filter?}/{currentUser}")]
        [Route("GetCompanyConfig/{tenantCode}/{pageNumber}/{pageSize}/{currentUser}")]
        public System.Collections.Generic.List<M.CompanyConfig> GetCompanyConfig([FromRoute]string tenantCode, [FromRoute]int pageNumber, [FromRoute]int pageSize, [FromRoute]string filter, [FromRoute]string currentUser)
        {
            try
            {
                var status = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);                
                if (status)
                {
                    // The five values go to GetMethodParameters individually, in the order of the
                    // method signature, rather than as one dictionary.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The manager method is GetAllCompConfig, but the log records the action name,
                // CompanyConfigController.GetCompanyConfig.
                var method = _comConfigManager.GetAllCompConfig(tenantCode, pageNumber, pageSize, filter, currentUser);
                if (status)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex) 
            {
                // Exception logging uses only the tenant-level setting, so it can be on while the
                // user's start and end tracing is off.
                if(NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, currentUser);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // Rethrows after logging so the original stack trace reaches the caller.
                throw;
            }
        }
    }
}
