/*
 * A shift's start and end as strings for a service center. ShiftID is nullable.
 */
namespace eService.Model.Master
{
    public class Shifts
    {
        public int? ShiftID { get; set; }
        public string ShiftStart { get; set; }
        public string ShiftEnd { get; set; }
        public string ServCntrCode { get; set; }
        public string ServiceCenter { get; set; }
    }
}
