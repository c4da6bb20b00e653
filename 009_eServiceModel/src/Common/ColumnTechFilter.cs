/*
 * Bundles what a technician filter needs: its column settings, skills, shifts, technicians,
 * foremen and the saved filter state. The foreman list reuses the Technician type.
 */
using eService.Model.Master;
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class ColumnTechFilter
    {
        public List<ColumnUserCustomize> lstColTechFilter { get; set; }
        public List<EmployeeSkills> skills { get; set; }
        public List<Shifts> shifts { get; set; }
        public List<Technician> technicians { get; set; }
        public List<Technician> foreman { get; set; }
        public TechFilterAllData techFilterSavedData { get; set; }
    }
}
