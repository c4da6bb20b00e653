/*
 * Holds a part code with its line number and plan receipt date as strings, plus an exception flag.
 */
namespace eService.Model.Part
{
    public class PartInfo
    {
        public string PartCode { get; set; }
        public string LineNo { get; set; }
        public string PlanReceiptDate { get; set; }
        public bool IsException { get; set; }
    }
}
