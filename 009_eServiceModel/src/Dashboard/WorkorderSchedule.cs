/*
 * A work order's number and status, the technician's name and number, and the assignment time held
 * as a string.
 */
namespace eService.Model.Dashboard
{
    public class WorkorderSchedule
    {
        public string WorkOrderNumber { get; set; }
        public string Status { get; set; }
        public string TechnicianName { get; set; }
        public string TechnicianNumber { get; set; }
        public string AssignmentDateTime { get; set; }
    }
}
