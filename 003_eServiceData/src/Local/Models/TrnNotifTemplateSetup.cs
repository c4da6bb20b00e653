/*
 * One message template: a subject and body for a module, company, service center and culture,
 * chosen by type, functional point, device and recipient, with default, summarized, delete and
 * system flags.
 */
namespace eService.Data.Local.Models
{
    public class TrnNotifTemplateSetup
    {
        public int TemplateSetupId { get; set; }
        /// <summary>
        /// The test mail's template is read under module 1, with functional point 7, as AppEnums
        /// records.
        /// </summary>
        public short ModuleId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string Culture { get; set; }
        public string Type { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public int FunctionalPointId { get; set; }
        public int DeviceId { get; set; }
        public short SendToId { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSummarized { get; set; }
        public bool IsDelete { get; set; }
        public bool IsSystem { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
