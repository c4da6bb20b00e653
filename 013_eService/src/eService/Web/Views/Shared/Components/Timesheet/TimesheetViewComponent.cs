using eService.Model.Master;
using eService.Model.Request;
using eService.Model.Transaction;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace eService.Web.Views.Shared.Components.Timesheet
{
    /// <summary>
    /// The timesheet dialog (Views/Shared/Components/Timesheet/Default.cshtml): the clocked time of
    /// a technician of the session's company per day from startDate to endDate
    /// (api/Employee/GetTechnicianTimeSheet). Without a technician the dialog shows only its
    /// search box and period.
    /// </summary>
    public class TimesheetViewComponent : ViewComponent
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly UserCacheManager _userCacheManager;

        public TimesheetViewComponent(IHttpContextAccessor httpContextAccessor, UserCacheManager userCacheManager)
        {
            _httpContextAccessor = httpContextAccessor;
            _userCacheManager = userCacheManager;
        }

        public IViewComponentResult Invoke(string technician, DateTime startDate, DateTime endDate)
        {
            User user = HttpContext.Session.GetUser();
            string company = HttpContext.Session.GetString("UserCompany");
            TechRequest request = new TechRequest
            {
                TenantCode = user.TenantCode,
                CurrentUser = user.UserName,
                Company = company,
                // The API puts the list in quotes itself.
                ServCntrlist = string.Join("','", _userCacheManager.GetUserCompanyServiceCenter(company, string.Empty, string.Empty, string.Empty, string.Empty).Select(s => s.ServCntr)),
                Technician = "'" + technician + "'",
                FromDate = startDate.Date,
                Days = (endDate.Date - startDate.Date).Days + 1,
                UserTimezone = user.TimeZone
            };
            List<TechnicianTimesheet> model = new List<TechnicianTimesheet>();
            if (!string.IsNullOrEmpty(technician))
            {
                model = new RestClient(_httpContextAccessor).Post<List<TechnicianTimesheet>>(request, "api/Employee/GetTechnicianTimeSheet");
            }
            ViewBag.TechnicianCode = technician;
            ViewBag.Days = request.Days;
            ViewBag.StartDate = startDate.Date;
            ViewBag.EndDate = endDate.Date;
            // The request of the work summary, as the script's data.
            ViewBag.TechReq = JsonConvert.SerializeObject(request);
            return View(model);
        }
    }
}
