/*
 * Carries one time entry as flat string properties: order, segment, task and employee keys, start,
 * end, scheduled and rounded times, hours, reason and source, plus premium codes and a block of
 * per-entry flags and comments. Every value, including times, hours and flags, is text, so the
 * code that builds or reads it does all parsing.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Service
{
    public class AddEditDeleteData
    {
        public string serviceOrder { get; set; }
        public string segmentNo { get; set; }
        public string task { get; set; }
        public string employee { get; set; }
        public string shift { get; set; }
        /// <summary>
        /// startTime, endTime and time are separate strings, as are the scheduled and rounded times
        /// below; nothing here checks that end follows start or that time matches the span.
        /// </summary>
        public string startTime { get; set; }
        public string status { get; set; }
        public string endTime { get; set; }
        public string time { get; set; }
        public string lino { get; set; }
        public string hourlyLaborType { get; set; }
        public string editedReason { get; set; }
        public string workDate { get; set; }
        public string createdBy { get; set; }
        public string source { get; set; }
        public string sequence { get; set; }
        public string mDept { get; set; }
        public string eServiceTechRef { get; set; }
        public string scheduledStartTime { get; set; }
        public string scheduledEndTime { get; set; }
        public string timeLoginID { get; set; }
        public string componentCode { get; set; }
        public string employeeForeman { get; set; }
        public string orderForeman { get; set; }
        public string estimatedHours { get; set; }
        public string roundedStartTime { get; set; }
        public string roundedEndTime { get; set; }
        public string roundedHours { get; set; }
        public string parentSeq { get; set; }
        public string manipulatedEntry { get; set; }
        public string timeZone { get; set; }
        public string actionFlagLine { get; set; }

        /// <summary>
        /// prcPresent sits beside five fixed slots prc1 to prc5; all are strings, so nothing here
        /// ties prcPresent to how many slots are filled.
        /// </summary>
        public string prcPresent { get; set; }
        public string prc1 { get; set; }
        public string prc2 { get; set; }
        public string prc3 { get; set; }
        public string prc4 { get; set; }
        public string prc5 { get; set; }
        /// <summary>
        /// Several flags from here on have near counterparts on
        /// getLaborTimeRecordsWithStartedTasksResponse under different names, such as leaveOutAllow
        /// beside livingOutAllowance, so mapping between the two types must handle each name.
        /// </summary>
        public string day { get; set; }
        public string field { get; set; }
        public string leadHand { get; set; }
        public string confinedSpace { get; set; }
        public string incidentFree { get; set; }
        public string travel { get; set; }
        public string chargeHand { get; set; }
        public string injuryFree { get; set; }
        public string fieldWithCustSupp { get; set; }
        public string distanceTravelled { get; set; }
        public string distanceTravelledUnit { get; set; }
        public string perDiem { get; set; }
        public string leaveOutAllow { get; set; }
        public string firstAid { get; set; }
        public string injuryComments { get; set; }
        public string incidentComments { get; set; }
        public string bankedTime { get; set; }
        public string painter { get; set; }
        public string toolCrib { get; set; }
        public string warehouse { get; set; }
    }
}
