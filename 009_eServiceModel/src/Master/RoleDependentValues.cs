/*
 * Describes how one menu action depends on another: the action and its parent menu, whether the
 * dependency is enabled, the value it sets, and the dependent menu and action. Extra values go in
 * a string dictionary.
 */
using System.Collections.Generic;
namespace eService.Model.Master
{
    public class RoleDependentValues
    {
        public string RoleAuthorizationId { get; set; }
        public string RoleMenuId { get; set; }
        public string ActionId { get; set; }
        public int ParentId { get; set; }
        public string ParentMenuCode { get; set; }
        public bool DependentEnable { get; set; }
        public string DependentSetValue { get; set; }
        public string ActionName { get; set; }
        public string DependentRoleMenuId { get; set; }
        public string DependentActionId { get; set; }
        public string DependentRoleActionName { get; set; }
        public Dictionary<string, string> OtherDependantValues { get; set; }
    }
}
