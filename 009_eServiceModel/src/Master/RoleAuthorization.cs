/*
 * One role's rights on one menu entry. Each of five actions (View, New, Edit, Delete, Authorize)
 * appears three ways: as a granted flag, an Enable flag and an Is...Check flag. Role and menu
 * details sit alongside, with ParentId and SortOrder for position.
 */
using System;
namespace eService.Model.Master
{
    public class RoleAuthorization
    {
        public int RoleAuthorizationId { get; set; }
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string RoleDescription { get; set; }
        public bool IsSysRole { get; set; }
        public int RoleMenuId { get; set; }
        /// <summary>
        /// The three flag sets are separate booleans with no link in this class, so setting View
        /// leaves EnableView and IsViewCheck unchanged.
        /// </summary>
        public bool View { get; set; }
        public bool New { get; set; }
        public bool Edit { get; set; }
        public bool Delete { get; set; }
        public bool Authorize { get; set; }
        public bool EnableView { get; set; }
        public bool EnableNew { get; set; }
        public bool EnableEdit { get; set; }
        public bool EnableDelete { get; set; }
        public bool EnableAuthorize { get; set; }
        public bool IsViewCheck { get; set; }
        public bool IsNewCheck { get; set; }
        public bool IsEditCheck { get; set; }
        public bool IsDeleteCheck { get; set; }
        public bool IsAuthorizeCheck { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string RoleMenuCode { get; set; }
        public string RoleMenuDescription { get; set; }
        public int ParentId { get; set; }
        public string ModuleName { get; set; }
        public int SortOrder { get; set; }
    }
}
