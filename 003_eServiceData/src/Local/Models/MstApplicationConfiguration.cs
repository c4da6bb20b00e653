/*
 * Holds one stored setting row, keyed by ConfigurationId. The repository finds rows by Key.
 * UpdateAppConfig rewrites Value, ModifiedBy and ModifiedOn on every row sharing a Key, and
 * GetAppConfigDetails returns the first such row.
 */
namespace eService.Data.Local.Models
{
    public class MstApplicationConfiguration
    {
        public int ConfigurationId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        /// <summary>
        /// Nothing in this model makes Key unique, so several rows may hold one key.
        /// </summary>
        public string Key { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public string DefaultValue { get; set; }
        public int ConfigurationType { get; set; }
        public byte Module { get; set; }
        public bool IsVisible { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEETSettings { get; set; }
        public bool IsKeyVault { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
