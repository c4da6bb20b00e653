namespace eService.Data.Local.Models
{
    public class MstRoleMenu
    {
        public int RoleMenuId { get; set; }
        public string RoleMenuCode { get; set; }
        public string RoleMenuDescription { get; set; }
        public int ParentId { get; set; }
    }
}
