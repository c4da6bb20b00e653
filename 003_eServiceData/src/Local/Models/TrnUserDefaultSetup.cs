/*
 * A per-user default for one company: a Type naming the setting and its Value as text, with audit
 * stamps.
 */
namespace eService.Data.Local.Models
{
    public class TrnUserDefaultSetup
    {
        public int DefaultSetupId { get; set; }
        public string Company { get; set; }
        public string UserName { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
