/*
 * Exposes an authorized GET endpoint that returns the menu list for a tenant and user by handing
 * the request to the injected MenuManager. Around that call it writes start and end log entries
 * through NLogger when logging is turned on. On any exception it logs the method name, its
 * parameters and the exception details if exception logging is enabled for the tenant, then
 * rethrows so the caller still sees the failure.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using eService.Data.Common;
using eService.Core;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using System;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.AspNetCore.Authorization;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/Menu")]
    public class MenuController : Controller
    {
        private MenuManager _menuManager;

        #region  local variables
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized route parameters once they are built so the exception path can
        /// reuse them; empty means they were not built yet.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";
        #endregion

        #region Constructor
        public MenuController(IOptions<DefaultSetting> defaultSetting, MenuManager menuManager, IDistributedCache distributedCache)
        {
            DefaultConfig defaultConfig = new DefaultConfig(defaultSetting);
            _menuManager = menuManager;
            _distributedCache = distributedCache;

            NLogger deviceLog = new NLogger(_distributedCache);
        }
        #endregion

        [Authorize]
        [HttpGet]
        [Route("getMenus/{tenantCode}/{currentUser}")]
        public List<Menu> GetMenus([FromRoute] string tenantCode, [FromRoute] string currentUser)
        {
            List<Menu> result;
            try
            {
                // Both checks must pass: the tenant has "api" logging enabled and the current user
                // is traced. The flag is computed once so the start and end entries stay paired.
                var isLoggingEnable = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);

                if (isLoggingEnable)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                
                // An exception from the manager skips the end entry and goes straight to the catch
                // block.
                result = _menuManager.GetMenus(tenantCode, currentUser);

                if (isLoggingEnable)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Parameters are serialized here only when the start entry was skipped, so
                    // they are never built twice.
                    if(methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    string serializedObject = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                // A bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
            return result;
        }
    }
}
