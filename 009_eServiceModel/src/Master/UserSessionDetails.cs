/*
 * Login session record: login and logout IP addresses and host names, browser details, a reason,
 * the user name, the tenant and an int CookieHash.
 */
namespace eService.Model.Master
{
    public class UserSessionDetails
    {
        public string LoginIPAddr { get; set; }
        public int CookieHash { get; set; }
        public string Reason { get; set; }
        public string LoginHostName { get; set; }
        public string BrowserDetails { get; set; }
        public string UserName { get; set; }
        public string LogoutIPAddr { get; set; }
        public string LogoutHostName { get; set; }
        public string TenantCode { get; set; }
    }
}
