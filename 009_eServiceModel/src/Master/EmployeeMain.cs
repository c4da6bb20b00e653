using System;

namespace eService.Model.Master
{
    /// <summary>
    /// Base employee record of the employee list; EmployeeDetails adds contact data.
    /// </summary>
    public class EmployeeMain
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string ServiceCenter { get; set; }
        public string ExtendStatus { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int TotalCount { get; set; }
    }
}
