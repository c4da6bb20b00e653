/*
 * One search condition of a module: an attribute type and value joined by a logical type and an
 * operator, with SearchBy and ExtendSession kept as text.
 */
namespace eService.Data.Local.Models
{
    public class MstIdmQueryMapping
    {
        public int IdmQueryMappingId { get; set; }
        public int ModuleID { get; set; }
        public string SearchBy { get; set; }
        public string ExtendSession { get; set; }
        public string AttributeType { get; set; }
        public string AttributeValue { get; set; }
        public string LogicalType { get; set; }
        public string Operator { get; set; }
    }
}
