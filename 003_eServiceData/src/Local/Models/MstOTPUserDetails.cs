/*
 * One user's one-time password record: contact details, the OTP and when it was created, a
 * nullable active flag and audit stamps; TrnOTPHistory rows refer to it by OTPUserDetailId.
 */
namespace eService.Data.Local.Models
{
    public class MstOTPUserDetails
    {
        public int OTPUserDetailId { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string OTP { get; set; }
        public DateTime OTPCreatedOn { get; set; }
        public bool? IsActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
