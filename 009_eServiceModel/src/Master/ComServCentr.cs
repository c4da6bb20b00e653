/*
 * Maps a user to a company and a service center, with optional default company and default service
 * center values and audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class ComServCentr
    {
        public int ComServCentrDtlId { get; set; }

        public int UserId { get; set; }

        public string Company { get; set; }

        public string ServiceCenter { get; set; }

        /// <summary>
        /// The default fields are nullable, unlike Company and ServiceCenter.
        /// </summary>
        public string? DefaultCompany { get; set; }

        public string? DefaultServiceCenter { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; } 

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
