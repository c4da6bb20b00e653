namespace eService.Web.Models
{
    /// <summary>
    /// Settings of the web front end: the tenant a login page opens with, and the address of the
    /// Web API it calls.
    /// </summary>
    public class MyConfiguration
    {
        public string TenantCode { get; set; }
        public string ServiceUrl { get; set; }
    }
}
