/*
 * Holds one task on a segment with code, description, decimal estimated and actual hours, and a
 * work progress string.
 */
namespace eService.Model.Common
{
    public class ServiceOrderTasks
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string TaskCode { get; set; }
        public string TaskDescription { get; set; }
        public decimal EstimatedHours { get; set; }
        public decimal ActualHours { get; set; }
        public string WorkProgress { get; set; }
    }
}
