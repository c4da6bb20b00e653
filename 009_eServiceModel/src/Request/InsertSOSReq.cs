/*
 * Describes one assignment of an employee to a SONo and SOSNo line between SDate and EDate, with
 * OldSDate, OldEDate and OldEmpCode held alongside the new values, plus shift, holiday and
 * allocation context. InsertSOSReqList carries a list of these beside shared shift and allocation
 * settings.
 */
using System;

namespace eService.Model.Request
{
    public class InsertSOSReq
    {
        public string Company { get; set; }
        public string ServCntr { get; set; }
        public string ServCntrDesc { get; set; }
        public DateTime SDate { get; set; }
        public DateTime EDate { get; set; }
        public string EmpCode { get; set; }
        /// <summary>
        /// The Old fields sit beside the new ones so one request carries both the prior and the new
        /// span and employee; as non-nullable DateTimes, OldSDate and OldEDate default to
        /// DateTime.MinValue when not set.
        /// </summary>
        public DateTime OldSDate { get; set; }
        public DateTime OldEDate { get; set; }
        public string OldEmpCode { get; set; }
        public string SONo { get; set; }
        public int SOSNo { get; set; }
        public double AssigDuration { get; set; }
        public int LineNo { get; set; }
        public double EstHours { get; set; }
        public string TaskCode { get; set; }
        public string BOParts { get; set; }
        public string Blocked { get; set; }
        public string TenantCode { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string ERPLanguage { get; set; }
        public string EmpTimezone { get; set; }
        /// <summary>
        /// Many yes/no style options here, such as IsPendingNotification, IsNextSlot and IsWeekOff,
        /// are strings rather than bools, so their accepted values are decided by the code that
        /// reads them.
        /// </summary>
        public string IsPendingNotification { get; set; }
        public int RecurId { get; set; }
        public bool UpdateOccurence { get; set; }
        public string CurrentUser { get; set; }
        public string StartAtCurrTime { get; set; }
        public string IsNextSlot { get; set; }
        public string Shift { get; set; }
        public string ShiftSTime { get; set; }
        public string ShiftETime { get; set; }
        public string WeeklyOff { get; set; }
        public string CallFrom { get; set; }
        public string TechPanelView { get; set; }
        public string IsEmpHoliday { get; set; }
        public string IsOrgHoliday { get; set; }
        public string IsWeekOff { get; set; }
        public DateTime CurrentExecutedDateTime { get; set; }

        public string WeekDate { get; set; }

        public string InputSource { get; set; }
        public string UserCulture { get; set; }

        public string ExeServCntr { get; set; }

        public string ExeServCntrDesc { get; set; }

        public string rootPath { get; set; }

    }
}
