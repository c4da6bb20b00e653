/*
 * Builds the technician filter panel for the scheduling slate. It gathers the user's column
 * layout, saved filter state, skills, shifts, technicians and foremen for one company and a set of
 * service centres. Saved filter state comes from the first source that has it: the
 * per-user/company session key, then the "SavedTechFilterSort" session entry, then the
 * GetDefAdvSetUp API, whose result is cached back into that session entry. The selected service
 * centres become a quoted, comma-separated list. That list drives the skill API call and the cache
 * lookups for technicians, shifts and foremen. Tracing and exception logging follow the same
 * pattern as the ribbon component, and exceptions are rethrown.
 */
using eService.Model.Master;
using eService.Model.Scheduling;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Html;
using Newtonsoft.Json;
using eService.Model.Common;
using eService.Web.Common;
using eService.Web.Controllers;
using eService.Common;
using eService.Logging;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;

namespace eService.Web.Views.SchedulingSlate.Components.TechnicianFilter
{
    public class TechnicianFilterViewComponent : ViewComponent
    {
        /// <summary>
        /// The accessor field is static, so every construction replaces the single value shared by
        /// all instances.
        /// </summary>
        private static IHttpContextAccessor _httpContextAccessor;
        private readonly UserCacheManager _userCacheManager;
        private readonly IDistributedCache _distributedCache;
        #region Nlog
        private bool addNLog;
        private string methodInput = string.Empty;
        private string source = "Web";
        private string currentUser = string.Empty;
        private string strTenantCode = string.Empty;
        #endregion
        public TechnicianFilterViewComponent(IHttpContextAccessor httpContextAccessor, UserCacheManager userCacheManager, IDistributedCache distributedCache)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            _userCacheManager = userCacheManager;
        }

