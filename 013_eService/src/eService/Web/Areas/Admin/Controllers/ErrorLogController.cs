using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using System;
using System.Collections.Generic;
using System.Web;

namespace eService.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// Admin › Error log: the logged errors (api/ErrorHandling/getErrorLogs), newest first, a page
    /// at a time, in the grid ErrorLogPartial.
    /// </summary>
    [Area("Admin")]
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public class ErrorLogController : Controller
    {
        /// <summary>The page sizes offered, the first one the default.</summary>
        private static readonly int[] PageSizes = { 10, 25, 50, 100 };
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly EncryptQueryStringHelper _queryHelper;
        private readonly UserCacheManager _userCacheManager;

        public ErrorLogController(IHttpContextAccessor httpContextAccessor, EncryptQueryStringHelper queryHelper, UserCacheManager userCacheManager)
        {
            _httpContextAccessor = httpContextAccessor;
            _queryHelper = queryHelper;
            _userCacheManager = userCacheManager;
        }

        /// <summary>The page of the error log; q carries the Message searched for, the PageSize and the PageNo.</summary>
        [HttpGet]
        public IActionResult Index(string q)
        {
            RouteValueDictionary values = _queryHelper.ReadQueryString(q);
            ViewData["roleAuth"] = _userCacheManager.GetUserMenuRights("ERRORLOG");
            ViewData["Message"] = Convert.ToString(values["Message"]);
            return View(GetErrorLogs(Convert.ToString(values["Message"]), Convert.ToString(values["PageSize"]), Convert.ToString(values["PageNo"])));
        }

        /// <summary>The grid alone, for the page's script: the errors with the message, the page pageNo of pageSize.</summary>
        [HttpPost]
        public IActionResult ErrorLogPartial(string message, string pageSize, string pageNo)
        {
            return PartialView("ErrorLogPartial", GetErrorLogs(message, pageSize, pageNo));
        }

        /// <summary>The page of the errors and what the grid reads besides them.</summary>
        private ErrorHandlingResponse GetErrorLogs(string message, string pageSize, string pageNo)
        {
            int size = int.TryParse(pageSize, out int number) && Array.IndexOf(PageSizes, number) >= 0 ? number : PageSizes[0];
            int page = int.TryParse(pageNo, out number) && number > 0 ? number : 1;
            ISession session = HttpContext.Session;
            ErrorHandlingRequest request = new ErrorHandlingRequest
            {
                PageIndex = page,
                PageSize = size,
                SearchCriteria = new ExceptionHandling
                {
                    TenantCode = session.GetString("TenantCode"),
                    CreatedBy = session.GetUser().UserName,
                    Message = message
                }
            };
            ErrorHandlingResponse response = new RestClient(_httpContextAccessor).Post<ErrorHandlingResponse>(request, "api/ErrorHandling/getErrorLogs");
            response.Pager = new Pager(response.TotalCount, page, size)
            {
                ActualRecordPerPage = response.ErrorLogs?.Count ?? 0,
                PageURL = Url.Action("Index"),
                CallFor = "ErrorLog",
                TransactionType = "Error"
            };
            // The pager's links: this search and page size with the page number after PageNo=.
            TempData["qstr"] = "Message=" + HttpUtility.UrlEncode(message) + "&PageSize=" + size + "&PageNo=";
            ViewData["Type"] = "Error";
            ViewData["TransactionType"] = "Error";
            ViewData["NLogEntries"] = new SelectList(PageSizes, size);
            ViewData["ShortDateFormat"] = _userCacheManager.GetAppSettingByKey("ShortDateFormat");
            ViewData["TimeFormat"] = _userCacheManager.GetAppSettingByKey("TimeFormat");
            return response;
        }
    }
}
