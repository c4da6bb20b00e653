using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Timesheet line for a technician's task. The duration is split into Days, Hours and Minutes;
    /// for example 1 day 2 hours 30 minutes is 26.5 hours in total.
    /// </summary>
    public class TechnicianTimesheet
    {
        /// <summary>
        /// Gets or sets technician.
        /// </summary>
        public string Technician { get; set; }
        /// <summary>
        /// Gets or sets the technician name.
        /// </summary>
        public string TechnicianName { get; set; }
        /// <summary>
        /// Gets or sets the employee shift.
        /// </summary>
        public string Shift { get; set; }
        /// <summary>
        /// Gets or sets the task.
        /// </summary>
        public string Task { get; set; }
        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Gets or sets the days.
        /// </summary>
        public int Days { get; set; }
        /// <summary>
        /// Gets or sets the hours.
        /// </summary>
        public int Hours { get; set; }
        /// <summary>
        /// gets or sets the minutes.
        /// </summary>
        public int Minutes { get; set; }
    }
}
