/*
 * Row of an AppUserId key and an AppUserName.
 */
namespace eService.Data.Local.Models
{
    public class MstAuthorizedAppsUser
    {
        public int AppUserId { get; set; }
        public string AppUserName { get; set; }
    }
}
