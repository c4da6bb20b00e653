/*
 * Holds one resource on a segment with its service center, estimated start and finish plus start
 * and end date-times as strings, and decimal activity hours.
 */
namespace eService.Model.Common
{
    public class ServiceOrderAssignments
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string ResourceId { get; set; }
        public string ResourceName { get; set; }
        public string ServiceCenter { get; set; }
        public string ServiceCenterName { get; set; }
        public string EstimatedStartTime { get; set; }
        public string EstimatedFinishTime { get; set; }
        public string StartDateTime { get; set; }
        public string EndDateTime { get; set; }
        public decimal ActivityHours { get; set; }
    }
}
