/*
 * Holds one other line of a segment with who added it and when, a description, estimate and actual
 * quantities as strings, and a cost component code with its description.
 */
namespace eService.Model.Common
{
    public class ServiceOrderOthers
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string OtherLineBy { get; set; }
        public string OtherLineOn { get; set; }
        public string OtherDesc { get; set; }
        public string EstimateQty { get; set; }
        public string ActualQty { get; set; }
        public string OtherCComp { get; set; }
        public string OtherCCompDesc { get; set; }
    }
}
