/*
 * Holds one reported latitude and longitude for an employee, with the time it was reported.
 */
using System;

namespace eService.Model.Common
{
    public class TechnicianLocation
    {
        public string EmployeeNo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime ReportedOn { get; set; }
    }
}
