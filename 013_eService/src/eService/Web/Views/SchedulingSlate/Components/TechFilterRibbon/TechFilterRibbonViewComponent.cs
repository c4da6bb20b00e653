/*
 * Renders the technician filter ribbon on the scheduling slate from the filter state saved in the
 * user's session. Invoke reads the "User" session JSON and turns on method tracing only when both
 * the tenant-wide and the per-user trace checks pass. It then reads the session entry keyed by
 * user name and company. A found entry is deserialized into the model. In every case an empty sort
 * is replaced with the DefaultSortByTechPanel setting. Exceptions are logged when exception
 * logging is enabled for the tenant, then rethrown.
 */
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Scheduling;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using static eService.Logging.LoggingConstants;

namespace eService.Web.Views.SchedulingSlate.Components.TechFilterRibbon
{
    public class TechFilterRibbonViewComponent : ViewComponent
    {
        private List<ApplicationConfiguration> appConfig;
        /// <summary>
        /// The field is static, so each construction overwrites the one accessor value shared by
        /// every instance of this component.
        /// </summary>
        private static IHttpContextAccessor _httpContextAccessor;
        private readonly UserCacheManager _userCacheManager;
        #region Nlog
        /// <summary>
        /// Logging state is filled in during Invoke; when no user is in session, strTenantCode and
        /// currentUser keep their initial values for the exception path.
        /// </summary>
        private bool addNLog;
        private string methodInput = string.Empty;
        private string source = "Web";
        private string currentUser = string.Empty;
        private string strTenantCode = string.Empty;
        #endregion

        public TechFilterRibbonViewComponent(IHttpContextAccessor httpContextAccessor, UserCacheManager userCacheManager)
        {
            _httpContextAccessor = httpContextAccessor;
            _userCacheManager = userCacheManager;
            appConfig = _userCacheManager.GetAppSettingsFromCache();
        }

        public IViewComponentResult Invoke()
        {
            TechFilterAllData TechAdvSearch = new TechFilterAllData();
            ColumnTechFilter model = new ColumnTechFilter();
            try
            {
                // Without a "User" session entry the whole block is skipped, and the final return
                // renders an empty ColumnTechFilter with no saved data and no
                // ViewBag.TechAdvModel.
                string usrDet = _httpContextAccessor.HttpContext.Session.GetString("User");
                // Controlling null Users
                if (usrDet != null)
                {
                    var userinfo = JsonConvert.DeserializeObject<eService.Model.Master.User>(usrDet);
                    strTenantCode = userinfo.TenantCode;
                    currentUser = userinfo.UserName;

                    #region Logging
                    // Both checks must pass: logging enabled for the tenant, and tracing enabled
                    // for this user under the ESCHTR call source.
                    addNLog = NLogger.CheckEnableNLog(strTenantCode, "api") && NLogger.CheckUserTraceNLog(strTenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                    if (addNLog)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod());
                        NLogger.AddLogDetails(strTenantCode, currentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                    }
                    #endregion
                    string strCompany = HttpContext.Session.GetString("UserCompany");

                    // The key is concatenated without separators; user "u1" and company "C01" give
                    // "TechFilterSortu1C01". TechnicianFilterViewComponent builds the same key, so
                    // both components read one saved filter.
                    string techfilter = "TechFilterSort" + userinfo.UserName + strCompany;
                    if (HttpContext.Session.GetString(techfilter) != null)
                    {
                        TechAdvSearch = JsonConvert.DeserializeObject<TechFilterAllData>(HttpContext.Session.GetString(techfilter));
                        model.techFilterSavedData = TechAdvSearch;
                        // Saved data with an empty sort falls back to the configured default, so
                        // the ribbon still shows a sort choice.
                        if (string.IsNullOrEmpty(model.techFilterSavedData.TechSortData))
                        {
                            model.techFilterSavedData.TechSortData = _userCacheManager.GetAppSettingByKey("DefaultSortByTechPanel");
                        }
                    }
                    else
                    {
                        // With no saved entry, the freshly created empty TechFilterAllData is
                        // used, carrying only the default sort.
                        model.techFilterSavedData = TechAdvSearch;
                        model.techFilterSavedData.TechSortData = _userCacheManager.GetAppSettingByKey("DefaultSortByTechPanel");
                    }

                    // The view gets the raw saved JSON, not the defaulted model, or an empty
                    // string when nothing is saved.
                    ViewBag.TechAdvModel = HttpContext.Session.GetString(techfilter) ?? string.Empty;
                    #region Logging
                    if (addNLog)
                    {
                        NLogger.AddLogDetails(strTenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                    }
                    #endregion
                    return View(model);
                }
            }
            catch (Exception ex)
            {
                #region Logging
                // Exception logging is checked separately from addNLog, so failures are recorded
                // even when method tracing is off.
                if (NLogger.CheckExceptionNLog(strTenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod());
                    }
                    var exceptionDetail = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(strTenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                #endregion
                // A bare throw rethrows the original exception with its stack trace after logging.
                throw;
            }
            return View(model);
        }
    }
}
