/*
 * Holds three text values: a column name, a value and an order-by string.
 */
namespace eService.Data.Staging.Models
{
    public class SrtAdvFilterList
    {
        public string Column { get; set; }
        public string Value { get; set; }
        public string OrderBy { get; set; }
    }
}
