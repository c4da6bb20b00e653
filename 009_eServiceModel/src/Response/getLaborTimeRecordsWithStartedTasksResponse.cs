/*
 * Holds one labor time record returned with its started task, with every property a string,
 * including durations, times, IDs and yes/no flags. Many values have a companion ending in
 * Specified, also a string, sitting beside it with nothing here linking the two. Callers must
 * parse numbers, dates and flags themselves, and any property left unset is null rather than a
 * default value.
 */
namespace eService.Model.Response
{
    public class getLaborTimeRecordsWithStartedTasksResponse
    {

        public string bankedTime { get; set; }

        public string chargeHand { get; set; }

        /// <summary>
        /// chargeHandSpecified and the other Specified properties are strings rather than bools, so
        /// their content is whatever text the source supplied.
        /// </summary>
        public string chargeHandSpecified { get; set; }

        public string company { get; set; }

        public string componentCode { get; set; }

        public string componentDescription { get; set; }

        public string confinedSpace { get; set; }

        public string confinedSpaceSpecified { get; set; }

        public string createdBy { get; set; }

        public string days { get; set; }

        public string description { get; set; }

        public string displayDuration { get; set; }

        public string displayDurationSpecified { get; set; }

        public string distanceTravelled { get; set; }

        public string distanceUnit { get; set; }

        /// <summary>
        /// duration, displayDuration and roundedDuration are three separate text values; none is
        /// derived from another here.
        /// </summary>
        public string duration { get; set; }

        public string durationSpecified { get; set; }

        public string editedReason { get; set; }

        public string editedReasonCode { get; set; }
                
        /// <summary>
        /// end and endTime are distinct properties, as are start and startTime below; nothing here
        /// keeps them consistent.
        /// </summary>
        public string end { get; set; }

        public string endTime { get; set; }

        public string endTimeSpecified { get; set; }

        /// <summary>
        /// errorDescription travels in the same record as the data fields, so one record can carry
        /// an error text alongside its values.
        /// </summary>
        public string errorDescription { get; set; }

        public string estimatedEndTime { get; set; }

        public string estimatedEndTimeSpecified { get; set; }

        public string estimatedHours { get; set; }

        public string estimatedHoursSpecified { get; set; }

        public string estimatedMiles { get; set; }

        public string estimatedMilesSpecified { get; set; }

        public string estimatedStartTime { get; set; }

        public string estimatedStartTimeSpecified { get; set; }

        public string field { get; set; }

        public string fieldSpecified { get; set; }

        public string fieldWithCustTransport { get; set; }

        public string fieldWithCustTransportSpecified { get; set; }

        public string firstAid { get; set; }

        public string firstAidSpecified { get; set; }

        public string hlt { get; set; }

        public string hltDescription { get; set; }

        public string idleLaborTimeRecordID { get; set; }

        public string idleLaborTimeRecordIDSpecified { get; set; }

        public string incidentComments { get; set; }

        public string incidentFree { get; set; }

        public string incidentFreeSpecified { get; set; }

        public string injuryComments { get; set; }
        
        public string injuryFree { get; set; }

        public string injuryFreeSpecified { get; set; }

        /// <summary>
        /// isStarted is text, so any test of it compares strings and depends on the exact form the
        /// source uses.
        /// </summary>
        public string isStarted { get; set; }

        public string isStartedSpecified { get; set; }

        public string jobCode { get; set; }

        public string jobDescription { get; set; }

        public string laborComponentCode { get; set; }

        public string laborComponentDescription { get; set; }

        public string laborRate { get; set; }

        /// <summary>
        /// laborRecordStatus and timeStatus are separate status texts, each with its own Specified
        /// companion.
        /// </summary>
        public string laborRecordStatus { get; set; }

        public string laborRecordStatusSpecified { get; set; }

        /// <summary>
        /// laborTimeRecordID and idleLaborTimeRecordID are both strings, so IDs are compared as
        /// text and are not range-checked.
        /// </summary>
        public string laborTimeRecordID { get; set; }

