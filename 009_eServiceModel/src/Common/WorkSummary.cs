/*
 * Holds a Technician string and five double hour figures. Nothing here derives one value from
 * another.
 */
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Common
{
    public class WorkSummary
    {
        public string Technician { get; set; }
        public double TotalHours { get; set; }
        public double TotalPunchHours { get; set; }
        public double IdleHours { get; set; }
        public double BreakHours { get; set; }
        public double PaidBreakHours { get; set; }        
    }
}
