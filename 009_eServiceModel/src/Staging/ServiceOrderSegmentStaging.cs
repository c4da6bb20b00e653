using System;

namespace eService.Model.Staging
{
    /// <summary>
    /// Staging copy of a segment as loaded into the database, holding numeric types where the
    /// display model ServiceOrderSegment uses strings, so mapping between them needs conversion.
    /// TotalCount repeats the total row count on each row for paging.
    /// </summary>
    public class ServiceOrderSegmentStaging
    {
        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// Gets or sets the service order number.
        /// </summary>
        public string SONo { get; set; }
        /// <summary>
        /// Gets or sets the service order segment number.
        /// </summary>
        public int SOSNo { get; set; }
        /// <summary>
        /// Gets or sets the status code of the service order segment.
        /// </summary>
        public int StatusCode { get; set; }
        /// <summary>
        /// Gets or sets the status of the service order segment.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Gets or sets the description of the service order segment.
        /// </summary>
        public string SegDesc { get; set; }
        /// <summary>
        /// Gets or sets the equipment description of the service order segment.
        /// </summary>
        public string EquipDesc { get; set; }
        /// <summary>
        /// Gets or sets the start date of the service order segment.
        /// </summary>
        public DateTime SDate { get; set; }
        /// <summary>
        /// Gets or sets the end date of the service order segment.
        /// </summary>
        public DateTime EDate { get; set; }
        /// <summary>
        /// Gets or sets the priority of the service order segment.
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// Gets or sets the component class of the service order segment.
        /// </summary>
        public string CompClass { get; set; }
        /// <summary>
        /// Gets or sets the component class description of the service order segment.
        /// </summary>
        public string CompDesc { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer code the service order segment.
        /// </summary>
        public string Mfg { get; set; }
        /// <summary>
        /// Gets or sets the MfgDesc the service order segment.
        /// </summary>
        public string MfgDesc { get; set; }
        /// <summary>
        /// Gets or sets the JobCode the service order segment.
        /// </summary>
        public string JobCode { get; set; }
        /// <summary>
        /// Gets or sets the JobDesc the service order segment.
        /// </summary>
        public string JobDesc { get; set; }
        /// <summary>
        /// Gets or sets the Model the service order segment.
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Gets or sets the Modeldesc the service order segment.
        /// </summary>
        public string ModelDesc { get; set; }
        /// <summary>
        /// Gets or sets the SerialNo the service order segment.
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// Gets or sets the UnitNo the service order segment.
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// Gets or sets the UnitDesc the service order segment.
        /// </summary>
        public string UnitDesc { get; set; }
        /// <summary>
        /// Gets or sets the PrmsDate as string the service order segment.
        /// </summary>
        public string PrmsDate { get; set; }
        /// <summary>
        /// Gets or sets the CustCode the service order segment.
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// Gets or sets the CustName the service order segment.
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// Gets or sets the CustContact the service order segment.
        /// </summary>
        public string CustContact { get; set; }
        /// <summary>
        /// Gets or sets the CustUnit the service order segment.
        /// </summary>
        public string CustUnit { get; set; }
        /// <summary>
        /// Gets or sets the InvToCustCode the service order segment.
        /// </summary>
        public string InvToCustCode { get; set; }
        /// <summary>
        /// Gets or sets the InvToCustName the service order segment.
        /// </summary>
        public string InvToCustName { get; set; }
        /// <summary>
        /// Gets or sets the ServCntr the service order segment.
        /// </summary>
        public string ServCntr { get; set; }
        /// <summary>
        /// Gets or sets the ServCntrDesc the service order segment.
        /// </summary>
        public string ServCntrDesc { get; set; }
        /// <summary>
        /// Gets or sets the ServType the service order segment.
        /// </summary>
        public string ServType { get; set; }
        /// <summary>
        /// Gets or sets the ServTypeDesc the service order segment.
        /// </summary>
        public string ServTypeDesc { get; set; }
        /// <summary>
        /// Gets or sets the TechCode the service order segment.
        /// </summary>
        public string TechCode { get; set; }
        /// <summary>
        /// Gets or sets the TechName the service order segment.
        /// </summary>
        public string TechName { get; set; }
        /// <summary>
        /// Gets or sets the ForemanCode the service order segment.
        /// </summary>
        public string ForemanCode { get; set; }
        /// <summary>
        /// Gets or sets the ForemanName the service order segment.
        /// </summary>
        public string ForemanName { get; set; }
        /// <summary>
        /// Gets or sets the WorkSiteAddr the service order segment.
        /// </summary>
        public string WorkSiteAddr { get; set; }
        /// <summary>
        /// Gets or sets the EquipAddr the service order segment.
        /// </summary>
        public string EquipAddr { get; set; }
        /// <summary>
        /// Gets or sets the Location the service order segment.
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Gets or sets the ActHours the service order segment.
        /// </summary>
        public double ActHours { get; set; }
        /// <summary>
        /// Gets or sets the EstHours the service order segment.
        /// </summary>
        public double EstHours { get; set; }
        /// <summary>
        /// Gets or sets the SchHours the service order segment.
        /// </summary>
        public double SchHours { get; set; }
        /// <summary>
        /// Gets or sets the LineNo the service order segment.
        /// </summary>
        public int LineNo { get; set; }
        /// <summary>
        /// Gets or sets the BOParts the service order segment.
        /// </summary>
        public double BOParts { get; set; }
        /// <summary>
        /// Gets or sets the warranty active status of the service order segment.
        /// </summary>
        public int ActWar { get; set; }
        /// <summary>
        /// Gets or sets the warranty inactive status of the service order segment.
        /// </summary>
        public int InActWar { get; set; }
        /// <summary>
        /// Gets or sets the Percentage the service order segment.
        /// </summary>
        public double Percentage { get; set; }
        /// <summary>
        /// Gets or sets the WarrAbtToExp the service order segment.
        /// </summary>
        public int WarrAbtToExp { get; set; }
        /// <summary>
        /// Gets or sets the ServPlanning the service order segment.
        /// </summary>
        public string ServPlanning { get; set; }
        /// <summary>
        /// Gets or sets the blocked status of the service order segment.
        /// </summary>
        public string Blocked { get; set; }
        /// <summary>
        /// Gets or sets the serialized code.
        /// </summary>
        public string SerializedCode { get; set; }
        /// <summary>
        /// Gets or sets the serialized name.
        /// </summary>
        public string SerializedName { get; set; }
        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        public string CreatedBy { get; set; }
        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Gets or sets the modified on.
        /// </summary>
        public DateTime ModifiedOn { get; set; }
        /// <summary>
        /// Gets or sets the notifCnt.
        /// </summary>
        public int NotifCnt { get; set; }
        /// <summary>
        /// Gets or sets the totalCount for pagination.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
