namespace eService.Data.Local.Models
{
    public class TrnNotifSetupAdvanced
    {
        public int NotifSetupAdvId { get; set; }
        public int NotifSetupId { get; set; }
        public short SendToId { get; set; }
        public string Email { get; set; }
        public string EmailTime { get; set; }
        public string Sms { get; set; }
        public string Smstime { get; set; }
        public string Push { get; set; }
        public bool EmailIsSum { get; set; }
        public bool SmsisSum { get; set; }
    }
}
