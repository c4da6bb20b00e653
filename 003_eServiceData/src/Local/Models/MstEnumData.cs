/*
 * One key and value entry with a display text and order; the step and range values are nullable
 * ints, so an entry may carry no numeric bounds.
 */
namespace eService.Data.Local.Models
{
    public class MstEnumData
    {
        public int EnumDataId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public int DisplayOrder { get; set; }
        public int? StepValue { get; set; }
        public int? StartRange { get; set; }
        public int? EndRange { get; set; }
        public bool IsActive { get; set; }
    }
}
