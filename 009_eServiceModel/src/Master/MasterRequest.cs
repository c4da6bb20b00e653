/*
 * Carries the paging, search and sort inputs for a list request, along with the tenant, company,
 * role and logged-in user values sent with it.
 */
namespace eService.Model.Master
{
    public class MasterRequest
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchCriteria { get; set; }
        public string Sorting { get; set; }
        public string SortOrder { get; set; }
        public string? TenantCode { get; set; }
        public string? Company { get; set; }
        public string RoleId { get; set; }
        public bool? IsSuperAdmin { get; set; }
        public string? loggedInUser { get; set; }
        public string? RoleName { get; set; }
    }
}
