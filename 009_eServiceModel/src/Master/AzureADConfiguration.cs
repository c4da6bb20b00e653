/*
 * Carries the settings of one Azure AD sign-in setup: tenant and domain details, application
 * client identifiers, callback paths and audit fields. It also holds a flag for whether Azure
 * authentication is on.
 */
using System;

namespace eService.Model.Master
{
    public  class AzureADConfiguration
    {
        public int ServiceID { get; set; }

        public int AzureADID { get; set; }

        public string InstanceURL { get; set; }

        public string ServiceName { get; set; }

        public string TenantName { get; set; }

        public string TenantID { get; set; }

        public string PrimaryDomain { get; set; }

        public string? DomainName { get; set; }

        public string ApplicationName { get; set; }

        public string ClientID { get; set; }

        public string ClientSecretID { get; set; }

        public string? ClientSecretValue { get; set; }

        public string CallbackPath { get; set; }


        public string SignedOutCallbackPath { get; set; }

        /// <summary>
        /// CreatedOn is a non-nullable DateTime, so it reads DateTime.MinValue when never set.
        /// ModifiedOn stays null until it is assigned.
        /// </summary>
        public DateTime CreatedOn { get; set; } 

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }

        public bool IsAzureAuthentication { get; set; }
    }
}
