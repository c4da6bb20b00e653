/*
 * Extends User for user management with technician type, shift, mobile device fields, the IsADUser
 * and IsAzureADUser flags, company and service center links, cultures, modules, editions, roles
 * and user roles, plus validation flags and a message.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace eService.Model.Master
{
    public class UserDetails : User
    {
        public string TechnicianType { get; set; }
        /// <summary>
        /// EmployeeName, IsActive and DefaultMenu are declared again here, which hides the User
        /// members of the same names. Code that holds this object as a User reads and writes the
        /// base copies, which are separate values from these.
        /// </summary>
        public string EmployeeName { get; set; }
        public bool IsActive { get; set; }
        public bool IsSysRole { get; set; }
        public string IxberiaDistributerId { get; set; }
        public string IxberiaUserId { get; set; }
        public string Shift { get; set; }
        public bool? MobileView { get; set; }
        public string MobileDeviceToken { get; set; }
        public string MobileDeviceType { get; set; }
        public string DefaultMenu { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int TotalCount { get; set; }
        public bool? IsADUser { get; set; }
        public List<ComServCentr> listComServCentr { get; set; }
        public List<Culture> ListCulture { get; set; }
        public bool UserExists { get; set; }
        public bool ValidateLnk { get; set; }
        public string PrincipleName { get; set; }
        public List<SelectListItem> Modules { get; set; }
        public List<Edition> Edition { get; set; }
        public List<Role> Roles { get; set; }
        public List<UserRole> UserRoles { get; set; }
        public bool? IsAzureADUser { get; set; }
        public string ValidationMsg { get; set; }
    }
}
