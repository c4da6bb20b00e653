/*
 * Holds a service's tenant name, tenant ID and primary domain with audit fields. These repeat the
 * tenant fields of AzureADConfiguration, without the application and callback settings.
 */
using System;

namespace eService.Model.Master
{
    public class AzureServiceConfiguration
    {
        public int ServiceID { get; set; }

        public string ServiceName { get; set; }
       
        public string TenantName { get; set; }

        public string TenantID { get; set; }

        public string PrimaryDomain { get; set; }

        public DateTime CreatedOn { get; set; } 

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
