/*
 * Serves two POST endpoints under api/Dashboard. Each takes an M.User from the request body and
 * returns either work order schedules or work order status counts from DashboardManager. Unlike
 * the dictionary-based controllers, the tenant and user for logging come from the User's
 * TenantCode and UserName properties. The user trace check also passes
 * LoggingConstants.CALL_FROM_BOTH instead of CALL_FROM_COMMON. Each action writes start and end
 * entries when tracing is on, and it logs and rethrows any exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using eService.Dashboard;
using eService.Data.Common;
using eService.Logging;
using M = eService.Model.Master;
using D = eService.Model.Dashboard;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Model.Common;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// The prefix comes from this route, not the class name, so the full paths are
    /// api/Dashboard/getWorkorderWithTechnicians and api/Dashboard/getWorkorderStatusCount.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Dashboard")]
    public class WorkorderController : Controller
    {
        /// <summary>
        /// Single manager behind both actions; each action passes it the bound User object as is.
        /// </summary>
        private DashboardManager _dashboardManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Shared by both actions on the instance; the catch blocks test for empty so the User is
        /// serialized at most once per failing call.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public WorkorderController(IOptions<DefaultSetting> defaultSetting, DashboardManager dashboardManager, IDistributedCache distributedCache)
        {
            new DefaultConfig(defaultSetting);
            _dashboardManager = dashboardManager;
            _distributedCache = distributedCache;
            // The NLogger instance is not kept; only its constructor call with the cache matters
            // here, and the actions use static members.
            new NLogger(_distributedCache);
        }

        [HttpPost]
        [Route("getWorkorderWithTechnicians")]
        public List<D.WorkorderSchedule> GetWorkorderWithTechnicians([FromBody]M.User user)
        {
            try
            {
                // user must not be null, because both the try and catch blocks read its TenantCode
                // and UserName. The && means the user trace check runs only when API logging is on
                // for that tenant.
                var status = NLogger.CheckEnableNLog(user.TenantCode, "api") && NLogger.CheckUserTraceNLog(user.TenantCode, user.UserName, LoggingConstants.CALL_FROM_BOTH);
                if (status)
                {
                    // The whole User object is serialized as the method input.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), user);
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The manager method is GetWorkorderSchedule, while the log records
                // WorkorderController.GetWorkorderWithTechnicians.
                var method = _dashboardManager.GetWorkorderSchedule(user);
                if (status)
                {
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                // Exception logging depends only on the tenant's setting, not on the user trace
                // used for status.
                if (NLogger.CheckExceptionNLog(user.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), user);
                    }
                    // UserName, not a CurrentUser entry, identifies the user in the serialized
                    // exception data.
                    string serilizedData = NLogger.GetSerializedData(ex, user.UserName, "", "", "");
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                throw;
            }
        }

        [HttpPost]
        [Route("getWorkorderStatusCount")]
        public List<D.WorkorderStatus> GetWorkorderStatusCount([FromBody]M.User user)
        {
            try
            {
                // Same tracing decision as GetWorkorderWithTechnicians, also passing
                // CALL_FROM_BOTH.
                var status = NLogger.CheckEnableNLog(user.TenantCode, "api") && NLogger.CheckUserTraceNLog(user.TenantCode, user.UserName, LoggingConstants.CALL_FROM_BOTH);
                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), user);
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Returns the manager's status count list unchanged; if it throws, no end entry is
                // written.
                var method = _dashboardManager.GetWorkorderStatusCount(user);
                if (status)
                {
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(user.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), user);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, user.UserName, "", "", "");
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // Rethrows with the original stack trace once the exception entry has been
                // attempted.
                throw;
            }
        }            
    }
}
