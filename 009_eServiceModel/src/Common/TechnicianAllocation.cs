/*
 * Holds one planned technician slot on an order segment, with the times kept both as DateTime
 * values and as strings.
 */
namespace eService.Model.Common
{
    public class TechnicianAllocation
    {
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public string OrderNo { get; set; }
        public int SegmentNo { get; set; }
        public DateTime PlannedStartTime { get; set; }
        public DateTime PlannedEndTime { get; set; }
        public string PlannedStartDate { get; set; }
        public string PlannedEndDate { get; set; }
        /// <summary>
        /// Gives the fractional hours between start and end: 09:00 to 11:30 gives 2.5, and an end
        /// before the start gives a negative value.
        /// </summary>
        public double Duration => PlannedEndTime.Subtract(PlannedStartTime).TotalHours;
    }
}
