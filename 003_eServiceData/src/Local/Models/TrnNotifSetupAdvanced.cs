/*
 * Per recipient of one notification setup: the email, SMS and push values with their times, and
 * whether each channel is summarized.
 */
namespace eService.Data.Local.Models
{
    public class TrnNotifSetupAdvanced
    {
        public int NotifSetupAdvId { get; set; }
        public int NotifSetupId { get; set; }
        /// <summary>
        /// Uses the numbers of AppEnums.NotifSendTo: 1 customer, 2 employee, 3 foreman, 5 generic
        /// mail.
        /// </summary>
        public short SendToId { get; set; }
        public string Email { get; set; }
        public string EmailTime { get; set; }
        public string Sms { get; set; }
        public string Smstime { get; set; }
        public string Push { get; set; }
        public string PushTime { get; set; }
        public bool EmailIsSum { get; set; }
        public bool SmsisSum { get; set; }
        public bool PushIsSum { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
