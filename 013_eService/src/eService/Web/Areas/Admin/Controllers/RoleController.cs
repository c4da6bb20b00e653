using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eService.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// Admin › Role management: the roles a page at a time, and adding a role with its rights on
    /// the menus of a product (module), through api/Role.
    /// </summary>
    [Area("Admin")]
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public class RoleController : Controller
    {
        private const int PageSize = 10;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly EncryptQueryStringHelper _queryHelper;
        private readonly GlobalLocalization _glob;

        public RoleController(IHttpContextAccessor httpContextAccessor, EncryptQueryStringHelper queryHelper, GlobalLocalization glob)
        {
            _httpContextAccessor = httpContextAccessor;
            _queryHelper = queryHelper;
            _glob = glob;
        }

        /// <summary>The roles of the search, sorted, the page PageNo; q carries Search, SortBy, SortOrder and PageNo.</summary>
        [HttpGet]
        public IActionResult Index(string q)
        {
            RouteValueDictionary values = _queryHelper.ReadQueryString(q);
            string search = Convert.ToString(values["Search"]);
            string sortBy = Convert.ToString(values["SortBy"]);
            string sortOrder = Convert.ToString(values["SortOrder"]);
            int pageNo = int.TryParse(Convert.ToString(values["PageNo"]), out int page) && page > 0 ? page : 1;
            User user = HttpContext.Session.GetUser();
            MasterRequest request = new MasterRequest
            {
                TenantCode = TenantCode,
                loggedInUser = user.UserName,
                PageIndex = pageNo,
                PageSize = PageSize,
                SearchCriteria = search,
                Sorting = sortBy,
                SortOrder = sortOrder,
                IsSuperAdmin = user.IsSuperAdmin == true
            };
            List<Role> roles = new RestClient(_httpContextAccessor).Post<List<Role>>(request, "api/Role/GetRoles");
            ViewData["Search"] = search;
            ViewData["SortBy"] = sortBy;
            ViewData["SortOrder"] = sortOrder;
            ViewData["PageNo"] = pageNo.ToString();
            // The pager's links: this page with the page number after PageNo=.
            TempData["qstr"] = "Search=" + HttpUtility.UrlEncode(search) + "&SortBy=" + HttpUtility.UrlEncode(sortBy) + "&SortOrder=" + HttpUtility.UrlEncode(sortOrder) + "&PageNo=";
            ViewBag.Pager = new Pager(roles.Select(x => x.TotalCount).FirstOrDefault(), pageNo, PageSize)
            {
                ActualRecordPerPage = roles.Count,
                PageURL = Url.Action("Index"),
                CallFor = "Role"
            };
            return View(roles);
        }

        /// <summary>
        /// The page that adds a role: the menus of the product moduleId (else the first one), with
        /// what was typed before the product was changed; the list's search, sort and page to go
        /// back to.
        /// </summary>
        [HttpGet]
        public IActionResult Add(string Search, string SortBy, string SortOrder, string PageNo, string moduleId, string RoleName, string RoleDescription)
        {
            RestClient restClient = new RestClient(_httpContextAccessor);
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", TenantCode }, { "CurrentUser", HttpContext.Session.GetUser().UserName } };
            List<SelectListItem> modules = restClient.Post<List<SelectListItem>>(request, "api/Role/GetModules");
            if (string.IsNullOrEmpty(moduleId))
            {
                moduleId = modules.Where(x => !x.Text.ToLower().Equals("eservicetech")).Select(x => x.Value).FirstOrDefault();
            }
            modules.ForEach(x => x.Selected = x.Value == moduleId);
            // Menus reserved to eVA: no source of the eVA access is known here, so they are left out.
            request["EETeVAAccess"] = "false";
            request["ModuleId"] = moduleId;
            Role role = new Role
            {
                RoleDescription = RoleDescription,
                Modules = modules,
                lstRoleAuth = restClient.Post<List<RoleAuthorization>>(request, "api/Role/Add")
            };
            SetAddPage(Search, SortBy, SortOrder, PageNo, RoleName);
            return View(role);
        }

        /// <summary>
        /// Adds the role with its rights (roleAuthValues: the page's JSON list of RoleMenuId, View,
        /// New, Edit, Delete, Authorize) and goes back to the list; a role of that name that exists
        /// already shows the page again with its message.
        /// </summary>
        [HttpPost]
        public IActionResult Save(Role role, string roleAuthValues, string Search, string SortBy, string SortOrder, string PageNo)
        {
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", TenantCode },
                { "CurrentUser", HttpContext.Session.GetUser().UserName },
                { "RoleName", role.RoleName ?? string.Empty },
                { "RoleDescription", role.RoleDescription ?? string.Empty },
                { "ModuleId", role.ModuleId.ToString() },
                { "RoleAuthValues", string.IsNullOrEmpty(roleAuthValues) ? "[]" : roleAuthValues }
            };
            int roleId = new RestClient(_httpContextAccessor).Post<int>(request, "api/Role/Save");
            if (roleId == 0)
            {
                TempData["errorSettingMsg"] = _glob.GetCultureValue("RoleExists");
                return RedirectToAction("Add", new { Search, SortBy, SortOrder, PageNo, moduleId = role.ModuleId, role.RoleName, role.RoleDescription });
            }
            TempData["successSettingMsg"] = _glob.GetCultureValue("RoleSaved");
            return RedirectToAction("Index", new { q = _queryHelper.CreateQueryString(new { Search, SortBy, SortOrder, PageNo }) });
        }

        /// <summary>
        /// The boxes that change with the one clicked (action view/new/edit/delete/auth/parent of
        /// the role menu, chk: checked) and how.
        /// </summary>
        [HttpPost]
        public JsonResult GetDependantValues(string action, string roleMenuId, string chk)
        {
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", TenantCode },
                { "CurrentUser", HttpContext.Session.GetUser().UserName },
                { "Action", action ?? string.Empty },
                { "RoleMenuId", roleMenuId ?? string.Empty },
                { "Chk", chk ?? string.Empty }
            };
            return Json(new RestClient(_httpContextAccessor).Post<List<RoleDependentValues>>(request, "api/Role/GetDependantValues"));
        }

        /// <summary>Whether a role of the name exists already.</summary>
        [HttpGet]
        public JsonResult CheckDuplicateRole(string role)
        {
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", TenantCode }, { "CurrentUser", HttpContext.Session.GetUser().UserName }, { "RoleName", role ?? string.Empty } };
            return Json(new RestClient(_httpContextAccessor).Post<bool>(request, "api/Role/CheckDuplicateRole"));
        }

        private string TenantCode => HttpContext.Session.GetString("TenantCode");

        /// <summary>What the add page reads besides its model, and the messages of its script.</summary>
        private void SetAddPage(string search, string sortBy, string sortOrder, string pageNo, string roleName)
        {
            ViewData["Search"] = search ?? string.Empty;
            ViewData["SortBy"] = sortBy ?? string.Empty;
            ViewData["SortOrder"] = sortOrder ?? string.Empty;
            ViewData["PageNo"] = pageNo ?? string.Empty;
            ViewData["RoleName"] = roleName;
            ViewData["JavascriptMsg"] = "<script type=\"text/javascript\">var RoleSelMsg = " + JsonConvert.SerializeObject(_glob.GetCultureValue("RoleSelMsg"))
                + "; var RoleExists = " + JsonConvert.SerializeObject(_glob.GetCultureValue("RoleExists"))
                + "; var FailRoleDepMsg = " + JsonConvert.SerializeObject(_glob.GetCultureValue("FailRoleDepMsg")) + ";</script>";
            // A save refused (the name exists already) comes back here with its message.
            if (TempData["errorSettingMsg"] is string message)
            {
                ViewData["JavascriptMsg"] += "<script type=\"text/javascript\">$(function () { $(\"#WarnErrBox\").text(" + JsonConvert.SerializeObject(message) + "); $('.warningtoast').toast('show'); });</script>";
            }
        }
    }
}
