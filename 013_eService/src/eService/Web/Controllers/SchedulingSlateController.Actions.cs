namespace eService.Web.Controllers
{
    using eService.Model.Common;
    using eService.Model.Master;
    using eService.Model.Request;
    using eService.Web.Common;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Caching.Distributed;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// The slate's actions its page and dialogs call: the technician filter and its sort ribbon,
    /// the technicians it selects, a technician's timesheet and work summary, the customise-grid
    /// dialog and the allocation with its executing service centre information. They call the Web
    /// API as the session's user.
    /// </summary>
    public partial class SchedulingSlateController
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IDistributedCache _distributedCache;
        private readonly UserCacheManager _userCacheManager;

        public SchedulingSlateController(IHttpContextAccessor httpContextAccessor, IDistributedCache distributedCache, UserCacheManager userCacheManager)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            _userCacheManager = userCacheManager;
        }

        /// <summary>
        /// Keeps the technician filter the panel applies (skills, shifts, technicians and foremen
        /// as quoted lists, the sort) for the user and the company of the session, under the key
        /// the panel and the ribbon read, and gives the ribbon that shows it.
        /// </summary>
        [HttpPost]
        public IActionResult ApplyTechFilter(TechFilterAllData techFilter)
        {
            User user = HttpContext.Session.GetUser();
            HttpContext.Session.SetString("TechFilterSort" + user.UserName + HttpContext.Session.GetString("UserCompany"), JsonConvert.SerializeObject(techFilter));
            return ViewComponent("TechFilterRibbon");
        }

        /// <summary>
        /// The technicians of the session's service centres that the applied filter selects, in
        /// its sort (api/Scheduling/getAllTechnicians), for the day fromDate (today without it).
        /// </summary>
        [HttpPost]
        public IActionResult GetTechnicians(DateTime? fromDate)
        {
            User user = HttpContext.Session.GetUser();
            string company = HttpContext.Session.GetString("UserCompany");
            string techFilter = HttpContext.Session.GetString("TechFilterSort" + user.UserName + company);
            TechFilterAllData filter = techFilter == null ? new TechFilterAllData { TechSortData = _userCacheManager.GetAppSettingByKey("DefaultSortByTechPanel") } : JsonConvert.DeserializeObject<TechFilterAllData>(techFilter);
            TechRequest request = new TechRequest
            {
                TenantCode = user.TenantCode,
                CurrentUser = user.UserName,
                Company = company,
                ServCntrlist = SessionServiceCenters(company),
                FromDate = fromDate ?? DateTime.Today,
                Days = 1,
                PageIndex = 1,
                PageSize = 0,
                Technician = filter.Technician,
                Foreman = filter.Foreman,
                Skills = filter.TechSkills,
                Shifts = filter.Shifts,
                TechOrderBy = filter.TechSortData,
                UserTimezone = user.TimeZone
            };
            return Content(new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/Scheduling/getAllTechnicians", "", "", ""), "application/json");
        }

        /// <summary>
        /// The timesheet dialog of a technician (his code, or "name (code)" as the search box
        /// shows it) for the days fromDate to toDate (the short date format of the settings); the
        /// week of today without them.
        /// </summary>
        [HttpPost]
        public IActionResult LoadTimesheet(string technician, string fromDate, string toDate)
        {
            DateTime startDate = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            DateTime endDate = startDate.AddDays(6);
            if (!string.IsNullOrEmpty(fromDate) && !string.IsNullOrEmpty(toDate))
            {
                string shortDateFormat = _userCacheManager.GetAppSettingByKey("ShortDateFormat");
                startDate = DateTime.ParseExact(fromDate.Trim(), shortDateFormat, CultureInfo.InvariantCulture);
                endDate = DateTime.ParseExact(toDate.Trim(), shortDateFormat, CultureInfo.InvariantCulture);
            }
            string technicianCode = (technician ?? string.Empty).Trim();
            if (technicianCode.EndsWith(")") && technicianCode.Contains('('))
            {
                technicianCode = technicianCode.Substring(technicianCode.LastIndexOf('(') + 1).TrimEnd(')').Trim();
            }
            return ViewComponent("Timesheet", new { technician = technicianCode, startDate, endDate });
        }

        /// <summary>
        /// The work summary of the technicians of the request (api/Employee/GetTechnicianWorkSummary),
        /// as the JSON text the timesheet dialog parses.
        /// </summary>
        [HttpGet]
        public IActionResult GetTechnicianWorkSummary(TechRequest techRequest)
        {
            User user = HttpContext.Session.GetUser();
            techRequest.TenantCode = user.TenantCode;
            techRequest.CurrentUser = user.UserName;
            Dictionary<string, string> request = new Dictionary<string, string> { { "TechRequest", JsonConvert.SerializeObject(techRequest) } };
            return Json(new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/Employee/GetTechnicianWorkSummary?loggedInEmp=" + Uri.EscapeDataString(user.EmployeeCode ?? string.Empty), "", "", ""));
        }

        /// <summary>
        /// The customise-grid dialog with the user's arrangement of the slate's columns;
        /// resetToDefault "true" shows the default arrangement instead (kept by SaveCustomizeGrid
        /// with resetToDefault "true").
        /// </summary>
        [HttpPost]
        public IActionResult LoadCustomizeGrid(string resetToDefault)
        {
            List<ColumnUserCustomize> columns = new ColumnMasterController(_httpContextAccessor, _distributedCache).GetUserColumnCustomize("", "", "CustomizeGrid", "")
                .Where(c => c.Module == Convert.ToInt32(eService.Common.AppEnums.Module.EService)).ToList();
            ColumnCustomizeGrid model = new ColumnCustomizeGrid
            {
                IsUserCustomize = resetToDefault != "true" && columns.Any(c => c.ColumnCustomizeId != 0) ? "true" : "false",
                LstEslate = columns.Where(c => c.Type == "eSlate" && c.SubType == "Tab").ToList(),
                LstSegmentTab = columns.Where(c => c.Type == "eSlate" && c.SubType == "Segment").ToList(),
                LstWorkOrderTab = columns.Where(c => c.Type == "WorkOrder").ToList(),
                LstNotificationTab = columns.Where(c => c.Type == "Notification").ToList()
            };
            if (resetToDefault == "true")
            {
                // The API gives the user's order; the defaults go in the order of the columns.
                model.LstSegmentTab = model.LstSegmentTab.OrderBy(c => c.ColumnId).ToList();
                model.LstWorkOrderTab = model.LstWorkOrderTab.OrderBy(c => c.ColumnId).ToList();
            }
            return PartialView("_CustomizeGrid", model);
        }

        /// <summary>
        /// Keeps the arrangement of the dialog's lists (the comma-separated column ids of each, in
        /// the order shown) for the user (api/ColumnMaster/InsertUpdateCustGridConfig), or with
        /// resetToDefault "true" drops it (api/ColumnMaster/ResetToDefault). Gives the API's count
        /// of columns kept or dropped.
        /// </summary>
        [HttpPost]
        public IActionResult SaveCustomizeGrid(ColumnCustomizeGridRequest lists, string resetToDefault)
        {
            User user = HttpContext.Session.GetUser();
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", user.TenantCode }, { "UserName", user.UserName } };
            string route = "api/ColumnMaster/ResetToDefault";
            if (resetToDefault != "true")
            {
                route = "api/ColumnMaster/InsertUpdateCustGridConfig";
                request.Add(nameof(lists.lstSegmentHidden), lists.lstSegmentHidden ?? string.Empty);
                request.Add(nameof(lists.lstSegmentShow), lists.lstSegmentShow ?? string.Empty);
                request.Add(nameof(lists.lstOrderHeadHidden), lists.lstOrderHeadHidden ?? string.Empty);
                request.Add(nameof(lists.lstOrderHeadShow), lists.lstOrderHeadShow ?? string.Empty);
                request.Add(nameof(lists.lstOrderSegHidden), lists.lstOrderSegHidden ?? string.Empty);
                request.Add(nameof(lists.lstOrderSegShow), lists.lstOrderSegShow ?? string.Empty);
            }
            return Json(new RestClient(_httpContextAccessor).Post<int>(request, route));
        }

        /// <summary>
        /// Allocates the segments of the request to its technician (api/Scheduling/insertSOSAssignment;
        /// the request as the page builds it, JSON of InsertSOSReqList, with the tenant, company and
        /// user of the session and the company's labour rate time unit from
        /// api/Scheduling/GetLaborRateTimeUnit) and gives the API's reply.
        /// </summary>
        [HttpPost]
        public IActionResult InsertSOSAssignment(string insertSOSReqList)
        {
            RestClient restClient = new RestClient(_httpContextAccessor);
            InsertSOSReqList request = SessionAllocation(insertSOSReqList);
            request.LaborRateTimeUnit = restClient.Post<string>(new Dictionary<string, string> { { "TenantCode", request.TenantCode }, { "CurrentUser", request.CurrentUser }, { "Company", request.Company } }, "api/Scheduling/GetLaborRateTimeUnit");
            Dictionary<string, string> allocation = new Dictionary<string, string> { { "InsertSOSReqList", JsonConvert.SerializeObject(request) } };
            return Content(restClient.MakeRequestPost(JsonConvert.SerializeObject(allocation), "api/Scheduling/insertSOSAssignment", "", "", ""), "application/json");
        }

        /// <summary>
        /// The executing service centre information of an allocation (_ExecutingSC): which of its
        /// segments, executed by which service centre, went to the technician. The request is the
        /// one the page allocated with (JSON of InsertSOSReqList).
        /// </summary>
        [HttpPost]
        public IActionResult GetExecutingSCInfo(string insertSOSReqList)
        {
            return PartialView("_ExecutingSC", SessionAllocation(insertSOSReqList));
        }

        /// <summary>The allocation request of the page, as the session's user of its company.</summary>
        private InsertSOSReqList SessionAllocation(string insertSOSReqList)
        {
            User user = HttpContext.Session.GetUser();
            InsertSOSReqList request = JsonConvert.DeserializeObject<InsertSOSReqList>(insertSOSReqList);
            request.TenantCode = user.TenantCode;
            request.Company = HttpContext.Session.GetString("UserCompany");
            request.CurrentUser = user.UserName;
            request.UserName = user.UserName;
            request.UserId = user.UserId;
            foreach (InsertSOSReq segment in request.InsertSOSReqLst)
            {
                segment.TenantCode = request.TenantCode;
                segment.Company = request.Company;
                segment.CurrentUser = user.UserName;
                segment.UserName = user.UserName;
                segment.UserId = user.UserId;
            }
            return request;
        }

        /// <summary>
        /// The service centres the slate shows: those chosen for the technicians (session
        /// "SelectedSCTechnician"), else all of the user's in the company; quoted and
        /// comma-separated ('SC1','SC2').
        /// </summary>
        private string SessionServiceCenters(string company)
        {
            string selected = HttpContext.Session.GetString("SelectedSCTechnician");
            if (selected != null)
            {
                return selected;
            }
            return "'" + string.Join("','", _userCacheManager.GetUserCompanyServiceCenter(company, string.Empty, string.Empty, string.Empty, string.Empty).Select(s => s.ServCntr.Replace("'", "''"))) + "'";
        }
    }
}
