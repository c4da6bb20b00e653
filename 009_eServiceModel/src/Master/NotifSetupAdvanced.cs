/*
 * Links to a setup record through NotifSetupId. For a SendToId, it holds optional email, SMS and
 * push values, each paired with a time string and a summary flag, plus audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class NotifSetupAdvanced
    {
        public int NotifSetupAdvId { get; set; }

        public int NotifSetupId { get; set; }

        public short SendToId { get; set; }

        public string? Email { get; set; }

        /// <summary>
        /// The time values are strings, not DateTime, so this type does not check their format.
        /// </summary>
        public string? EmailTime { get; set; }

        public bool EmailIsSum { get; set; }

        public string? Sms { get; set; }

        public string? Smstime { get; set; }

        public bool SmsisSum { get; set; }

        public string? Push { get; set; }

        public string? PushTime { get; set; }

        public bool PushIsSum { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; } 

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
