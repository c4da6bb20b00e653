/*
 * Device type row; GetDeviceType returns the whole table.
 */
namespace eService.Data.Local.Models
{
    public class MstDeviceType
    {
        public int DeviceId { get; set; }
        public string DeviceType { get; set; }
    }
}
