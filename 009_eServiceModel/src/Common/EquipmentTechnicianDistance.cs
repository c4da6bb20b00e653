/*
 * Pairs an employee with a unit, holding a numeric distance, its measure as separate text, and a
 * last-updated time for each side.
 */
namespace eService.Model.Common
{
    public class EquipmentTechnicianDistance
    {
        public string EmployeeNo { get; set; }
        public string UnitNo { get; set; }
        public double Distance { get; set; }
        public string DistanceMeasure { get; set; }
        public DateTime EquipmentLastUpdated { get; set; }
        public DateTime TechnicianLastUpdated { get; set; }
        public bool IsAssociated { get; set; }
    }
}
