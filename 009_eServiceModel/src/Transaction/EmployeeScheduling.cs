using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using eService.Model.Common;
using eService.Model.Master;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Screen model for the technician scheduling board; each list is filled independently, so any
    /// of them may be null when its data was not loaded.
    /// </summary>
    public class EmployeeScheduling
    {
        /// <summary>
        ///  Gets or sets the list of employee assignment records.
        ///  This property holds a collection of assignments related to employees,
        ///  typically including details such as responsibilities, projects, or task allocations.
        /// </summary>
        public List<EmpAssignment> EmpAssignmentList { get; set; }
        /// <summary>
        ///  Gets or sets the list of employee details.
        ///  This property contains a collection of employee records, representing the employees within a service center
        ///  or specific context where employee assignments and details are being managed.
        /// </summary>
        public List<Employee> EmployeeList { get; set; }
        /// <summary>
        /// Gets or sets the pager object used for pagination.
        /// </summary>
        public Pager Pager { get; set; }
        /// <summary>
        ///  Represents a list of employees scheduled for leave.
        /// </summary>
        public List<EmployeeLeave> EmployeeLeaveList { get; set; }
        /// <summary>
        ///  Gets or sets the list of organisation holidays.
        /// </summary>
        public List<OrgHoliday> OrgHoildayList { get; set; }
        /// <summary>
        ///  Gets or sets the code representing the list of employees as a string.
        /// </summary>
        public string EmployeeCodeList { get; set; }
        /// <summary>
        ///  Gets or sets the name associated with the SOS (Service Order Segment) Event.
        /// </summary>
        public string SOSEventName { get; set; }
        /// <summary>
        ///  Gets or sets the list of employee shifts.
        /// </summary>
        public List<EmployeeShifts> EmployeeShifts { get; set; }
        /// <summary>
        ///  Gets or sets a value indicating whether an advanced filter is applied.
        /// </summary>
        public bool IsAdvFilterApplied { get; set; }
        /// <summary>
        ///  Gets or sets the current date.
        /// </summary>
        public DateTime CurrentDate { get; set; }
        /// <summary>
        ///  Gets or sets a value indicating whether a suitable technician filter is applied.
        /// </summary>
        public bool IsSuitTechFilterApplied { get; set; }
        /// <summary>
        ///  Gets or sets the list of actual execution details related to service orders.
        /// </summary>
        public List<ActualExecution> ActualExecution { get; set; }
        /// <summary>
        ///  Gets or sets the saved search query for technicians.
        ///  This property holds the search criteria that can be saved for future queries related to technicians.
        /// </summary>
        public string TechSavedSearch { get; set; } = "";

    }
}
