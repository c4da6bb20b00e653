/*
 * A key-value entry with display text, display order and an active flag. StartRange, EndRange and
 * StepValue are nullable and stay null when unset.
 */
namespace eService.Model.Common
{
    public class EnumData
    {
        public int EnumDataId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public int? StartRange { get; set; }
        public int? EndRange { get; set; }
        public int? StepValue { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
    }
}
