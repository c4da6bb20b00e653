/*
 * Holds travel settings: whether travel hours and distance are captured, plus the related units,
 * codes, record types and address strings.
 */
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Common
{
    public class TravelSetup
    {
        public int TravelSetupId { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// Both capture flags default to false when not assigned.
        /// </summary>
        public bool CaptureTravelHours { get; set; }
        public string DefaultAddress { get; set; }
        public string WeatherUnit { get; set; }
        public string TravelTaskCode { get; set; }
        public string TravelTimeRecordType { get; set; }
        public bool CaptureTravelDistance { get; set; }
        public string DistanceUnit { get; set; }
        public string CostComponent { get; set; }
        public string TravelDistanceRecordType { get; set; }
        public string User { get; set; }
    }
}
