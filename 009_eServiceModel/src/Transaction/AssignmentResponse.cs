using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Per-segment outcome of an assignment request. The dates are nullable because a rejected or
    /// failed assignment has no schedule; ExceptionOcurred carries the error text in that case.
    /// </summary>
    public class AssignmentResponse
    {
        /// <summary>
        /// Gets or sets the work order number.
        /// </summary>
        public string WorkOrder { get; set; }
        /// <summary>
        /// Gets or sets the work order Segment number.
        /// </summary>
        public string Segment { get; set; }
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }
        /// <summary>
        /// Gets or sets the status of the assignment.
        /// </summary>
        public string AssignmentStatus { get; set; }
        /// <summary>
        /// Gets or sets the date of the assignment.
        /// </summary>
        public DateTime? AssignmentDate { get; set; }
        /// <summary>
        /// Gets or sets the end date of the assignment.
        /// </summary>
        public DateTime? AssignmentEndDate { get; set; }
        /// <summary>
        /// Gets or sets the start date of the first assignment.
        /// </summary>
        public DateTime? FirstAssignedStartDate{ get; set; }
        /// <summary>
        /// Gets or sets the end date of the first assignment.
        /// </summary>
        public DateTime? FirstAssignedEndDate { get; set; }
        /// <summary>
        /// Gets or sets the Exception Occurred.
        /// </summary>
        public string ExceptionOcurred { get; set; }
    }
}
