/*
 * Position of a unit as latitude and longitude doubles, with an address and the time it was
 * reported.
 */
using System;

namespace eService.Model.Common
{
    public class EquipmentLocation
    {
        public string UnitNo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string EquipmentAddress { get; set; }
        public DateTime ReportedOn { get; set; }
    }
}
