/*
 * One legend entry: a code, its info text and icon path, grouped by Type, ordered by DisplayOrder,
 * with an active flag.
 */
namespace eService.Data.Local.Models
{
    public class MstLegend
    {
        public int LegendId { get; set; }
        public string LegendCode { get; set; }
        public string LegendInfo { get; set; }
        public string IconPath { get; set; }
        public string Type { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
    }
}
