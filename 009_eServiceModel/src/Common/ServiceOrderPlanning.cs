/*
 * Holds planning data for a segment as strings: activity number, planned date, status and further
 * reference numbers.
 */
namespace eService.Model.Common
{
    public class ServiceOrderPlanning
    {
        public string ActivityNo { get; set; }
        public string PlannedDate { get; set; }
        public string ServEvtNo { get; set; }
        public string RampContNo { get; set; }
        public string Status { get; set; }
        public string RampContSegNo { get; set; }
    }
}
