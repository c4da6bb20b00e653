/*
 * Carries the inputs for a pending-notification request: company, service center, tenant, user,
 * language, culture and time zone, a date range, and the service order, segment, line, assignment
 * and parent ids.
 */
using System;

namespace eService.Model.Common
{
    public class PendingNotifiSendRequest
    {
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string TenantCode { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string ERPLanguage { get; set; }
        public string EmpTimezone { get; set; }
        /// <summary>
        /// SDate and EDate are plain DateTime values, and EmpTimezone travels separately as a
        /// string beside them.
        /// </summary>
        public DateTime SDate { get; set; }
        public DateTime EDate { get; set; }
        public string ServiceOrder { get; set; }
        public int SegmentNo { get; set; }
        public string Employee { get; set; }
        public string Action { get; set; }
        public int LineNo { get; set; }
        public int AssignmentId { get; set; }
        public int ParentId { get; set; }
        public string UserCulture { get; set; }
        public string rootPath { get; set; }
    }
}
