/*
 * Row of a client application with its client id, secret key, description, module and user,
 * soft-deleted through IsDelete; Id is its key.
 */
namespace eService.Data.Local.Models
{
    public class MstAuthorizedApps
    {
        public int Id { get; set; }
        public string ClientName { get; set; }
        public string ClientId { get; set; }
        public string ClientSecretKey { get; set; }
        public string Description { get; set; }
        public int ModuleId { get; set; }
        public int UserId { get; set; }
        public bool IsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
