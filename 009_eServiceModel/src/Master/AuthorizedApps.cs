/*
 * Holds one authorized application record with its client identifiers, module, audit fields and a
 * list of module choices for a selection control. TotalCount and ChkDuplicateRecord are carried on
 * the same object beside the row data.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;

namespace eService.Model.Master
{
    public class AuthorizedApps
    {
        /// <summary>
        /// Starts Modules as an empty list, so a new instance can be enumerated without a null
        /// check.
        /// </summary>
        public AuthorizedApps()
        {
            Modules = new List<SelectListItem>();
        }
        public int Id { get; set; }
        public string? ClientName { get; set; }
        public int ModuleId { get; set; }
        public string? ModuleName { get; set; }
        public string? Description { get; set; }
        public string? ClientId { get; set; }
        public string? ClientSecretKey { get; set; }
        public int UserId { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string? TenantCode { get; set; }
        public string? EmployeeCode { get; set; }
        public List<SelectListItem> Modules { get; set; }
        public int TotalCount { get; set; }
        public bool ChkDuplicateRecord { get; set; }
    }
}
