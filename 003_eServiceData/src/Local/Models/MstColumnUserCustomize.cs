/*
 * Per-user column setting holding a ColumnId, the user's name, an order and a visibility flag,
 * with audit columns.
 */
namespace eService.Data.Local.Models
{
    public class MstColumnUserCustomize
    {
        public int ColumnCustomizeId { get; set; }
        public int ColumnId { get; set; }
        public string UserName { get; set; }
        public int ColumnOrder { get; set; }
        public bool IsVisible { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
