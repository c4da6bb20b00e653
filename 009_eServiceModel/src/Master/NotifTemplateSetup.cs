/*
 * Holds one notification template for a module, functional point, culture, company and optional
 * service center. It includes the template type, SendTo, a summary flag, the subject, the body and
 * audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class NotifTemplateSetup
    {
        public int TemplateSetupId { get; set; }

        /// <summary>
        /// ModuleId is a byte here, so it holds only 0 to 255. NotificationTemplate uses a short
        /// and NotifSetup uses an int for the same name.
        /// </summary>
        public byte ModuleId { get; set; }

        public int FunctionalPointId { get; set; }

        public bool IsDefault { get; set; }

        public string Culture { get; set; }

        public string Company { get; set; }

        public string? ServiceCenter { get; set; }

        public string Type { get; set; }

        public string SendTo { get; set; }

        public bool IsSummarized { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
