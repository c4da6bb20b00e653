/*
 * Column definition row with a name, a default order, a default flag, a mandatory flag, and the
 * module, type and subtype it belongs to.
 */
namespace eService.Data.Local.Models
{
    public class MstColumnMaster
    {
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public int ColumnOrder { get; set; }
        public bool DefaultFlag { get; set; }
        public bool IsMandate { get; set; }
        public int Module { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
    }
}
