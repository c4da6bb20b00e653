using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace eService.Web.Areas.Admin.Controllers
{
    /// <summary>Admin › Employee images: the employees of the type-ahead.</summary>
    [Area("Admin")]
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public class EmployeeImageController : Controller
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public EmployeeImageController(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// The service employees of the company in the user's service centres whose code or name
        /// starts with prefix (api/Employee/GetEmpCode), all of them.
        /// </summary>
        [HttpPost]
        public JsonResult GetEmpCode(string prefix, string company)
        {
            ISession session = HttpContext.Session;
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", session.GetString("TenantCode") },
                { "CurrentUser", session.GetUser().UserName },
                { "Company", company ?? string.Empty },
                { "Prefix", prefix ?? string.Empty },
                { "NonServiceEmp", "0" },
                { "MaxRecords", null }
            };
            return Json(new RestClient(_httpContextAccessor).Post<List<EmployeeDetails>>(request, "api/Employee/GetEmpCode"));
        }
    }
}
