/*
 * Describes one technician assignment row for reporting: employee, order and customer identifiers,
 * a scheduled SDate to EDate span, hour figures, status text and executing service centre codes.
 * All values are plain settable properties filled by whatever builds the report.
 */
using System;

namespace eService.Model.Report
{
    public class TechAssignReport
    {
        public int rn { get; set; }
        public string EmpCode { get; set; }
        public string SONo { get; set; }
        public int SOSNo { get; set; }
        public DateTime SDate { get; set; }
        public DateTime EDate { get; set; }
        public string SOSStatus { get; set; }
        public string CustName { get; set; }
        public string CustCode { get; set; }
        public string ServCntr { get; set; }
        public string ServCntrDesc { get; set; }
        public string EmpName { get; set; }
        /// <summary>
        /// ActHours, SchHours, EstHours and Variance are independent doubles; Variance is stored as
        /// given and is not computed from the other hours here.
        /// </summary>
        public double ActHours { get; set; }
        public double SchHours { get; set; }
        public double EstHours { get; set; }
        public double Variance { get; set; }
        public string PrmsDate { get; set; }
        public string ModelNo { get; set;}
        public string BOParts { get; set; }
        public string JobCode { get; set; }
        public string JobDesc { get; set; }
        public string TimeSpent { get; set;}
        public string AcceptRejectStatus { get; set;}
        public double ShiftDuration { get; set; }
        /// <summary>
        /// isOverlapped is an int rather than a bool, so any integer value can appear, not only 0
        /// and 1.
        /// </summary>
        public int isOverlapped { get; set; }
        public string SegmentType { get; set; }
        public string SerialNo { get; set; }
        public string SegDesc { get; set; }
        public string CustPO { get; set; }
        public string InvToCustName { get; set; }
        public int LineNo { get; set; }
        public bool IsMonthlyOrder { get; set; }
        public string Action { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Status { get; set; }
        public string ExeServCntr { get; set; }
        public string ExeServCntrDesc { get; set; }
    }



}
