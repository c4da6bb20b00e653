/*
 * A company holiday running from FromDate to ToDate, named and typed, with an IsDelete flag and
 * audit stamps; MstOrgHolidayMapping rows refer to it through OrgHolidayId.
 */
namespace eService.Data.Local.Models
{
    public class MstOrgHoliday
    {
        public int OrgHolidayId { get; set; }
        public string Company { get; set; }
        public string HolidayName { get; set; }
        public string HolidayType { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool IsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
