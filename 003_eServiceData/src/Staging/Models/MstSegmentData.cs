/*
 * Holds one staging row for a service order segment. eServiceStagingContext maps it to a table
 * keyed on SegmentDataId, and StagingRepository reads or updates it by Company, Sono and Sosno.
 * Most properties are flat copies of order, equipment, customer, address and technician values.
 * Column names, lengths and required flags are configured in the context, not here.
 */
using System;

#nullable disable

namespace eService.Data.Staging.Models
{
    /// <summary>
    /// Service Segment Table Entity Class
    /// </summary>
    public class MstSegmentData
    {
        /// <summary>
        /// Primary key of the entity, though the repository lookups go by Company, Sono and Sosno
        /// rather than by this value.
        /// </summary>
        public int SegmentDataId { get; set; }
        /// <summary>
        /// Required, at most 6 non-Unicode characters. With Sono and Sosno it selects the row the
        /// repository reads or updates, and the first match is taken if several rows share the
        /// three values.
        /// </summary>
        public string Company { get; set; }
        public string Sono { get; set; }
        /// <summary>
        /// Segment number within the order, stored in column SOSNo.
        /// </summary>
        public int Sosno { get; set; }
        public int StatusCode { get; set; }
        public string Status { get; set; }
        public string SegDesc { get; set; }
        public string EquipDesc { get; set; }
        /// <summary>
        /// Sdate and Edate cannot be null and are stored as datetime columns named SDate and EDate.
        /// </summary>
        public DateTime Sdate { get; set; }
        public DateTime Edate { get; set; }
        public int? Priority { get; set; }
        public string CompClass { get; set; }
        public string CompDesc { get; set; }
        public string Mfg { get; set; }
        public string MfgDesc { get; set; }
        public string JobCode { get; set; }
        public string JobDesc { get; set; }
        public string Model { get; set; }
        public string ModelDesc { get; set; }
        public string SerialNo { get; set; }
        public string UnitNo { get; set; }
        public DateTime PrmsDate { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        public string CustContact { get; set; }
        public string CustUnit { get; set; }
        public string InvToCustCode { get; set; }
        public string InvToCustName { get; set; }
        /// <summary>
        /// Required char(6) service centre code. GetEstHours filters on it; the two update methods
        /// do not.
        /// </summary>
        public string ServCntr { get; set; }
        public string ServCntrDesc { get; set; }
        public string TechCode { get; set; }
        public string TechName { get; set; }
        public string ForemanCode { get; set; }
        public string ForemanName { get; set; }
        /// <summary>
        /// The hour values are nullable. GetEstHours returns EstHours and reads null as 0, and
        /// UpdateSchHours overwrites SchHours.
        /// </summary>
        public double? ActHours { get; set; }
        public double? EstHours { get; set; }
        public double? SchHours { get; set; }
        public double? Boparts { get; set; }
        public double? Percentage { get; set; }
        public DateTime ServPlanning { get; set; }
        /// <summary>
        /// The three IsBlocked flags are booleans here, whereas MstSegmentDetails carries them as
        /// strings.
        /// </summary>
        public bool IsBlockedCredit { get; set; }
        public bool IsBlockedEstHdr { get; set; }
        public bool IsBlockedEstSeg { get; set; }
        public string AddressM { get; set; }
        public string ApartNo { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string County { get; set; }
        public string CountyDesc { get; set; }
        public string ZipCode { get; set; }
        public string Area { get; set; }
        /// <summary>
        /// Non-nullable count, so a row always has a number here, zero when none is stored.
        /// </summary>
        public int AllocatedTechCount { get; set; }
        public string WCode { get; set; }
        public string Warranty { get; set; }
        public DateTime SegCreationDate { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// ModifiedOn is the only audit date that may be null. The repository updates set neither
        /// it nor ModifiedBy.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public bool IsMonthlyOrder { get; set; }
        public string ServiceTypeCode { get; set; }
        public string ServiceTypeDesc { get; set; }
        public string ProdCategoryCode { get; set; }
        public string ProdCategoryDesc { get; set; }
        public string HistEquipUnitNo { get; set; }
        public string ExeServCntr { get; set; }
        public string ExeServCntrDesc { get; set; }
    }
}
