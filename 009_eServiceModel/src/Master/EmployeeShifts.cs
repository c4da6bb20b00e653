namespace eService.Model.Master
{
    /// <summary>
    /// Data structure for employee shifts
    /// </summary>
    public class EmployeeShifts
    {
        public string EmpCode { get; set; }

        public string? Shifts { get; set; }

        public string ShiftName { get; set; }

        /// <summary>
        /// Week-off and week date are held as strings, not parsed dates.
        /// </summary>
        public string WeekOff { get; set; }

        public string WeekDate { get; set; }

    }
}
