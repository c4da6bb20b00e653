/*
 * Holds one company and service center row with a description, a delete flag, a tenant code and
 * audit fields. OrgHoliday carries a list of these rows.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class OrgHolidayMapping
    {
        public int OrgHolidayMappingId { get; set; }

        [DisplayName("_LNMaster.Company")]
        public string Company { get; set; }

        [DisplayName("_LNMaster.ServiceCenter")]
        public string ServiceCenter { get; set; }

        [DisplayName("_LNMaster.ServiceCenter")]
        public string? ServiceCenterDesc { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }

        /// <summary>
        /// IsDelete is a plain bool, so an unset row reads false.
        /// </summary>
        public bool IsDelete { get; set; }

        public string TenantCode { get; set; }
    }
}
