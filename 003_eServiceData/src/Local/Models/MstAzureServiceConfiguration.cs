/*
 * Named service row carrying the Azure tenant and primary domain. GetAzureServiceSetup matches on
 * ServiceName and joins on ServiceId.
 */
namespace eService.Data.Local.Models
{
    public class MstAzureServiceConfiguration
    {
        public int ServiceId { get; set; }
        public string ServiceName { get; set; }
        public string TenantName { get; set; }
        public string TenantId { get; set; }
        public string PrimaryDomain { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
