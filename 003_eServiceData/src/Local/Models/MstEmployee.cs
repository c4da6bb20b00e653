/*
 * Employee row. The repository matches it to users by EmployeeCode, which nothing in this model
 * makes unique.
 */
namespace eService.Data.Local.Models
{
    public class MstEmployee
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Company { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
