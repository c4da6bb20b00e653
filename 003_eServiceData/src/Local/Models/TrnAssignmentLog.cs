/*
 * One assignment of an employee to a service order segment and line: the company and service
 * center, action and source, the assignment's start and end, activity hours, recurrence settings,
 * notify date, and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class TrnAssignmentLog
    {
        public int AssignmentLogId { get; set; }
        public string ServiceOrder { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string EmployeeCode { get; set; }
        public string Action { get; set; }
        public string Source { get; set; }
        public string UserTimeZone { get; set; }
        /// <summary>
        /// Recurrence fields: RecurId and the recurrence dates are nullable, while RecurInterval is
        /// a required int, so an entry that does not recur still holds an interval number.
        /// </summary>
        public string RecurType { get; set; }
        public string RecurDays { get; set; }
        public int SegmentNo { get; set; }
        public int LineNo { get; set; }
        public int ParentId { get; set; }
        public int? RecurId { get; set; }
        public int RecurInterval { get; set; }
        public decimal ActivityHours { get; set; }
        public DateTime AssignmentStartDate { get; set; }
        public DateTime AssignmentEndDate { get; set; }
        public DateTime? RecurStartDate { get; set; }
        public DateTime? RecurEndDate { get; set; }
        public DateTime? NotifyDate { get; set; }
        public bool NotifIsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
