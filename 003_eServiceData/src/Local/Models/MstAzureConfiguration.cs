/*
 * Holds the Azure AD application settings of one service, keyed by AzureAdid. ServiceId links it
 * to MstAzureServiceConfiguration, and GetAzureServiceSetup joins the two into one
 * AzureADConfiguration.
 */
namespace eService.Data.Local.Models
{
    public class MstAzureConfiguration
    {
        public int AzureAdid { get; set; }
        public int ServiceId { get; set; }
        public string InstanceUrl { get; set; }
        public string DomainName { get; set; }
        public string ApplicationName { get; set; }
        public string ClientId { get; set; }
        public string ClientSecretId { get; set; }
        /// <summary>
        /// GetAzureServiceSetup reads this into the result's ClientSecretValue.
        /// </summary>
        public string ClientSecreatValue { get; set; }
        public string CallbackPath { get; set; }
        public string SignedOutCallbackPath { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
