/*
 * Stores one distributor's identifiers, password, Cssurl and callback URL, together with audit
 * fields.
 */
using System;

namespace eService.Model.Master
{
    public class CSSIxberiaDistributor
    {
        public int IxberiaDistributorId { get; set; }

        public string Distributor { get; set; }

        public string? DistributorId { get; set; }

        public string? DistributorPassword { get; set; }

        public string? Cssurl { get; set; }

        public string? CallbackUrl { get; set; }

        /// <summary>
        /// IsDeleted is only a stored flag, and this class applies no rule to it.
        /// </summary>
        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; } 
        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
