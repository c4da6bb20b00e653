/*
 * Extends EmployeeMain with an employee's email, culture, mobile numbers, country code and
 * company. It also holds the code, name, culture and email of the employee's foreman.
 */
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class EmployeeDetails : EmployeeMain
    {
        public string? EmployeeEmail { get; set; }
        /// <summary>
        /// NonServiceEmployee is a nullable int rather than a bool, so it can be left unset.
        /// </summary>
        public int? NonServiceEmployee { get; set; }
        public string? EmpCulture { get; set; }
        public string? ForemanCode { get; set; }
        public string? ForemanName { get; set; }
        public string? ForemanCulture { get; set; }
        public string? ForemanEmailId { get; set; }
        public string? EmpMobile1 { get; set; }
        public string? EmpMobile2 { get; set; }
        public string? CountryCode { get; set; }
        public string? Company { get; set; }
    }
}
