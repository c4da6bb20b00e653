/*
 * Holds an employee's code, name, email and user account with one company and service center. It
 * also carries an optional super admin flag and a list of Common.ServiceCenter entries mapped to
 * the employee.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class EmployeeSCDetails
    {
        public string EmployeeCode { get; set; }

        public string EmployeeName { get; set; }

        public string EmailId { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public string Company { get; set; }

        public string ServiceCenter { get; set; }

        public bool? IsSuperAdmin { get; set; }

        public List<Common.ServiceCenter> MappedDetails { get; set; }
    }
}
