/*
 * Holds a push notification for an employee, company, service center, segment and line, with the
 * payload and response details as strings plus audit fields.
 */
namespace eService.Model.Common
{
    public class PushNotificationData
    {
        public int PushNotificationId { get; set; }
        public string EmployeeCode { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public int SegmentNo { get; set; }
        public int LineNo { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string Payload { get; set; }
        public string ResponseDetails { get; set; }
    }
}
