namespace eService.Web.Models
{
    /// <summary>
    /// Settings of the web front end: the tenant a login page opens with, and the address of the
    /// Web API it calls; for its login page, whether the one-time password (OTP) login is offered
    /// ("true"), the mail domains of the OTP users (comma-separated) and the minutes an OTP stays
    /// valid (the tenant's setting OTPExpireMins, which the login page cannot read before a login).
    /// </summary>
    public class MyConfiguration
    {
        public string TenantCode { get; set; }
        public string ServiceUrl { get; set; }
        public string OTPLoginEnabled { get; set; }
        public string OTPUserDomains { get; set; }
        public string OTPExpireMins { get; set; }
    }
}
