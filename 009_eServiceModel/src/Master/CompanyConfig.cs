/*
 * Holds one company's employee shift type and shift hours, with audit fields.
 */
using System;
using System.ComponentModel;

namespace eService.Model.Master
{
    public class CompanyConfig
    {
        public int CompanyId { get; set; }

        /// <summary>
        /// The DisplayName values are key-like strings such as _LNMaster.Company, not readable
        /// labels. Changing them changes what any label lookup receives.
        /// </summary>
        [DisplayName("_LNMaster.Company")]
        public string Company { get; set; }

        [DisplayName("_LNCompany.EmployeeShiftType")]
        public string EmployeeShiftType { get; set; }

        [DisplayName("_LNCompany.EmployeeShiftHrs")]
        public int EmployeeShiftHrs { get; set; }

        public DateTime CreatedOn { get; set; } 
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
    }
}
