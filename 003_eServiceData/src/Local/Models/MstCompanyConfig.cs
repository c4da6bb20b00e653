/*
 * Per-company row holding an employee shift type and shift hours, with audit columns, keyed by
 * CompanyId.
 */
namespace eService.Data.Local.Models
{
    public class MstCompanyConfig
    {
        public int CompanyId { get; set; }
        public string Company { get; set; }
        public string EmployeeShiftType { get; set; }
        public int EmployeeShiftHrs { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
