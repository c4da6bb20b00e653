/*
 * Groups several InsertSOSReq entries with the settings they share: tenant, company, service
 * centre, employee, current and previous shift windows, and allocation policies for holidays,
 * leave, weekends and past times. Several of these fields also appear on each InsertSOSReq, so the
 * same value can be set both per list and per entry.
 */
using System;
using System.Collections.Generic;

namespace eService.Model.Request
{
    public class InsertSOSReqList
    {
        /// <summary>
        /// Null unless the caller assigns it, since nothing here creates the list.
        /// </summary>
        public List<InsertSOSReq> InsertSOSReqLst { get; set; }
        public string TenantCode { get; set; }
        public string Company { get; set; }
        public string ServCntr { get; set; }
        public string ServCntrDesc { get; set; }
        public string EmpCode { get; set; }
        /// <summary>
        /// Shift times appear twice: ShiftSTime and ShiftETime as strings and ShiftSDTime and
        /// ShiftEDTime as DateTime values, with no conversion between them here.
        /// </summary>
        public string Shift { get; set; }
        public string ShiftSTime { get; set; }
        public string ShiftETime { get; set; }
        public DateTime ShiftSDTime { get; set; }
        public DateTime ShiftEDTime { get; set; }
        public string WeeklyOff { get; set; }
        public DateTime FromDate { get; set; }
        public double DefaultAllocationDuration { get; set; }
        /// <summary>
        /// The AllocationOn and Allow policies are strings, while HolidayConfirmation,
        /// AllocationByShift and UserPreferenceAllocations are bools.
        /// </summary>
        public string AllocationOnHoliday { get; set; }
        public string AllocationOnEmpLeave { get; set; }
        public string AllocationOnWeekOff { get; set; }
        public bool HolidayConfirmation { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public bool AllocationByShift { get; set; }
        public string ERPLanguage { get; set; }
        public string EmpTimezone { get; set; }
        public double ShiftHours { get; set; }
        public string IsPendingNotification { get; set; }
        public bool UserPreferenceAllocations { get; set; }
        public string DefaultAllocationStartTime { get; set; }
        public string DefaultAllocationEndTime { get; set; }
        public string AllowPastTimeAlloc { get; set; }
        public string AllowPastDayAlloc { get; set; }


        public string CallFrom { get; set; }
        public string AllowWeekendAllocation { get; set; }
        public string CurrentUser { get; set; }

        /// <summary>
        /// ShiftStartOld, ShiftEndtOld and the ShiftOld date-times keep the previous shift window
        /// beside the current one.
        /// </summary>
        public string ShiftStartOld { get; set; }
        public DateTime ShiftOldSDTime { get; set; }
        public string ShiftEndtOld { get; set; }
        public DateTime ShiftOldEDTime { get; set; }
        public string LaborRateTimeUnit { get; set; }
        public string StartAtCurrTime { get; set; }
        public double ShiftHoursStandard { get; set; }
        public string AllowResizeOrder { get; set; }
        public string TechPanelView { get; set; }
        public DateTime CurrentExecutedDateTime { get; set; }
        public DateTime PrevStartShftDateTime { get; set; }
        public DateTime PrevEndShftDateTime { get; set; }
        public string WeekDate { get; set; }
        public string InputSource { get; set; }
        public string UserCulture { get; set; }
        public string rootPath { get; set; }
    }
}
