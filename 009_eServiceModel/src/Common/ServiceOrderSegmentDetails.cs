/*
 * Holds the full header of one service order segment as a flat record. It covers company and
 * service office, status and block state, and the unit with model, serial, manufacturer and
 * component class. It also holds job and service type, times, the worksite and customer addresses,
 * the four complaint-to-coverage texts, rep, foreman and contact. Priority, promise date,
 * estimated hours, payment terms, the action, modifier, quantity, work application and job
 * location codes, the executing service center and a warranty flag complete it.
 */
namespace eService.Model.Common
{
    public class ServiceOrderSegmentDetails
    {
        public string SONo { get; set; }
        /// <summary>
        /// SOSNo is an int here but a string in the task, skill, part, assignment, other-line and
        /// live-feed classes, so matching across them needs a conversion.
        /// </summary>
        public int SOSNo { get; set; }
        public string Company { get; set; }
        public string ServOfcId { get; set; }
        public string ServOfcDesc { get; set; }
        public string SegStatusDesc { get; set; }
        public string Blocked { get; set; }
        public string BlockedStatus { get; set; }
        public string CustUnit { get; set; }
        public string UnitNo { get; set; }
        public string UnitDesc { get; set; }
        public string ModelNo { get; set; }
        public string ModelDesc { get; set; }
        public string SerialNo { get; set; }
        public string CompClass { get; set; }
        public string CompDesc { get; set; }
        public string ManufCode { get; set; }
        public string ManufDesc { get; set; }
        public string JobCode { get; set; }
        public string JobDesc { get; set; }
        public string ServiceType { get; set; }
        public string ServTypeDesc { get; set; }
        /// <summary>
        /// StartTime, EndTime, PromiseDate and SOSCreatedDate are strings, so their format depends
        /// on whoever fills them and they cannot be compared as dates directly.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// The Worksite fields and the Cust address fields further down are separate groups, and
        /// nothing here keeps them in step.
        /// </summary>
        public string WorkAddrCode { get; set; }
        public string WorksiteAddress { get; set; }
        public string WorksiteAddress2 { get; set; }
        public string WorksiteApartment { get; set; }
        public string WorksiteCity { get; set; }
        public string WorksitePost { get; set; }
        public string WorksiteState { get; set; }
        public string WorksiteZipcode { get; set; }
        public string WorksiteCountry { get; set; }
        public string Location { get; set; }
        public string SegmentDesc { get; set; }
        /// <summary>
        /// These four strings duplicate FourC, which SegmentDetailsList carries next to this
        /// record.
        /// </summary>
        public string Complaint { get; set; }
        public string Cause { get; set; }
        public string Correction { get; set; }
        public string Coverage { get; set; }
        public string ServRepCode { get; set; }
        public string ServRepName { get; set; }
        public string ForemanCode { get; set; }
        public string ForemanName { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        public string CustContactCode { get; set; }
        public string CustContactName { get; set; }
        public string CustCulture { get; set; }
        public string CustEmailId { get; set; }
        public string CustMobile { get; set; }
        /// <summary>
        /// Priority is an int and EstHours a double, and no range is enforced on either here.
        /// </summary>
        public int Priority { get; set; }
        public string PromiseDate { get; set; }
        public double EstHours { get; set; }
        public string SerialCode { get; set; }
        public string SerialName { get; set; }
        public string WorksiteCounty { get; set; }
        public string WorksiteArea { get; set; }
        public string WOSegAddr { get; set; }
        public string SOSCreatedDate { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// CustAddr sits beside these split fields as a single string, and nothing here builds it
        /// from them.
        /// </summary>
        public string CustAddr1 { get; set; }
        public string CustAddr2 { get; set; }
        public string CustAptNum { get; set; }
        public string CustWorkArea { get; set; }
        public string CustCity { get; set; }
        public string CustZip { get; set; }
        public string CustState { get; set; }
        public string CustCntry { get; set; }
        public string CustCounty { get; set; }
        public string CustCountyDesc { get; set; }
        public string CustAddr { get; set; }
        public string PaymentTermCode { get; set; }
        public string PaymentTermDesc { get; set; }
        public string SerializedNo { get; set; }
        /// <summary>
        /// Each coded item comes as a Code and Desc pair of strings, and the two are not checked
        /// against each other.
        /// </summary>
        public string ActionCode { get; set; }
        public string ActionCodeDesc { get; set; }
        public string ModifierCode { get; set; }
        public string ModifierCodeDesc { get; set; }
        public string QuantityCode { get; set; }
        public string QuantityCodeDesc { get; set; }
        public string WorkApplication { get; set; }
        public string WorkApplicationDesc { get; set; }
        public string JobLocation { get; set; }
        public string JobLocationDesc { get; set; }
        public string ExeServCntr { get; set; }
        public string ExeServCntrDesc { get; set; }
        /// <summary>
        /// This defaults to false, so a record that never sets it reads as having no active
        /// warranty.
        /// </summary>
        public bool IsWarrantyActive { get; set; }
    }
}
