/*
 * Carries a sign-in request: a user name and password, plus optional tenant, email, txtCustCode,
 * Azure AD token and OTP values. It also holds a remember-me flag, the last activity time and a
 * super admin flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class Login
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string? TenantCode { get; set; }
        public string? Email { get; set; }
        public DateTime LastActivityDate { get; set; }
        public bool RememberMe { get; set; }
        public string? txtCustCode { get; set; }
        public string? azureAdToken { get; set; }
        public string? OTP { get; set; }

        /// <summary>
        /// Is Super Admin
        /// </summary>
        public bool IsSuper { get; set; }

    }
}
