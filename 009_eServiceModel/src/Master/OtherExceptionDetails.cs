/*
 * Groups the extra details of an exception as strings: source, target site, type, HResult code,
 * system time zone, login, company and service centers.
 */
namespace eService.Model.Master
{
    /// <summary>
    /// Structure for "Exceptiondetails"
    /// </summary>
    public class OtherExceptionDetails
    {
        public string Source { get; set; }
        public string TargetSite { get; set; }
        public string ExceptionType { get; set; }
        public string ErrorHResultCode { get; set; }

        public string SysTimeZone { get; set; }
        public string LoginId { get; set; }
        public string Company { get; set; }
        public string ServiceCenters { get; set; }
    }
}
