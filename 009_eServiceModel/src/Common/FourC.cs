/*
 * Holds four free-text strings for Complaint, Cause, Correction and Coverage, none of them
 * validated.
 */
namespace eService.Model.Common
{
    public class FourC
    {
        public string Complaint { get; set; }
        public string Cause { get; set; }
        public string Correction { get; set; }
        public string Coverage { get; set; }
    }
}
