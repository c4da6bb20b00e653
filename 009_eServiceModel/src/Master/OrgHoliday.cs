/*
 * Describes one organization holiday for a company, with its name, type, FromDate to ToDate range,
 * service center fields, delete flag, tenant code and audit fields. It also carries a list of
 * OrgHolidayMapping rows, each with its own company, service center and delete flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    /// <summary>
    /// Data structure for Organization Holiday
    /// </summary>
    public class OrgHoliday
    {
        public int OrgHolidayId { get; set; }

        [DisplayName("_LNMaster.Company")]
        public string Company { get; set; }

        /// <summary>
        /// HolidayName is the only Required property. When it is missing, validation reports the
        /// key-like message _LNValidations.V_HolidayName.
        /// </summary>
        [DisplayName("_LNMaster.HolidayName")]
        [Required(ErrorMessage = "_LNValidations.V_HolidayName")]
        public string HolidayName { get; set; }

        [DisplayName("_LNMaster.ServiceCenter")]
        public string ServiceCenter { get; set; }

        /// <summary>
        /// ServiceCenterDesc reuses the same display key as ServiceCenter, so both properties show
        /// the same label.
        /// </summary>
        [DisplayName("_LNMaster.ServiceCenter")]
        public string? ServiceCenterDesc { get; set; }

        public DateTime CreatedOn { get ;set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }

        public bool IsDelete { get; set; }

        /// <summary>
        /// CommaSeperatedSC is a single nullable string, separate from the listOrgHolidayMapping
        /// rows.
        /// </summary>
        public string? CommaSeperatedSC { get; set; }

        public string TenantCode { get; set; }
        public int TotalCount { get; set; }
        public List<OrgHolidayMapping> listOrgHolidayMapping { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string HolidayType { get; set; }
        public DateTime CacheFromDate { get; set; }
    }
}
