/*
 * Assigns one role to one user under an edition id, joined by UserId and RoleId, with an IsDelete
 * flag and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class MstUserRole
    {
        public int UserRoleId { get; set; }
        public int UserId { get; set; }
        public int RoleId { get; set; }
        public int EditionId { get; set; }
        public bool IsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
