/*
 * Identifies a segment by its order number and integer segment number.
 */
namespace eService.Model.Staging
{
    public class Segment
    {
        public string SONo { get; set; }
        public int SOSNo { get; set; }
    }
}
