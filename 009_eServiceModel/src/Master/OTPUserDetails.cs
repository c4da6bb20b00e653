using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;

namespace eService.Model.Master
{
    /// <summary>
    /// OTP User Details
    /// </summary>
    public class OTPUserDetails
    {
        /// <summary>
        /// Gets the Tenant Code
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// Gets the OTPUserDetailId
        /// </summary>
        public int OTPUserDetailId { get; set; }

        /// <summary>
        /// Gets the Email Id
        /// </summary>
        public string? Email { get; set; }

        /// <summary>
        /// Gets the Phone No
        /// </summary>
        public string? Phone { get; set; }

        /// <summary>
        /// Gets the OTP
        /// </summary>
        public string OTP { get; set; }

        /// <summary>
        /// Gets the OTP Created On
        /// </summary>
        public DateTime OTPCreatedOn { get; set; }

        /// <summary>
        /// Gets the Created On
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets the Created By
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets the Modified On
        /// </summary>
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// Gets the Modified By
        /// </summary>
        public string? ModifiedBy { get; set; }

        /// <summary>
        /// Gets the IsActive
        /// </summary>
        public bool? IsActive { get; set; }
        /// <summary>
        /// Fields below support the OTP admin screen rather than the stored OTP row.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Dropdown of super users; not initialized here, so null until filled.
        /// </summary>
        public List<SelectListItem> SuperUsers { get; set; }
        /// <summary>
        /// Previous email, kept for comparison when the address is changed.
        /// </summary>
        public string ExistingEmail { get; set; }
    }
}
