/*
 * Links one holiday, by OrgHolidayId, to a company and service center, with its own IsDelete flag.
 */
namespace eService.Data.Local.Models
{
    public class MstOrgHolidayMapping
    {
        public int OrgHolidayMappingId { get; set; }
        public int OrgHolidayId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public bool IsDelete { get; set; }
    }
}
