/*
 * Holds one menu entry with code, description, url, image url, sort order, active flag and audit
 * fields.
 */
namespace eService.Model.Common
{
    public class Menu
    {
        public int MenuId { get; set; }
        public string MenuCode { get; set; }
        public string MenuDescription { get; set; }
        /// <summary>
        /// ParentId and ModuleId are nullable, so an entry can carry neither.
        /// </summary>
        public int? ParentId { get; set; }
        public int SortOrder { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public int? ModuleId { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
        /// <summary>
        /// IsDefault and DefaultPage are separate flags, and nothing in this class ties them
        /// together.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool DefaultPage { get; set; }
    }
}
