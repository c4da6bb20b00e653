/*
 * Who is notified for one functional point of a module at a company and service center: the email
 * and SMS to and cc lists, with default, delete and system flags; TrnNotifSetupAdvanced rows refer
 * to it by NotifSetupId.
 */
namespace eService.Data.Local.Models
{
    public class TrnNotifSetup
    {
        public int NotifSetupId { get; set; }
        public short ModuleId { get; set; }
        public int FunctionalPointId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string EmailGenTo { get; set; }
        public string EmailGenCc { get; set; }
        public string SmsgenTo { get; set; }
        public string SmsgenCc { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDelete { get; set; }
        public bool IsSystem { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
