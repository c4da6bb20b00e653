/*
 * A role menu entry with a code, description, parent id and optional module and order; its
 * nullable flags give which rights apply to it, together with EETeVAAccess.
 */
namespace eService.Data.Local.Models
{
    public class MstRoleMenu
    {
        public int RoleMenuId { get; set; }
        public string RoleMenuCode { get; set; }
        public string RoleMenuDescription { get; set; }
        public int ParentId { get; set; }
        public int? ModuleId { get; set; }
        public int? SortOrder { get; set; }
        public bool? View { get; set; }
        public bool? New { get; set; }
        public bool? Edit { get; set; }
        public bool? Delete { get; set; }
        public bool? Authorize { get; set; }
        public bool? EETeVAAccess { get; set; }
    }
}
