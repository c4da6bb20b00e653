/*
 * Holds one sort entry with a column, a value, an OrderBy text and an id.
 */
namespace eService.Model.Common
{
    public class TechFilterSortData
    {
        public string Column { get; set; }
        public string Value { get; set; }
        public string OrderBy { get; set; }
        public string Id { get; set; }

    }
}
