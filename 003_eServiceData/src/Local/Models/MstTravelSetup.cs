/*
 * A company's travel settings: whether travel hours and distance are captured, the default
 * address, weather and distance units, the travel task code, the record types for time and
 * distance, a cost component, and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class MstTravelSetup
    {
        public int TravelSetupId { get; set; }
        public string Company { get; set; }
        public bool CaptureTravelHours { get; set; }
        public string DefaultAddress { get; set; }
        public string WeatherUnit { get; set; }
        public string TravelTaskCode { get; set; }
        public string TravelTimeRecordType { get; set; }
        public bool CaptureTravelDistance { get; set; }
        public string DistanceUnit { get; set; }
        public string CostComponent { get; set; }
        public string TravelDistanceRecordType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
