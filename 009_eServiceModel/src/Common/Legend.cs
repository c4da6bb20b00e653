/*
 * Describes a display entry with a code, text, icon path and integer display order, plus an active
 * flag and audit fields.
 */
namespace eService.Model.Common
{
    public class Legend
    {
        public int LegendId { get; set; }
        public string LegendCode { get; set; }
        public string LegendInfo { get; set; }
        public string IconPath { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
        public string Type { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// ModifiedOn and ModifiedBy are nullable, unlike the creation pair, so a record that was
        /// never modified can leave them empty.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
    }
}
