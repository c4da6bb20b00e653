using System.Collections.Generic;

namespace eService.Model.Transaction
{
    /// <summary>
    /// One technician plotted on the map, with the segments assigned to them. Lat and Long are
    /// doubles, so an unset position reads as 0,0 rather than null.
    /// </summary>
    public class EmployeeMapView
    {
        /// <summary>
        /// Gets or sets the employee code.
        /// </summary>
        public string EmpCode { get; set; }
        /// <summary>
        /// Gets or sets the employee name.
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// Gets or sets the foreman.
        /// </summary>
        public string Foreman { get; set; }
        /// <summary>
        /// Gets or sets the foreman name.
        /// </summary>
        public string ForemanName { get; set; }
        /// <summary>
        /// Gets or sets the service center.
        /// </summary>
        public string ServCntr { get; set; }
        /// <summary>
        /// Gets or sets the service center description.
        /// </summary>
        public string ServCntrDesc { get; set; }
        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        public double Long { get; set; }
        /// <summary>
        /// Gets or sets the date and time of the last update.
        /// </summary>
        public string LastUpdatedOn { get; set; }
        /// <summary>
        /// Gets or sets the file path for the employee's image.
        /// </summary>
        public string ImageFilePath { get; set; }
        /// <summary>
        /// Gets or sets the list of service order assignments.
        /// </summary>
        public List<EmpAssignmentBase> AssignList { get; set; }
    }
}
