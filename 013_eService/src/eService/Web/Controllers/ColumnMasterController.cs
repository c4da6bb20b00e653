using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.Web.Controllers
{
    /// <summary>
    /// The grid columns of the session's user as he has arranged them (api/ColumnMaster), for the
    /// panels and dialogs that show them; the view components construct it themselves.
    /// </summary>
    public class ColumnMasterController : Controller
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IDistributedCache _distributedCache;
        private string methodInput = string.Empty;
        private string source = "Web";

        public ColumnMasterController(IHttpContextAccessor httpContextAccessor, IDistributedCache distributedCache)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// Every grid column of the user (all modules and panels; the caller picks its own). An
        /// empty tenantCode or userName takes the session user's; panelType names the panel that
        /// asks, and callFrom, "" at every call, is not read.
        /// </summary>
        [NonAction]
        public List<ColumnUserCustomize> GetUserColumnCustomize(string tenantCode, string userName, string panelType, string callFrom)
        {
            User user = _httpContextAccessor.HttpContext.Session.GetUser();
            tenantCode = string.IsNullOrEmpty(tenantCode) ? user.TenantCode : tenantCode;
            userName = string.IsNullOrEmpty(userName) ? user.UserName : userName;
            try
            {
                bool logEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, userName, LoggingConstants.CALL_FROM_ESCHTR);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, userName, panelType, callFrom);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", tenantCode }, { "UserName", userName } };
                List<ColumnUserCustomize> columns = new RestClient(_httpContextAccessor).Post<List<ColumnUserCustomize>>(request, "api/ColumnMaster/GetUserColumnCustomize");

                if (logEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return columns;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, userName, panelType, callFrom);
                    }
                    string exceptionDetail = NLogger.GetSerializedData(ex, userName);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }
    }
}
