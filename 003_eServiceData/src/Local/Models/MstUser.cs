/*
 * One application user: the sign-in name, password, email and employee code, preferences such as
 * culture, default menu, shift and time zone, the mobile device token and type, the directory and
 * admin flags, activity dates, and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class MstUser
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string EmployeeCode { get; set; }
        public string Culture { get; set; }
        public string DefaultMenu { get; set; }
        public string ErpDataLang { get; set; }
        public string Shift { get; set; }
        public string TechnicianType { get; set; }
        public string TimeZone { get; set; }
        public string PrincipleName { get; set; }
        public string MobileDeviceToken { get; set; }
        public string MobileDeviceType { get; set; }
        public string IxberiaDistributerId { get; set; }
        public string IxberiaUserId { get; set; }
        /// <summary>
        /// IsActive and IsDelete are required, while the directory, admin and mobile view flags
        /// below are nullable, so null is a third state besides true and false.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsDelete { get; set; }
        public bool? IsADUser { get; set; }
        public bool? IsAzureADuser { get; set; }
        public bool? IsSuperAdmin { get; set; }
        public bool? MobileView { get; set; }
        public DateTime? InActiveDate { get; set; }
        public DateTime? LastActivityDate { get; set; }
        public DateTime? ForgotPwrdLinkDate { get; set; }
        /// <summary>
        /// Unlike the other dates, DeletedDate is not nullable, so a user who was never deleted
        /// still carries a value here, which is DateTime.MinValue if nothing is set.
        /// </summary>
        public DateTime DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
