using System.ComponentModel.DataAnnotations;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Advanced search filter posted from the segment screen. Every criterion is a string, and the
    /// paired "Type" fields (ActHrsType, SDateType and so on) carry the comparison mode for the
    /// value beside them, so a value and its type should be set or cleared together.
    /// </summary>
    public class ESlateAdvancedSearch
    {
        /// <summary>
        /// Gets or sets the sono as string.
        /// </summary>
        public string SONo { get; set; }
        /// <summary>
        /// Gets or sets the SOPromiseDateType as string.
        /// </summary>
        public string SOPromiseDateType { get; set; }
        /// <summary>
        /// Gets or sets the BckOrdParts as string.
        /// </summary>
        public string BckOrdParts { get; set; }
        /// <summary>
        /// Gets or sets the ServPlanning as string.
        /// </summary>
        public string ServPlanning { get; set; }
        /// <summary>
        /// Gets or sets the warranty as string.
        /// </summary>
        public string Warranty { get; set; }
        /// <summary>
        /// Gets or sets the SOPromiseDate as string.
        /// </summary>
        public string SOPromiseDate { get; set; }
        /// <summary>
        /// Gets or sets the SOForeman as string.
        /// </summary>
        public string SOForeman { get; set; }
        /// <summary>
        /// Gets or sets the SOCustUnit as string.
        /// </summary>
        public string SOCustUnit { get; set; }
        /// <summary>
        /// Gets or sets the SOCustomer as string.
        /// </summary>
        public string SOCustomer { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer as string.
        /// </summary>
        public string SOManuf { get; set; }
        /// <summary>
        /// Gets or sets the model as string.
        /// </summary>
        public string SOModel { get; set; }
        /// <summary>
        /// Gets or sets the SOBOParts as string.
        /// </summary>
        public string SOBOParts { get; set; }
        /// <summary>
        /// Gets or sets the SOSerialNo as string.
        /// </summary>
        public string SOSerialNo { get; set; }
        /// <summary>
        /// Gets or sets the SOJobCode as string.
        /// </summary>
        public string SOJobCode { get; set; }
        /// <summary>
        /// Gets or sets the SOStatus as string.
        /// </summary>
        public string SOStatus { get; set; }
        /// <summary>
        /// Gets or sets the SOHdrStatus as string.
        /// </summary>
        public string SOHdrStatus { get; set; }
        /// <summary>
        /// Gets or sets the SOCompClass as string.
        /// </summary>
        public string SOCompClass { get; set; }
        /// <summary>
        /// Gets or sets the SOUnitNo as string.
        /// </summary>
        public string SOUnitNo { get; set; }
        /// <summary>
        /// Gets or sets the Technician as string.
        /// </summary>
        public string Technician { get; set; }
        /// <summary>
        /// Gets or sets the TechForman as string.
        /// </summary>
        public string TechForeman { get; set; }
        /// <summary>
        /// Gets or sets the TechSkills as string.
        /// </summary>
        public string TechSkills { get; set; }
        /// <summary>
        /// Gets or sets the Distance as double.
        /// </summary>
        public double Distance { get; set; }
        /// <summary>
        /// Gets or sets the AvailabilityFrom as string.
        /// </summary>
        public string AvailabilityFrom { get; set; }
        /// <summary>
        /// Gets or sets the AvailabilityTo as string.
        /// </summary>
        public string AvailabilityTo { get; set; }
        /// <summary>
        /// Gets or sets the pageIndex as nullable int.
        /// </summary>
        public int? pageIndex { get; set; }
        /// <summary>
        /// Gets or sets the search as string.
        /// </summary>
        public string search { get; set; }
        /// <summary>
        /// Gets or sets the segCallFrom as string.
        /// </summary>
        public string segCallFrom { get; set; }

        /// <summary>
        /// Gets or sets the WorksiteAddress as string.
        /// </summary>
        public string WorksiteAddress { get; set; }
        /// <summary>
        /// Gets or sets the Priority as string.
        /// </summary>
        public string Priority { get; set; }
        /// <summary>
        /// Gets or sets the Allocated as string.
        /// </summary>
        public string Allocated { get; set; }
        /// <summary>
        /// Gets or sets the SOServCenter as string.
        /// </summary>
        public string SOServCenter { get; set; }
        /// <summary>
        /// Gets or sets the SOEquipment as string.
        /// </summary>
        public string SOEquipment { get; set; }
        /// <summary>
        /// Gets or sets the SODesc as string.
        /// </summary>
        public string SODesc { get; set; }
        /// <summary>
        /// Gets or sets the InvCustName as string.
        /// </summary>
        public string InvCustName { get; set; }
        /// <summary>
        /// Gets or sets the actual hours as string.
        /// </summary>
        public string ActHrs { get; set; }
        /// <summary>
        /// Gets or sets the ActHrsType as string.
        /// </summary>
        public string ActHrsType { get; set; }
        /// <summary>
        /// Gets or sets the EstHrs as string.
        /// </summary>
        public string EstHrs { get; set; }
        /// <summary>
        /// Gets or sets the EstHrsType as string.
        /// </summary>
        public string EstHrsType { get; set; }
        /// <summary>
        /// Gets or sets the SchHrs as string.
        /// </summary>
        public string SchHrs { get; set; }
        /// <summary>
        /// Gets or sets the SchHrsType as string.
        /// </summary>
        public string SchHrsType { get; set; }
        /// <summary>
        /// Gets or sets the SDate as string.
        /// </summary>
        public string SDate { get; set; }
        /// <summary>
        /// Gets or sets the SDateType as string.
        /// </summary>
        public string SDateType { get; set; }
        /// <summary>
        /// Gets or sets the EDate as string.
        /// </summary>
        public string EDate { get; set; }
        /// <summary>
        /// Gets or sets the EDateType as string.
        /// </summary>
        public string EDateType { get; set; }
        /// <summary>
        /// Gets or sets the ServCentre as string.
        /// </summary>
        public string ServCentre { get; set; }
        /// <summary>
        /// Gets or sets the CreationDate as string.
        /// </summary>
        public string CreationDate { get; set; }
        /// <summary>
        /// Gets or sets the CreationDateType as string.
        /// </summary>
        public string CreationDateType { get; set; }
        /// <summary>
        /// Gets or sets the SegCreationDate as string.
        /// </summary>
        public string SegCreationDate { get; set; }
        /// <summary>
        /// Gets or sets the SegCreationDateType as string.
        /// </summary>
        public string SegCreationDateType { get; set; }
        /// <summary>
        /// Gets or sets the IsBlocked as string.
        /// </summary>
        public string IsBlocked { get; set; }
        /// <summary>
        /// Gets or sets the IsBlockedCredit as string.
        /// </summary>
        public string IsBlockedCredit { get; set; }
        /// <summary>
        /// Gets or sets the IsBlockedEstHdr as string.
        /// </summary>
        public string IsBlockedEstHdr { get; set; }
        /// <summary>
        /// Gets or sets the IsBlockedEstSeg as string.
        /// </summary>
        public string IsBlockedEstSeg { get; set; }
        /// <summary>
        /// Gets or sets the SOSTextAlarms as string.
        /// </summary>
        public string SOSTextAlarms { get; set; }
        /// <summary>
        /// Gets or sets the WorkProgressType as string.
        /// </summary>
        public string WorkProgressType { get; set; }
        /// <summary>
        /// Gets or sets the WorkProgress as string.
        /// </summary>
        public string WorkProgress { get; set; }
        /// <summary>
        /// Gets or sets the Notification as string.
        /// </summary>
        public string Notification { get; set; }
        /// <summary>
        /// Gets or sets the ServiceType as string.
        /// </summary>
        public string ServiceType { get; set; }
        /// <summary>
        /// Gets or sets the HistEquipUnitNo as string.
        /// </summary>
        public string HistEquipUnitNo { get; set; }
        /// <summary>
        /// Gets or sets the ProdCategory as string.
        /// </summary>
        public string ProdCategory { get; set; }
        /// <summary>
        /// Gets or sets the ExeSOServCenter as string.
        /// </summary>
        public string ExeSOServCenter { get; set; }
    }
}
