/*
 * Holds one employee row for migration as strings, plus ValidationMsg and Reason text and a
 * nullable Id that stays null until assigned.
 */
namespace eService.Model.Migration
{
    public class EmployeeExcelModel
    {
        public string Username { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string Company { get; set; }
        public string Timezone { get; set; }
        public string EditionCode { get; set; }
        public string ValidationMsg { get; set; }
        public string Reason { get; set; }
        public int? Id { get; set; }
    }
}
