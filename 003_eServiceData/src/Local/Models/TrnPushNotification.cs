/*
 * One push notification to an employee for a segment and line: the payload and the response
 * details, with company, service center and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class TrnPushNotification
    {
        public int PushNotificationId { get; set; }
        public string Company { get; set; }
        public string EmployeeCode { get; set; }
        public string ServiceCenter { get; set; }
        public string ResponseDetails { get; set; }
        public string Payload { get; set; }
        public int SegmentNo { get; set; }
        public int LineNo { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