        /// <summary>
        /// An empty company falls back to the session "UserCompany". An empty serviceCenter
        /// together with an empty company makes the service centre list come from the session or
        /// the cache.
        /// </summary>
        public IViewComponentResult Invoke(string company, string serviceCenter, string callFrom)
        {
            try
            {
                ColumnTechFilter model = new ColumnTechFilter();
                List<EmployeeSkills> lstEmpSkill = new List<EmployeeSkills>();

                string usrDet = _httpContextAccessor.HttpContext.Session.GetString("User");

                // With no "User" session entry nothing is loaded, and the empty ColumnTechFilter
                // is rendered.
                if (usrDet != null)
                {
                    var userinfo = JsonConvert.DeserializeObject<eService.Model.Master.User>(usrDet);
                    strTenantCode = userinfo.TenantCode;
                    currentUser = userinfo.UserName;

                    #region Logging
                    addNLog = NLogger.CheckEnableNLog(strTenantCode, "api") && NLogger.CheckUserTraceNLog(strTenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                    if (addNLog)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), company, serviceCenter);
                        NLogger.AddLogDetails(strTenantCode, currentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                    }
                    #endregion

                    #region 
                    RestClient _client = new RestClient(_httpContextAccessor);
                    string strCompany = string.IsNullOrEmpty(company) ? Convert.ToString(HttpContext.Session.GetString("UserCompany")) : company;
                    Dictionary<string, string> _techAdvSearchInput = new Dictionary<string, string>();

                    // Hide Column From User Level Column Management
                    List<ColumnUserCustomize> modelColumnUserCustomize = new List<ColumnUserCustomize>();

                    // The controller is built directly with the same accessor and cache. The
                    // TechFilter column layout it returns is narrowed to the Technician module and
                    // SubType "techfilter", compared trimmed and lower-cased. A null or empty
                    // result leaves lstColTechFilter at its default.
                    ColumnMasterController columnMasterController = new ColumnMasterController(_httpContextAccessor, _distributedCache);
                    modelColumnUserCustomize = columnMasterController.GetUserColumnCustomize("", "", AppEnums.PanelType.TechFilter.ToString(), "");
                    if (modelColumnUserCustomize != null && modelColumnUserCustomize.Count() > 0)
                    {
                        model.lstColTechFilter = modelColumnUserCustomize.AsEnumerable().Where(d => d.Module == Convert.ToInt32(AppEnums.Module.Technician)
                          && d.SubType.Trim().ToLower() == "techfilter").ToList();
                    }

                    TechFilterAllData TechAdvSearch = new TechFilterAllData();
                    // This is the same key the ribbon component reads, so a filter saved there is
                    // picked up here first.
                    string techfilter = "TechFilterSort" + userinfo.UserName + strCompany;
                    if (HttpContext.Session.GetString(techfilter) != null)
                    {
                        TechAdvSearch = JsonConvert.DeserializeObject<TechFilterAllData>(HttpContext.Session.GetString(techfilter));
                    }
                    else if (HttpContext.Session.GetString("SavedTechFilterSort") != null && HttpContext.Session.GetString("SavedTechFilterSort") != string.Empty)
                    {
                        TechAdvSearch = JsonConvert.DeserializeObject<TechFilterAllData>(HttpContext.Session.GetString("SavedTechFilterSort"));
                    }
                    else
                    {                                               
                        var userDetail = HttpContext.Session.GetString("User");
                        eService.Model.Master.User user = JsonConvert.DeserializeObject<eService.Model.Master.User>(userDetail);

                        TechFilterAllData techAdvModel = new TechFilterAllData();

                        Dictionary<string, string> threatAdvSearch = new Dictionary<string, string>();
                        threatAdvSearch.Add("Company", strCompany);
                        threatAdvSearch.Add("TenantCode", HttpContext.Session.GetString("TenantCode"));
                        threatAdvSearch.Add("UserName", Convert.ToString(user.UserName));
                        threatAdvSearch.Add("Type", "TechFilter");
                        string threatAdvSearchInput = JsonConvert.SerializeObject(threatAdvSearch);
                        _client = new RestClient(_httpContextAccessor);
                        // This asks the API for the default filter setup of this company, tenant
                        // and user, with Type "TechFilter".
                        string threatAdvSearchData = _client.MakeRequestPost(threatAdvSearchInput,
                             "api/Scheduling/GetDefAdvSetUp", "", "", "");
                        // The body is parsed once generically and turned back into text before
                        // typed deserialization. This accepts a body that is either the object
                        // itself or a JSON string wrapping it.
                        TechFilterAllData TechData = JsonConvert.DeserializeObject<TechFilterAllData>(Convert.ToString(JsonConvert.DeserializeObject(threatAdvSearchData)));
                        if (TechData != null)
                        {
                            // The fetched default is flagged as a default setup and stored in
                            // session, then read back from session so it matches what later
                            // requests will deserialize. If the API returns null, TechAdvSearch
                            // stays an empty TechFilterAllData.
                            TechData.IsDefaultSetup = true;
                            HttpContext.Session.SetString("SavedTechFilterSort", JsonConvert.SerializeObject(TechData));
                            TechAdvSearch = JsonConvert.DeserializeObject<TechFilterAllData>(HttpContext.Session.GetString("SavedTechFilterSort"));
                        }
                    }
                    // The radius is replaced with CircleRadiusMapView when it is null or empty. It
                    // is also replaced when the location check is empty or "false" and the radius
                    // differs from the setting. So with LocCheckValue "true" and radius "25", the
                    // 25 is kept; with "false" and "25", the setting is used.
                    if (TechAdvSearch.LocWithinMiles == null || TechAdvSearch.LocWithinMiles == "" || ((string.IsNullOrEmpty(TechAdvSearch.LocCheckValue) || TechAdvSearch.LocCheckValue == "false")) && TechAdvSearch.LocWithinMiles != null && TechAdvSearch.LocWithinMiles != _userCacheManager.GetAppSettingByKey("CircleRadiusMapView"))
                    {
                        TechAdvSearch.LocWithinMiles = _userCacheManager.GetAppSettingByKey("CircleRadiusMapView");
                    }

                    _techAdvSearchInput = new Dictionary<string, string>();
                    _techAdvSearchInput.Add("TenantCode", userinfo.TenantCode);
                    _techAdvSearchInput.Add("Company", strCompany);

                    string strSCIN = string.Empty;
                    // The service centre list is only derived from the session when neither
                    // argument is given. If company is set but serviceCenter is empty, the else
                    // branch runs and a null serviceCenter is treated as an empty one.
                    if (string.IsNullOrEmpty(serviceCenter) && string.IsNullOrEmpty(company))
                    {
                        // A list saved in session under "SelectedSCTechnician" is used as-is.
                        // Otherwise the service centres come from "DefaultUserSC", or from the
                        // cache when that entry is absent.
                        if (HttpContext.Session.GetString("SelectedSCTechnician") == null)
                        {
                            List<ServiceCenter> userServiceCenters = null;
                            if (HttpContext.Session.GetString("DefaultUserSC") != null)
                            {
                                userServiceCenters = JsonConvert.DeserializeObject<List<ServiceCenter>>(HttpContext.Session.GetString("DefaultUserSC"));
                            }
                            if (userServiceCenters == null)
                            {
                                userServiceCenters = _userCacheManager.GetUserCompanyServiceCenter(strCompany, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                            // Set previously selected SC as default in the dropdown.
                            string SelectDefaultSC = _userCacheManager.GetAppSettingByKey("SelectDefaultSC");
                            // When no service centres are found, strSCIN stays empty and is sent
                            // that way.
                            if (userServiceCenters != null && userServiceCenters.Count() > 0)
                            {
                                // When SelectDefaultSC is "true" and the company is the user's
                                // default company, only the user's DefaultServCenter is selected,
                                // with both sides trimmed.
                                if (SelectDefaultSC.ToLower() == "true" && strCompany == userinfo.DefaultCompany)
                                {
                                    foreach (ServiceCenter chk in userServiceCenters)
                                    {
                                        chk.Selected = chk.ServCntr.Trim() == userinfo.DefaultServCenter.Trim();
                                    }
                                    // Selected names are quoted with embedded quotes doubled.
                                    // Centres "A" and "O'B" give "'A','O''B'". If none are
                                    // selected, the result is "''".
                                    strSCIN = "'" + string.Join("','", userServiceCenters.Where(m => m.Selected).Select(m => m.ServCntr.Replace("'", "''")).ToList()) + "'";
                                }
                                else
                                {
                                    foreach (ServiceCenter chk in userServiceCenters)
                                    {
                                        // SelectDefaultSC "true" for a non-default company selects
                                        // the centre equal to session "DefaultSC"; only the list
                                        // side is trimmed. Any other setting selects every centre.
                                        if (SelectDefaultSC.ToLower() == "true")
                                        {
                                            chk.Selected = chk.ServCntr.Trim() == HttpContext.Session.GetString("DefaultSC");
                                        }
                                        else
                                        {
                                            chk.Selected = true;
                                        }
                                    }
                                    strSCIN = "'" + string.Join("','", userServiceCenters.Where(m => m.Selected).Select(m => m.ServCntr.Replace("'", "''")).ToList()) + "'";
                                }
                            }
                        }
                        else if (HttpContext.Session.GetString("SelectedSCTechnician") != null)
                        {
                            strSCIN = HttpContext.Session.GetString("SelectedSCTechnician");
                        }
                    }
                    else
                    {
                        // Quotes are doubled before commas become separators, so the added quotes
                        // are not doubled. "A,O'B" becomes "'A','O''B'".
                        strSCIN = "'" + (serviceCenter ?? string.Empty).Replace("'", "''").Replace(",", "','") + "'";
                    }

                    _techAdvSearchInput.Add("SCList", strSCIN);
                    _techAdvSearchInput.Add("Prefix", string.Empty);
                    _techAdvSearchInput.Add("CurrentUser", userinfo.UserName);

                    string techAdvSearchInput = JsonConvert.SerializeObject(_techAdvSearchInput);
                    // The same TenantCode, Company and SCList input also feeds the shift and
                    // foreman lookups below.
                    string empSkillData = _client.MakeRequestPost(techAdvSearchInput,
                         "api/Employee/GetEmployeeAllSkills", "", "", "");
                    lstEmpSkill = JsonConvert.DeserializeObject<List<EmployeeSkills>>(empSkillData);

                    // Assign skills
                    if (TechAdvSearch != null)
                    {
                        if (TechAdvSearch.TechSkills != null && TechAdvSearch.TechSkills != "")
                        {
                            // TechSkills is a comma list of quoted names. "'HVAC','Electrical'"
                            // marks skill "hvac " as selected after trimming and case-folding, and
                            // marks every unlisted skill as not selected. An empty TechSkills
                            // leaves the API's Selected flags untouched.
                            string[] str = TechAdvSearch.TechSkills.Split(',');
                            foreach (EmployeeSkills skl in lstEmpSkill)
                            {
                                List<string> skill = str.Where(m => m.ToLower().Trim().Equals("'" + skl.Skill.Trim().ToLower() + "'")).ToList();
                                skl.Selected = skill.Count > 0;
                            }
                        }
                    }
                    model.skills = lstEmpSkill;

                    // Shift timings are loaded only when the AllocationByShift setting is "true";
                    // otherwise model.shifts keeps its default.
                    if (_userCacheManager.GetAppSettingByKey("AllocationByShift").ToLower() == "true")
                    {
                        model.shifts = _userCacheManager.GetServiceCenterShiftTimings(strCompany, _techAdvSearchInput);
                        
                    }

                    // Technicians are looked up by company, the quoted SCList string and the
                    // tenant code, all taken from the dictionary built above.
                    model.technicians = _userCacheManager.GetEmployeeFromCache(strCompany, _techAdvSearchInput["SCList"], _techAdvSearchInput["TenantCode"]);
                    model.foreman = _userCacheManager.GetAdvForemanList(strCompany, _techAdvSearchInput);
                    model.techFilterSavedData = TechAdvSearch;
                    // The default sort goes to the view separately, and it also fills in an empty
                    // saved sort.
                    ViewBag.DefTechSort = _userCacheManager.GetAppSettingByKey("DefaultSortByTechPanel");
                    //Fetching previously saved tech sort value properly
                    if (string.IsNullOrEmpty(model.techFilterSavedData.TechSortData))
                    {
                        model.techFilterSavedData.TechSortData = ViewBag.DefTechSort;
                    }
                    // The view gets the effective company, matching the fallback used for
                    // strCompany.
                    ViewBag.Company = string.IsNullOrEmpty(company) ? HttpContext.Session.GetString("UserCompany") : company;
                    #endregion
                }
                #region Logging
                // addNLog can only be true when a user was found, so an absent user writes no end
                // entry.
                if (addNLog)
                {
                    NLogger.AddLogDetails(strTenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                #endregion
                return View(model);
            }
            catch (Exception ex)
            {
                #region Logging
                // Exception logging is checked independently of addNLog. If the failure came
                // before tracing set methodInput, the parameters are captured here.
                if (NLogger.CheckExceptionNLog(strTenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), company, serviceCenter);
                    }
                    var exceptionDetail = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(strTenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                #endregion
                // The exception is rethrown unchanged after logging, so the caller sees the
                // original failure.
                throw;
            }
        }
    }
}
