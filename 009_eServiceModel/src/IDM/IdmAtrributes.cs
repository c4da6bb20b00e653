/*
 * One attribute held as a type string and a value string.
 */
namespace eService.Model.IDM
{
    public class IdmAtrributes
    {
        public string AttributeType { get; set; }
        public string AttributeValue { get; set; }
    }
}
