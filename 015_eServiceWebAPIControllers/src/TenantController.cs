/*
 * Answers GET api/Tenant/ValidateTenant/{tenantCode} by passing the route value to
 * TenantManager.ValidateTenant and returning its string dictionary as JSON. Unlike the other
 * controllers, it writes no start or end trace; it logs only an exception entry before rethrowing.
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
    [Route("api/Tenant")]
    public class TenantController : Controller
    {
        private TenantManager _tenantManager = null;
        private readonly IDistributedCache _distributedCache = null;
        private string methodInput = string.Empty;
        private string source = "API";

        public TenantController(IOptions<DefaultSetting> defaultSetting, TenantManager tenantManager, IDistributedCache distributedCache)
        {
            // The DefaultConfig is built from the injected settings and not stored.
            DefaultConfig defaultConfig = new DefaultConfig(defaultSetting);
            _tenantManager = tenantManager;
            _distributedCache = distributedCache;

            NLogger nLogger = new NLogger(_distributedCache);
        }

        [HttpGet]
        [Route("ValidateTenant/{tenantCode}")]
        public Dictionary<string, string> ValidateTenant([FromRoute] string tenantCode)
        {
            // The empty dictionary is always replaced on success, because a failure rethrows
            // instead of returning it.
            Dictionary<string, string> tenantAdditionalInfo = new Dictionary<string, string>();
            try
            {
                tenantAdditionalInfo = _tenantManager.ValidateTenant(tenantCode);
            }
            catch (Exception ex)
            {
                // Only the tenant code is known here, so the exception check and the entry are
                // keyed on it alone.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode);
                    }
                    // No user is available on this route, so the user argument is an empty string
                    // both here and in the log entry.
                    string errorDetails = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return tenantAdditionalInfo;
        }
    }
}