        public string laborTimeRecordIDSpecified { get; set; }

        public string laborType { get; set; }

        public string leadHand { get; set; }

        public string leadHandSpecified { get; set; }

        public string livingOutAllowance { get; set; }

        public string livingOutAllowanceSpecified { get; set; }

        public string modelDescription { get; set; }

        public string modelNo { get; set; }

        public string orderForeman { get; set; }

        public string otherLineNO { get; set; }

        public string otherLineNOSpecified { get; set; }

        public string painter { get; set; }

        public string painterSpecified { get; set; }

        public string perDiem { get; set; }

        public string perDiemSpecified { get; set; }

        /// <summary>
        /// premiumCode1 to premiumCode5 are five fixed slots, not a list, so a sixth code has
        /// nowhere to go.
        /// </summary>
        public string premiumCode1 { get; set; }

        public string premiumCode2 { get; set; }

        public string premiumCode3 { get; set; }

        public string premiumCode4 { get; set; }

        public string premiumCode5 { get; set; }

        public string promiseDate { get; set; }

        public string rateDescription { get; set; }

        public string registrationDate { get; set; }

        public string registrationDateSpecified { get; set; }

        public string roundedDuration { get; set; }

        public string roundedDurationSpecified { get; set; }

        public string roundedEndTime { get; set; }

        public string roundedEndTimeSpecified { get; set; }

        public string roundedStartTime { get; set; }

        public string roundedStartTimeSpecified { get; set; }

        /// <summary>
        /// soNumber and sosNumber sit beside serviceOrderNo and serviceOrderSegmentNo, and segID
        /// beside segmentID; these are independent properties, so a consumer must choose which pair
        /// to read.
        /// </summary>
        public string soNumber { get; set; }
        public string sosNumber { get; set; }

        public string segID { get; set; }

        public string segIDSpecified { get; set; }

        public string segmentID { get; set; }

        public string segmentType { get; set; }

        public string serialNo { get; set; }

        public string serviceCenter { get; set; }

        public string serviceCenterName { get; set; }

        public string serviceDescription { get; set; }

        public string serviceOrderNo { get; set; }

        public string serviceOrderSegmentNo { get; set; }
        
        public string serviceType { get; set; }

        public string shift { get; set; }

        public string start { get; set; }

        public string startTime { get; set; }

        public string startTimeSpecified { get; set; }

        public string taskCode { get; set; }

        public string taskComponentCode { get; set; }

        public string taskComponentDescription { get; set; }

        public string taskEndtaskEndSpecified { get; set; }

        public string taskID { get; set; }

        public string taskIDSpecified { get; set; }

        /// <summary>
        /// taskStart and taskStartSpecified are stored independently of the start and startTime
        /// properties.
        /// </summary>
        public string taskStart { get; set; }

        public string taskStartSpecified { get; set; }

        /// <summary>
        /// taskStartedServiceCenter is set separately from serviceCenter, so the two can hold
        /// different values.
        /// </summary>
        public string taskStartedServiceCenter { get; set; }

        public string timeLogID { get; set; }

        public string timeLogIDSpecified { get; set; }

        public string timeStatus { get; set; }

        public string timeStatusSpecified { get; set; }

        public string toolCrib { get; set; }

        public string toolCribSpecified { get; set; }

        public string travel { get; set; }

        public string travelSpecified { get; set; }

        public string unitNo { get; set; }

        public string warehouse { get; set; }

        public string warehouseSpecified { get; set; }

        /// <summary>
        /// isapproved and isapprovedSpecified use all-lowercase names, so any case-sensitive name
        /// matching needs that exact casing.
        /// </summary>
        public string isapproved { get; set; }

        public string isapprovedSpecified { get; set; }

        /// <summary>
        /// timeZone is plain text; none of the time strings in this record are converted by it
        /// here.
        /// </summary>
        public string timeZone { get; set; }
    }
}
