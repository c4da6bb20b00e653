/*
 * One sign-in session: the user name, a cookie hash, the reason, the login and logout addresses
 * and host names, browser details, and the login and logout times; LogoutOn is nullable.
 */
namespace eService.Data.Local.Models
{
    public class TrnSessionLog
    {
        public int SessionLogId { get; set; }
        public string UserName { get; set; }
        public int CookieHash { get; set; }
        public string Reason { get; set; }
        public string LoginIPAddr { get; set; }
        public string LoginHostName { get; set; }
        public string BrowserDetails { get; set; }
        public string LogoutIPAddr { get; set; }
        public string LogoutHostName { get; set; }
        public DateTime LoginOn { get; set; }
        public DateTime? LogoutOn { get; set; }
    }
}
