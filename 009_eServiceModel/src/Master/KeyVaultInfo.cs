/*
 * Holds the Key Vault URL and the client, tenant and client secret values, with a flag that turns
 * Key Vault use on.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class KeyVaultInfo
    {
        public bool EnableKeyVault { get; set; }
        /// <summary>
        /// Each of the four string properties is Required with a key-like error message. The
        /// attributes are unconditional, so they apply whether or not EnableKeyVault is true.
        /// </summary>
        [DisplayName("_LNKeyVault.KeyVaultURL")]
        [Required(ErrorMessage = "_LNValidations.V_KeyVaultURL")]
        public string KeyVaultURL { get; set; }
        [DisplayName("_LNKeyVault.ClientID")]
        [Required(ErrorMessage = "_LNValidations.V_ClientID")]
        public string ClientID { get; set; }
        [DisplayName("_LNKeyVault.TenantID")]
        [Required(ErrorMessage = "_LNValidations.V_TenantID")]
        public string TenantID { get; set; }
        [DisplayName("_LNKeyVault.ClientSecret")]
        [Required(ErrorMessage = "_LNValidations.V_ClientSecret")]
        public string ClientSecret { get; set; }

    }
}
