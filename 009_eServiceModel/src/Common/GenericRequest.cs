/*
 * Wraps a string-to-string dictionary as a loose key-value request; the dictionary starts null.
 */
namespace eService.Model.Common
{
    public class GenericRequest
    {
        public Dictionary<string, string> ReqDictionary { get; set; }
    }
}
