/*
 * Holds one authorized app user: its numeric id and name.
 */
namespace eService.Model.Master
{
    public class AuthorizedAppsUsers
    {
        public int AppUserId { get; set; }
        public string AppUserName { get; set; }
    }
}
