/*
 * Builds the picker's model from two Web API calls that share one request dictionary: first the
 * company's full list of service centres, then, after the list key is swapped for UserId "0", the
 * centres the second route returns. Each centre of the first list gets the company set on it, and
 * it is marked selected when its code appears in the second reply. callFrom goes to the view as it
 * came.
 */
using eService.Model.Common;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;

namespace eService.Web.Views.Shared.Components.ServiceCenter
{
    /// <summary>
    /// The service-centre picker (Views/Shared/Components/ServiceCenter/Default.cshtml) of a
    /// company: its service centres in the ERP, those in use in the tenant (mapped to any user)
    /// checked; callFrom chooses the layout.
    /// </summary>
    public class ServiceCenterViewComponent : ViewComponent
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public ServiceCenterViewComponent(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        public IViewComponentResult Invoke(string company, string callFrom)
        {
            ISession session = HttpContext.Session;
            RestClient restClient = new RestClient(_httpContextAccessor);
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", session.GetString("TenantCode") },
                { "CurrentUser", session.GetUser().UserName },
                { "Company", company },
                { "ServiceCenterList", string.Empty }
            };
            List<Model.Common.ServiceCenter> serviceCenters = restClient.Post<List<Model.Common.ServiceCenter>>(request, "api/ComServCentr/GetServiceCenterList");
            // The second route is sent the same tenant, user and company, but without
            // ServiceCenterList and with UserId "0".
            request.Remove("ServiceCenterList");
            request["UserId"] = "0";
            List<string> inUse = restClient.Post<List<Model.Common.ServiceCenter>>(request, "api/ComServCentr/GetServiceCentersByUser")
                .Select(x => x.ServCntr).ToList();
            serviceCenters.ForEach(x =>
            {
                x.Company = company;
                // Matching is an exact, case-sensitive string comparison on ServCntr, so a centre
                // missing from the second reply stays unchecked.
                x.Selected = inUse.Contains(x.ServCntr);
            });
            return View(new ServiceCenterModel { ServiceCenterList = serviceCenters, CallFrom = callFrom });
        }
    }
}
