using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Actual execution of a task as reported by a technician, set beside its estimated times. The
    /// DateTime fields are non-nullable, so a task not yet ended shows DateTime.MinValue, not null.
    /// </summary>
    public class ActualExecution
    {
        /// <summary>
        /// Gets or sets the ServiceOrder number.
        /// </summary>
        public string ServiceOrder { get; set; }
        /// <summary>
        /// Gets or sets the SOSegment number.
        /// </summary>
        public string SOSegment { get; set; }
        /// <summary>
        /// Gets or sets the task date.
        /// </summary>
        public DateTime TaskDate { get; set; }
        /// <summary>
        /// Gets or sets the technician.
        /// </summary>
        public string Technician { get; set; }
        /// <summary>
        /// Gets or sets the started task time.
        /// </summary>
        public DateTime TaskStartTime { get; set; }
        /// <summary>
        /// Gets or sets the ended task time.
        /// </summary>
        public DateTime TaskEndTime { get; set; }
        /// <summary>
        /// Gets or sets the estimated started task time.
        /// </summary>
        public DateTime TaskEstimatedStartTime {get; set;}
        /// <summary>
        /// Gets or sets the estimated ended  task time.
        /// </summary>
        public DateTime TaskEstimatedEndTime {get; set;}
        /// <summary>
        /// Gets or sets the task status.
        /// </summary>
        public string TaskStatus { get; set; }
        /// <summary>
        /// Gets or sets the started company number.
        /// </summary>
        public string StartedCompany { get; set; }
        /// <summary>
        /// Gets or sets the started service center code.
        /// </summary>
        public string StartedServiceCenter { get; set; }
        /// <summary>
        /// Gets or sets the registration date
        /// </summary>
        public DateTime RegistrationDate { get; set; }
        /// <summary>
        /// Gets or sets the task code
        /// </summary>
        public string TaskCode { get; set; }
    }
}
