/*
 * Holds one pending notification row with its service order, segment and line, the employee, the
 * assignment period and hours, and the action; TotalCount is repeated on every row.
 */
using System;

namespace eService.Model.Common
{
    public class PendingNotification
    {
        public int AssignmentLogId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string ServiceOrder { get; set; }
        public int SegmentNo { get; set; }
        public int LineNo { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime AssignmentStartDate { get; set; }
        public DateTime AssignmentEndDate { get; set; }
        /// <summary>
        /// ActivityHours is an int, unlike the decimal in ServiceOrderAssignments, so it cannot
        /// hold fractions.
        /// </summary>
        public int ActivityHours { get; set; }
        public string Action { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// NotifyDate is a string, while CreatedOn and the assignment dates are DateTime.
        /// </summary>
        public string NotifyDate { get; set; }
        public int TotalCount { get; set; }
        public int ParentId { get; set; }
    }
}
