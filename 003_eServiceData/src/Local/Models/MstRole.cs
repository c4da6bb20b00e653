/*
 * A role with a name, a description and an optional module; IsSysRole and IsDelete are nullable
 * flags, and MstUserRole assigns roles to users by RoleId.
 */
namespace eService.Data.Local.Models
{
    public class MstRole
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string RoleDescription { get; set; }
        public bool IsActive { get; set; }
        public int? ModuleId { get; set; }
        public bool? IsSysRole { get; set; }
        public bool? IsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
