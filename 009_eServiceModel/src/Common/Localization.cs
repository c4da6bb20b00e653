/*
 * Holds a resource value under a text key, with an optional list of further values.
 */
namespace eService.Model.Common
{
    public class Localization
    {
        public string? ResourceKey { get; set; }
        public string ResourceValue { get; set; }
        public List<string>? ResourceValueList { get; set; }
        /// <summary>
        /// This is an int rather than a bool, so it can hold more than two states.
        /// </summary>
        public int IsForMobileWeb { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
