using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;

namespace eService.Web.Views.Shared.Components.DeactivateServiceCenter
{
    /// <summary>
    /// The deactivation popup of a company's service centre ("selectAllSC": all of its centres)
    /// (Views/Shared/Components/DeactivateServiceCenter/Default.cshtml): the users mapped to it
    /// (api/DeactivateServiceCenter/GetMappedEmployees), how many of them have it as their default,
    /// and the signed-in user's default company and centre.
    /// </summary>
    public class DeactivateServiceCenterViewComponent : ViewComponent
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly UserCacheManager _userCacheManager;

        public DeactivateServiceCenterViewComponent(IHttpContextAccessor httpContextAccessor, UserCacheManager userCacheManager)
        {
            _httpContextAccessor = httpContextAccessor;
            _userCacheManager = userCacheManager;
        }

        public IViewComponentResult Invoke(string company, string serviceCenter)
        {
            ISession session = HttpContext.Session;
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", session.GetString("TenantCode") },
                { "CurrentUser", session.GetUser().UserName },
                { "Company", company },
                { "ServiceCenter", serviceCenter }
            };
            List<EmployeeSCDetails> mappedUsers = new RestClient(_httpContextAccessor).Post<List<EmployeeSCDetails>>(request, "api/DeactivateServiceCenter/GetMappedEmployees");
            ViewBag.Company = company;
            ViewBag.ServiceCenter = serviceCenter;
            // The users whose default centre is among those to deactivate.
            ViewBag.defCompSCUserCount = mappedUsers.Count(a => a.MappedDetails.Any(b => b.DefaultCompany == b.Company && b.DefaultServiceCenter == b.ServCntr));
            ViewBag.defaultComp = session.GetString("UserCompany");
            ViewBag.defaultSC = session.GetString("DefaultSC");
            ViewData["userMenuRights"] = _userCacheManager.GetUserMenuRights("COMPANYSC");
            return View(mappedUsers);
        }
    }
}
