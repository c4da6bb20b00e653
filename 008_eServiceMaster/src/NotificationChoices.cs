using eService.Core;
using eService.Data.Local;
using eService.Data.Local.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;

namespace eService.Master
{
    /// <summary>
    /// The choices the notification rule form (NotificationSetUpManager) and the template form
    /// (TemplateSetUpManager) share: companies, service centres and a module's actions.
    /// </summary>
    internal static class NotificationChoices
    {
        /// <summary>
        /// The companies and the service centres of the company given, each list led by "all";
        /// the entries of company and serviceCenter are selected. Without a company, or with
        /// "all", the service centres are "all" only.
        /// </summary>
        internal static (List<SelectListItem> Companies, List<SelectListItem> ServiceCenters) CompaniesAndServiceCenters(string company, string serviceCenter, string tenantCode, string currentUser)
        {
            CommonManager commonManager = new CommonManager();
            List<SelectListItem> companies = new List<SelectListItem> { new SelectListItem { Text = "all", Value = "all" } };
            companies.AddRange(commonManager.GetCompanyList(tenantCode, currentUser).Select(c => new SelectListItem { Text = c.CompanyId, Value = c.CompanyId, Selected = c.CompanyId == company }));
            List<SelectListItem> serviceCenters = new List<SelectListItem> { new SelectListItem { Text = "all", Value = "all" } };
            if (!string.IsNullOrEmpty(company) && company != "all")
            {
                serviceCenters.AddRange(commonManager.GetServiceCenterList(new Dictionary<string, string>
                {
                    ["TenantCode"] = tenantCode,
                    ["CurrentUser"] = currentUser,
                    ["Company"] = company,
                    ["ServiceCenterList"] = string.Empty
                }).Select(s => new SelectListItem { Text = s.ServCntr + " - " + s.ServCntrDesc, Value = s.ServCntr, Selected = s.ServCntr == serviceCenter }));
            }
            return (companies, serviceCenters);
        }

        /// <summary>The actions (functional points) of the module, read from the repository, ordered by id.</summary>
        internal static List<SelectListItem> Actions(GenericRepository<MstNotifFunctionalPoint> repoFunctionalPoint, short moduleId, string tenantCode, string currentUser)
        {
            return repoFunctionalPoint.GetWithFilter(tenantCode, currentUser, f => f.ModuleId == moduleId).OrderBy(f => f.FunctionalPointId).ToList()
                .Select(ToAction).ToList();
        }

        /// <summary>The actions of the module among the functional points given, ordered by id, as the repository overload gives them.</summary>
        internal static List<SelectListItem> Actions(IEnumerable<MstNotifFunctionalPoint> functionalPoints, short moduleId)
        {
            return functionalPoints.Where(f => f.ModuleId == moduleId).OrderBy(f => f.FunctionalPointId)
                .Select(ToAction).ToList();
        }

        private static SelectListItem ToAction(MstNotifFunctionalPoint functionalPoint)
        {
            return new SelectListItem { Text = functionalPoint.FunctionalPointDesc, Value = functionalPoint.FunctionalPointId.ToString() };
        }
    }
}
