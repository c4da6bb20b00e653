using eService.Model.Common;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Represents a manual allocation request for scheduling service orders.
    /// </summary>
    public class ManualAllocation
    {
        /// <summary>
        /// Gets or sets the current user name.
        /// </summary>
        public string? UserName { get; set; }
        /// <summary>
        /// Gets or sets the tenant code.
        /// </summary>
        public string? TenantCode { get; set; }
        /// <summary>
        /// Gets or sets the ERP system language.
        /// </summary>
        public string? ERPLanguage { get; set; }
        /// <summary>
        /// Gets or sets the time zone for scheduling.
        /// </summary>
        public string? Timezone { get; set; }
        /// <summary>
        /// Gets or sets the call origin (e.g., MECS, ESlate, API).
        /// </summary>
        public string? CallFrom { get; set; }
        /// <summary>
        /// Gets or sets the company code.
        /// </summary>
        public string? Company { get; set; }
        /// <summary>
        /// Gets or sets the service center code.
        /// </summary>
        public string? ServiceCenter { get; set; }
        /// <summary>
        /// Gets or sets the service center description.
        /// </summary>
        public string? ServiceCenterDesc { get; set; }
        /// <summary>
        /// Gets or sets the technician ID or comma-separated list.
        /// </summary>
        public string? Technicians { get; set; }
        /// <summary>
        /// Gets or sets the service order number.
        /// </summary>
        public string? ServiceOrder { get; set; }
        /// <summary>
        /// Gets or sets the start date for allocation.
        /// </summary>
        public string? StartDate { get; set; }
        /// <summary>
        /// Gets or sets the end date for allocation.
        /// </summary>
        public string? EndDate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the allocation is recurring.
        /// </summary>
        public bool IsRecurrence { get; set; }
        /// <summary>
        /// Gets or sets the recurrence type.
        /// </summary>
        public string? RecurrenceType { get; set; }
        /// <summary>
        /// Gets or sets the interval for recurrence (e.g., every N days/weeks).
        /// </summary>
        public int RepeatsIn { get; set; }
        /// <summary>
        /// Gets or sets the days of the week for weekly recurrence.
        /// </summary>
        public string? RepeatWeekDays { get; set; }
        /// <summary>
        /// Gets or sets the start time for allocation.
        /// </summary>
        public string? StartTime { get; set; }
        /// <summary>
        /// Gets or sets the end time for allocation.
        /// </summary>
        public string? EndTime { get; set; }
        /// <summary>
        /// Gets or sets the duration for allocation.
        /// </summary>
        public string? Duration { get; set; }
        /// <summary>
        /// Gets or sets the start date for recurrence end.
        /// </summary>
        public string? RecurrenceStart { get; set; }
        /// <summary>
        /// Gets or sets the end date for recurrence end.
        /// </summary>
        public string? RecurrenceEnd { get; set; }
        /// <summary>
        /// Gets or sets the current user for tracking changes.
        /// </summary>
        public string? CurrentUser { get; set; }
        /// <summary>
        /// Gets or sets whether pending notification is required.
        /// </summary>
        public string? IsPendingNotification { get; set; }
        /// <summary>
        /// Gets or sets the user culture info.
        /// </summary>
        public string? UserCulture { get; set; }
        /// <summary>
        /// Gets or sets the execution service center code.
        /// </summary>
        public string? ExeServiceCenter { get; set; }
        /// <summary>
        /// Gets or sets the execution service center description.
        /// </summary>
        public string? ExeServiceCenterDesc { get; set; }
        /// <summary>
        /// Gets or sets the root path for file operations.
        /// </summary>
        public string? rootPath { get; set; }
    }
}
