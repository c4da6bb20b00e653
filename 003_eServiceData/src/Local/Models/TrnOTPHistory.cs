/*
 * Records one OTP event for a MstOTPUserDetails row, with its creator and time.
 */
namespace eService.Data.Local.Models
{
    public class TrnOTPHistory
    {
        public int OTPHistoryId { get; set; }
        public int OTPUserDetailId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
