/*
 * An employee's time zone with a device token and device type, all strings.
 */
namespace eService.Model.Common
{
    public class EmployeeDeviceDetails
    {
        public string EmployeeTimeZone { get; set; }
        public string DeviceToken { get; set; }
        public string DeviceType { get; set; }
    }
}
