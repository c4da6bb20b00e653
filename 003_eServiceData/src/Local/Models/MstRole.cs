namespace eService.Data.Local.Models
{
    public class MstRole
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string RoleDescription { get; set; }
        public bool IsActive { get; set; }
        public int? ModuleId { get; set; }
    }
}
