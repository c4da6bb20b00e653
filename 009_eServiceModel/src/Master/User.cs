/*
 * Record of a signed-in user: identity and employee link, role, culture, time zone, default
 * company and service center, tenant, email, image, JWT, activity time, default menu and tracing
 * settings.
 */
using System;
namespace eService.Model.Master
{
    public class User
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string ActualUserName { get; set; }
        public string LoginName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int RoleId { get; set; }
        public string Culture { get; set; }
        public string TimeZone { get; set; }
        public string DefaultServCenter { get; set; }
        public string DefaultCompany { get; set; }
        public string TenantCode { get; set; }
        /// <summary>
        /// UtcTime, LastActivityDate and IsSuperAdmin are nullable and may be null. IsActive is a
        /// plain bool and reads false when unset.
        /// </summary>
        public DateTime? UtcTime { get; set; }
        public int Count { get; set; }
        public string Email { get; set; }
        public string JwtToken { get; set; }
        public DateTime? LastActivityDate { get; set; }
        public string VdPath { get; set; }
        public bool IsActive { get; set; }
        public string UserImgPath { get; set; }
        /// <summary>
        /// Raw image bytes kept beside UserImgPath. Either one can be null.
        /// </summary>
        public byte[] UserImgData { get; set; }
        public bool? IsSuperAdmin { get; set; }
        public string DefaultMenu { get; set; }
        public string DefaultMenuUrl { get; set; }
        public bool IsNLogTracingEnable { get; set; }
        public string TracingModule { get; set; }
        public bool CheckLoginExist { get; set; }
        public string ErpDataLang { get; set; }
    }
}
