using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using eService.Model.Scheduling;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Display row for a service order segment in the segment grid. Several numeric values (hours,
    /// percentage, promised date, line number) are held as strings, so they must be parsed before
    /// any comparison or sum. SDate, EDate and ServPlanning are non-nullable and read as
    /// DateTime.MinValue when unset.
    /// </summary>
    public class ServiceOrderSegment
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
        /// Gets or sets the status code of the service order segment.
        /// </summary>
        public int StatusCode { get; set; }
        /// <summary>
        /// Gets or sets the status description of the service order header.
        /// </summary>
        public string SOHdrStatus { get; set; }

        /// <summary>
        /// Gets or sets the status code of the service order header.
        /// </summary>
        public int? SOHdrStatusCode { get; set; }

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
        public string Priority { get; set; }
        /// <summary>
        /// Gets or sets the component class of the service order segment.
        /// </summary>
        public string CompClass { get; set; }
        /// <summary>
        /// Gets or sets the description of the component class.
        /// </summary>
        public string CompDesc { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer of the service order segment.
        /// </summary>
        public string Manuf { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer description of the service order segment.
        /// </summary>
        public string ManufDesc { get; set; }
        /// <summary>
        /// Gets or sets the job code of the service order segment.
        /// </summary>
        public string JobCode { get; set; }
        /// <summary>
        /// Gets or sets the job code description of the service order segment.
        /// </summary>
        public string JobDesc { get; set; }
        /// <summary>
        /// Gets or sets the equipment description of the service order segment.
        /// </summary>
        public string EquipDesc { get; set; }
        /// <summary>
        /// Gets or sets the model of the service equipment.
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Gets or sets the description of the model of the service equipment.
        /// </summary>
        public string ModelDesc { get; set; }
        /// <summary>
        /// Gets or sets the serial number of the service equipment.
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// Gets or sets the unit number of the service equipment.
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// Gets or sets the promised date of the service order segment.
        /// </summary>
        public string PrmsDate { get; set; }
        /// <summary>
        /// Gets or sets the customer code of the service order segment.
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// Gets or sets the customer name of the service order segment.
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// Gets or sets the invoice customer code of the service order segment.
        /// </summary>
        public string InvCustCode { get; set; }
        /// <summary>
        /// Gets or sets the invoice customer name of the service order segment.
        /// </summary>
        public string InvCustName { get; set; }
        /// <summary>
        /// Gets or sets the service center of the service order segment.
        /// </summary>
        public string ServCntr { get; set; }
        /// <summary>
        /// Gets or sets the description of the service order segment service center.
        /// </summary>
        public string ServCntrDesc { get; set; }
        /// <summary>
        /// Gets or sets the actual hours of the service order segment.
        /// </summary>
        public string ActHours { get; set; }
        /// <summary>
        /// Gets or sets the estimated hours of the service order segment.
        /// </summary>
        public string EstHours { get; set; }
        /// <summary>
        /// Gets or sets the scheduled hours of the service order segment.
        /// </summary>
        public string SchHours { get; set; }
        /// <summary>
        /// Gets or sets the line number of the service order segment.
        /// </summary>
        public string LineNo { get; set; }
        /// <summary>
        /// Gets or sets the back-ordered parts of the service order segment.
        /// </summary>
        public double BOParts { get; set; }
        /// <summary>
        /// Gets or sets the percentage of the service order segment.
        /// </summary>
        public string Percentage { get; set; }
        /// <summary>
        /// Gets or sets the warranty about to expire status of the service order segment.
        /// </summary>
        public string WarrAbtToExp { get; set; }
        /// <summary>
        /// Gets or sets the serv planning of the service order segment.
        /// </summary>
        public DateTime ServPlanning { get; set; }
        /// <summary>
        /// Gets or sets the is blocked credit of the service order segment.
        /// </summary>
        public string IsBlockedCredit { get; set; }
        /// <summary>
        /// Gets or sets the is blocked est hdr of the service order segment.
        /// </summary>
        public string IsBlockedEstHdr { get; set; }
        /// <summary>
        /// Gets or sets the is blocked est seg of the service order segment.
        /// </summary>
        public string IsBlockedEstSeg { get; set; }
        /// <summary>
        /// Gets or sets the technician code of the service order segment.
        /// </summary>
        public string TechCode { get; set; }
        /// <summary>
        /// Gets or sets the technician name of the service order segment.
        /// </summary>
        public string TechName { get; set; }
        /// <summary>
        /// Gets or sets the foreman code of the service order segment.
        /// </summary>
        public string ForemanCode { get; set; }
        /// <summary>
        /// Gets or sets the foreman name of the service order segment.
        /// </summary>
        public string ForemanName { get; set; }
        /// <summary>
        /// Gets or sets the worksite address of the service order segment.
        /// </summary>
        public string WorksiteAddr { get; set; }
        /// <summary>
        /// Gets or sets the notification count of the service order segment.
        /// </summary>
        public int NotifCnt { get; set; }
        /// <summary>
        /// Gets or sets the total count of the service order segment.
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// Gets or sets the segment type code of the service order segment.
        /// </summary>
        public string SegmentTypeCode { get; set; }
        /// <summary>
        /// Gets or sets the segment type of the service order segment.
        /// </summary>
        public string SegmentType { get; set; }
        /// <summary>
        /// Gets or sets the segment creation date of the service order segment.
        /// </summary>
        public DateTime? SegCreationDate { get; set; }
        /// <summary>
        /// Gets or sets the creation date of the service order segment.
        /// </summary>
        public DateTime? CreationDate { get; set; }
        /// <summary>
        /// Gets or sets the customer unit of the service order segment.
        /// </summary>
        public string CustUnit { get; set; }
        /// <summary>
        /// Gets or sets the count of service order segments allocated to a technician for a particular service center.
        /// </summary>
        public int AllocatedTechCount { get; set; }
        /// <summary>
        /// Gets or sets the total count of group by service order segments.
        /// </summary>
        public int GroupByCount { get; set; }
        /// <summary>
        /// Gets or sets the warranty status of the service order segment.
        /// </summary>
        public string Warranty { get; set; }
        /// <summary>
        /// Gets or sets the service order segment description of the service order segment.
        /// </summary>
        public string SegDesc { get; set; }
        /// <summary>
        /// Gets or sets the list used to view the status dropdown.
        /// </summary>
        public List<SelectListItem> StatusList { get; set; }
        /// <summary>
        /// Gets or sets the is red alarm of the service order segment.
        /// </summary>
        public bool IsRedAlarm { get; set; }
        /// <summary>
        /// Gets or sets the is yellow alarm of the service order segment.
        /// </summary>
        public bool IsYellowAlarm { get; set; }
        /// <summary>
        /// Gets or sets the is green alarm of the service order segment.
        /// </summary>
        public bool IsGreenAlarm { get; set; }
        /// <summary>
        /// Gets or sets the is gray alarm of the service order segment.
        /// </summary>
        public bool IsGrayAlarm { get; set; }
        /// <summary>
        /// Gets or sets the is red alarm from service order header of the service order segment.
        /// </summary>
        public bool IsRedAlarmHdr { get; set; }
        /// <summary>
        /// Gets or sets the is yellow alarm from service order header of the service order segment.
        /// </summary>
        public bool IsYellowAlarmHdr { get; set; }
        /// <summary>
        /// Gets or sets the is green alarm from service order header of the service order segment.
        /// </summary>
        public bool IsGreenAlarmHdr { get; set; }
        /// <summary>
        /// Gets or sets the is gray alarm from service order header of the service order segment.
        /// </summary>
        public bool IsGrayAlarmHdr { get; set; }
        /// <summary>
        /// Gets or sets the alarm data of the service order segment.
        /// </summary>
        public AlarmData AlarmData { get; set; }
        /// <summary>
        /// Gets or sets the is promise date expired of the service order segment.
        /// </summary>
        public bool IsPromisDtExpired { get; set; }
        /// <summary>
        /// Gets or sets the is service plan upcoming of the service order segment.
        /// </summary>
        public bool IsServPlanUpcoming { get; set; }
        /// <summary>
        /// Gets or sets the is service plan overdue of the service order segment.
        /// </summary>
        public bool IsServPlanOverDue { get; set; }
        /// <summary>
        /// Gets or sets the is monthly order of the service order segment.
        /// </summary>
        public bool IsMonthlyOrder { get; set; }
        /// <summary>
        /// Gets or sets the service type code of the service order segment.
        /// </summary>
        public string ServiceTypeCode { get; set; }
        /// <summary>
        /// Gets or sets the service type description of the service order segment.
        /// </summary>
        public string ServiceTypeDesc { get; set; }
        /// <summary>
        /// Gets or sets the historical equipment unit number of the service equipment.
        /// </summary>
        public string HistEquipUnitNo { get; set; }
        /// <summary>
        /// Gets or sets the short description of the service order segment.
        /// </summary>
        public string ShortDescription { get; set; }
        /// <summary>
        /// Gets or sets the product category code of the service order segment.
        /// </summary>
        public string ProdCategoryCode { get; set; }
        /// <summary>
        /// Gets or sets the product category description of the service order segment.
        /// </summary>
        public string ProdCategoryDesc { get; set; }
        /// <summary>
        /// Gets or sets the execution service center of the service order segment.
        /// </summary>
        public string ExeServCntr { get; set; }
        /// <summary>
        /// Gets or sets the execution service center description of the service order segment.
        /// </summary>
        public string ExeServCntrDesc { get; set; }
    }
}
