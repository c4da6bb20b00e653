using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Reduced segment data for map pins. SchHours is a string, as on ServiceOrderSegment.
    /// </summary>
    public class SOSMapView
    {
        /// <summary>
        /// Gets or sets the service order number.
        /// </summary>
        public string SONo { get; set; }
        /// <summary>
        /// Gets or sets the service order segment number.
        /// </summary>
        public string SOSNo { get; set; }
        /// <summary>
        /// Gets or sets the status description of the service order segment.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Gets or sets the start date of the service order segment.
        /// </summary>
        public DateTime SDate { get; set; }
        /// <summary>
        /// Gets or sets the end date of the service order segment.
        /// </summary>
        public DateTime EDate { get; set; }
        /// <summary>
        /// Gets or sets the customer code of the service order segment.
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// Gets or sets the customer name of the service order segment.
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// Gets or sets the scheduled hours of the service order segment.
        /// </summary>
        public string SchHours { get; set; }
        /// <summary>
        /// Gets or sets the worksite address of the service order segment.
        /// </summary>
        public string WorksiteAddress { get; set; }
        /// <summary>
        /// Gets or sets the Unit Number of the service order segment.
        /// </summary>
        public string UnitNo { get; set; }
    }
}
