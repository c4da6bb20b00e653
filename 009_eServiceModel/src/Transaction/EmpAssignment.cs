using System;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Assignment of a technician to a segment on the scheduling board, extending the base key and
    /// timing fields with display, recurrence and conflict flags. Here the hours are doubles and
    /// BOParts is a string, the reverse of ServiceOrderSegment, so values copied between the two
    /// need conversion.
    /// </summary>
    public class EmpAssignment : EmpAssignmentBase
    {
        public string ServCntr { get; set; }
        public string EmpName { get; set; }
        public double ActHours { get; set; }
        public double SchHours { get; set; }
        public double EstHours { get; set; }
        public DateTime PrmsDate { get; set; }
        public String AcceptRejectStatus { get; set; }
        public String UnitNo { get; set; }
        public string ModelNo { get; set; }
        public string ModelDesc { get; set; }
        public string BOParts { get; set; }
        public string ContactFName { get; set; }
        public string ContactLName { get; set; }
        public string Telephone { get; set; }
        public string JobCode { get; set; }
        public string JobDesc { get; set; }
        public string IsBlockedCredit { get; set; }
        public string IsBlockedEstSeg { get; set; }
        /// <summary>
        /// To check weather the selected segments are started or Not
        /// </summary>
        public bool Started { get; set; }
        public string Reason { get; set; }
        public string Tooltip { get; set; }
        public int TechId { get; set; }
        /// <summary>
        /// Recurrence fields describe a repeating assignment. RecurStartDate and RecurEndDate are
        /// null for a one-off assignment.
        /// </summary>
        public int RecurId { get; set; }
        public string Source { get; set; }
        public string RecurType { get; set; }
        public int RecurInterval { get; set; }
        public string RecurDays { get; set; }
        public DateTime? RecurStartDate { get; set; }
        public DateTime? RecurEndDate { get; set; }
        /// <summary>
        ///  IsOverallocated property find weather the technician has more than 
        /// one task in the selected date range
        /// </summary>
        public bool IsOverallocated { get; set; }
        /// <summary>
        /// IsOverLapped finds weathre there is another technician is assigned 
        /// for the the same task in the selected date range.
        /// </summary>
        public bool IsOverLapped { get; set; }
        /// <summary>
        /// IsTechSOSBeyondSchHrs property can be used to identify whether the SOS assignment or resizing is beyond the technician's scheduled hours.
        /// </summary>
        public bool IsTechSOSBeyondSchHrs { get; set; }
        /// <summary>
        /// Gets or sets the customer reference.
        /// </summary>
        public string CustRef { get; set; }
        /// <summary>
        /// Gets or sets the machine location used on the work order map.
        /// </summary>
        public string MachineLocation { get; set; }
        public string ExeServCntr { get; set; }
    }
}
