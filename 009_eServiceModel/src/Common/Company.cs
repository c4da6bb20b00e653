/*
 * A company entry holding its id, default-company value and tenant code, all as strings.
 */
namespace eService.Model.Common
{
    public class Company
    {
        
        public string CompanyId { get; set; }
        public string DefaultCompany { get; set; }
        public string TenantCode { get; set; }
        


    }
}
