/*
 * Holds a segment's timeline as strings: who acted and when for creation, scheduling, completion,
 * each 4C step, costing and invoicing.
 */
using System.Collections.Generic;

namespace eService.Model.Common
{
    /// <summary>
    /// The class inherits DispatchedDetails and also holds a list of them, so one instance carries
    /// its own dispatch fields plus any others.
    /// </summary>
    public class SegmentLiveFeedDetails : DispatchedDetails
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string SegDesc { get; set; }
        public string CustCode { get; set; }
        public string CustDesc { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Every On field is a string, so any date formatting has to happen before the value is
        /// set.
        /// </summary>
        public string CreatedOn { get; set; }
        public string ScheduledBy { get; set; }
        public string ScheduledOn { get; set; }
        public List<DispatchedDetails> DispatchedDetails { get; set; }
        public string CompletedBy { get; set; }
        public string CompletedOn { get; set; }
        public string ComplaintBy { get; set; }
        public string ComplaintOn { get; set; }
        public string ComplaintDesc { get; set; }
        public string CauseBy { get; set; }
        public string CauseOn { get; set; }
        public string CorrectionBy { get; set; }
        public string CorrectionOn { get; set; }
        public string CoverageBy { get; set; }
        public string CoverageOn { get; set; }
        public string CostedBy { get; set; }
        public string CostedOn { get; set; }
        public string InvoicedBy { get; set; }
        public string InvoicedOn { get; set; }
    }
}
