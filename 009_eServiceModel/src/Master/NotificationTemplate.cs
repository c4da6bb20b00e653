/*
 * Holds a notification template like NotifTemplateSetup, but it identifies the recipient with a
 * numeric SendToId instead of a SendTo string. It also allows a null Subject.
 */
using System;

namespace eService.Model.Master
{
    public class NotificationTemplate
    {
        public int TemplateSetupId { get; set; }

        public short ModuleId { get; set; }

        public int FunctionalPointId { get; set; }

        public bool IsDefault { get; set; }

        public string Culture { get; set; }

        public string Company { get; set; }

        /// <summary>
        /// ServiceCenter is non-nullable here, unlike in NotifTemplateSetup.
        /// </summary>
        public string ServiceCenter { get; set; }

        public string Type { get; set; }

        public short SendToId { get; set; }

        public bool IsSummarized { get; set; }

        public string? Subject { get; set; }

        public string Body { get; set; }

        public DateTime CreatedOn { get; set; } 

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
