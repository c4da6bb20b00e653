/*
 * Records who dispatched, when, the start, end and duration, and the technician's code and name.
 * Every field is a string, including the times and the duration.
 */
namespace eService.Model.Common
{
    public class DispatchedDetails
    {
        public string DispatchedBy { get; set; }
        public string DispatchedOn { get; set; }
        public string DispatchedStart { get; set; }
        public string DispatchedEnd { get; set; }
        public string DispatchedDuration { get; set; }
        public string DispatchedTechCode { get; set; }
        public string DispatchedTechName { get; set; }
    }
}
