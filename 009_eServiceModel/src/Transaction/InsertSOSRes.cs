using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Result of inserting or resizing segment allocations. The Ask flags tell the caller to
    /// confirm with the user (holiday or past-time allocation) and resubmit, and the
    /// Allocation/Allow strings carry the settings that drove the check.
    /// </summary>
    public class InsertSOSRes
    {
        /// <summary>
        /// Gets or set the datainsertd value.
        /// </summary>
        public int DataInserted { get; set; }
        /// <summary>
        /// Gets or sets the AskHolidayConfirmation
        /// </summary>
        public bool AskHolidayConfirmation { get; set; }
        /// <summary>
        /// Gets or sets the HolidayType
        /// </summary>
        public string HolidayType { get; set; }
        /// <summary>
        /// Gets or sets the SOSList
        /// </summary>
        public string SOSList { get; set; }
        /// <summary>
        /// Gets or sets the AskPastTimeAllocation
        /// </summary>
        public bool AskPastTimeAllocation { get; set; }
        /// <summary>
        /// Gets or sets the StartAtCurrTime
        /// </summary>
        public string StartAtCurrTime { get; set; }
        /// <summary>
        /// Gets or sets the AllocationOnWeekOff
        /// </summary>
        public string AllocationOnWeekOff { get; set; }
        /// <summary>
        /// Gets or sets the AllocationOnHoliday
        /// </summary>
        public string AllocationOnHoliday { get; set; }
        /// <summary>
        /// Gets or sets the AllocationOnEmpLeave
        /// </summary>
        public string AllocationOnEmpLeave { get; set; }
        /// <summary>
        /// Gets or sets the AllowPastTimeAlloc
        /// </summary>
        public string AllowPastTimeAlloc { get; set; }
        /// <summary>
        /// Gets or sets the CurrentDateTime
        /// </summary>
        public DateTime CurrentDateTime { get; set; }
        /// <summary>
        /// Gets or sets the AllowResizeOrderValidationMsg
        /// </summary>
        public string AllowResizeOrderValidationMsg { get; set; }
        /// <summary>
        /// Gets or sets the Current Executed date time
        /// </summary>
        public DateTime CurrentExecutedDateTime { get; set; }
        /// <summary>
        /// Gets or sets the Total Est Hrs
        /// </summary>
        public double TotalEstHrs { get; set; }
    }
}
