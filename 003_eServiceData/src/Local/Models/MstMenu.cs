/*
 * One menu entry with its code, description, link and image, sorted by SortOrder; ParentId and
 * ModuleId are nullable and may be left unset.
 */
namespace eService.Data.Local.Models
{
    public class MstMenu
    {
        public int MenuId { get; set; }
        public string MenuCode { get; set; }
        public string MenuDescription { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public int? ParentId { get; set; }
        public int? ModuleId { get; set; }
        public int SortOrder { get; set; }
        public bool IsActive { get; set; }
        public bool DefaultPage { get; set; }
    }
}
