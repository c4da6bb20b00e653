/*
 * Holds one notification setup for a module and functional point, scoped by company, optional
 * service center and country. It carries email and SMS To and Cc values, a default flag and audit
 * fields.
 */
using System;

namespace eService.Model.Master
{
    public class NotifSetup
    {
        public int NotifSetupId { get; set; }

        public int ModuleId { get; set; }

        public int FunctionalPointId { get; set; }

        public bool IsDefault { get; set; }

        public string Company { get; set; }

        /// <summary>
        /// ServiceCenter is the only nullable scope field; Company and CountryCode are not
        /// nullable.
        /// </summary>
        public string? ServiceCenter { get; set; }

        public string CountryCode { get; set; }

        public string EmailGenTo { get; set; }

        public string EmailGenCc { get; set; }

        public string SmsgenTo { get; set; }

        public string SmsgenCc { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
