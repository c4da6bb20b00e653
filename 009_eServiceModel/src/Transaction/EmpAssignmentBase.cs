/*
 * Holds the shared fields of a technician's assignment to a segment line. EmpAssignment derives
 * from it, and EmployeeMapView keeps a list of it.
 */
using System;

namespace eService.Model.Transaction
{
    public class EmpAssignmentBase
    {
        public string EmpCode { get; set; }
        public string SONo { get; set; }
        public int SOSNo { get; set; }
        public int LineNo { get; set; }
        /// <summary>
        /// DateTime cannot be null, so an unset date stays DateTime.MinValue.
        /// </summary>
        public DateTime SDate { get; set; }
        public DateTime EDate { get; set; }
        public string SOSStatus { get; set; }
        public string CustName { get; set; }
        public int Priority { get; set; }

        public string MachineNo { get; set; }
        public string CustCode { get; set; }
    }
}
