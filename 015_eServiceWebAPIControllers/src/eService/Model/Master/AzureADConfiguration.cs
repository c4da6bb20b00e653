/*
 * Shapes the Azure AD configuration: a source tag plus two ADSetting blocks of the same type.
 */
namespace eService.Model.Master
{
    public class AzureADConfiguration
    {
        public string Source { get; set; }
        public ADSetting ADSetting { get; set; }
        /// <summary>
        /// Same type as ADSetting, so both blocks carry the full set of fields.
        /// </summary>
        public ADSetting SettingValue { get; set; }
    }

    public class ADSetting
    {
        /// <summary>
        /// Nullable flags can be null, keeping an unset value distinct from an explicit false.
        /// </summary>
        public bool? AzureADEnabled { get; set; }
        public bool? HasChangedClientSecret { get; set; }
        public string AdminName { get; set; }
        public string AdminCode { get; set; }
        public string APIName{ get; set; }
        public bool? IsProxyConfiguredForApp { get; set; }
        public string ProxyURL { get; set; }
        public string UserName { get; set; }
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }
        public string TenantID { get; set; }
        public string ADAppReferenceName { get; set; }
        public string ApplicationIdUri { get; set; }
        public string AzureEmailIdSuffix { get; set; }

    }

}
