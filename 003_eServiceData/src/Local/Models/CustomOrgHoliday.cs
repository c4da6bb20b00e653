/*
 * Bundles one MstOrgHoliday and one MstOrgHolidayMapping into a single object.
 */
namespace eService.Data.Local.Models
{
    public class CustomOrgHoliday
    {
        public MstOrgHoliday mstOrg { get; set; }
        public MstOrgHolidayMapping mstOrgMap { get; set; }
    }
}
