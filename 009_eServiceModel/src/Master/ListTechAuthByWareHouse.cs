/*
 * Wraps a page of TechAuthByWareHouse rows with the employee, company and warehouse filter values.
 * It also carries search text, sort settings, a total count, the tenant code and the current user.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class ListTechAuthByWareHouse
    {
        /// <summary>
        /// Among the strings, only EmployeeCode, EmployeeName, WarrCod, Search and WareHouseSearch
        /// are nullable.
        /// </summary>
        public string? EmployeeCode { get; set; }
        public string Company { get; set; }
        public string? EmployeeName { get; set; }
        public string? WarrCod { get; set; }

        public List<TechAuthByWareHouse> listTechAuthByWareHouse { get; set; }
        public Pager Pager { get; set; }
        public string? Search { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public int TotalCount { get; set; }
        public string? WareHouseSearch { get; set; }
        public string TenantCode { get; set; }
        public string CurrentUser { get; set; }
    }
}
