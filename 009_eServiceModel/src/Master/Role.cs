/*
 * A role with its name, description, audit fields and flags, plus lists of module choices, menu
 * authorizations and dependent values. ModuleName and ModuleId hold a single module beside the
 * Modules list.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace eService.Model.Master
{
    public class Role
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string RoleDescription { get; set; }
        public List<SelectListItem> Modules { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// IsActive, IsSysRole and IsDelete are nullable bools, so null is a third state apart from
        /// true and false.
        /// </summary>
        public bool? IsActive { get; set; }
        public int TotalCount { get; set; }
        public List<RoleAuthorization> lstRoleAuth { get; set; }
        public List<RoleDependentValues> lstRoleDepVal { get; set; }
        public bool? IsSysRole { get; set; }
        public bool? IsDelete { get; set; }
        public string ModuleName { get; set; }
        public int ModuleId { get; set; }
    }
}
