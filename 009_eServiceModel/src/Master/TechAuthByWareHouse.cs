/*
 * Authorizes a technician per warehouse, keeping AuthorizeChanged as a separate flag beside
 * Authorize.
 */
namespace eService.Model.Master
{
    public class TechAuthByWareHouse
    {
        public string WareHouseCode { get; set; }
        public string WareHouseDesc { get; set; }
        public bool Authorize { get; set; }
        public bool AuthorizeChanged { get; set; }
    }
}
