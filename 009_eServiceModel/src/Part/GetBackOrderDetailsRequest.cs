/*
 * Wraps a BackOrderDetails object in a single property, so the company, order number, segment and
 * language values sit nested under that name when serialized.
 */
namespace eService.Model.Part
{
    public class GetBackOrderDetailsRequest
    {
        public BackOrderDetails BackOrderDetails { get; set; }
    }

    public class BackOrderDetails
    {
        public string companyCode { get; set; }

        public int custLang { get; set; }

        public string origin { get; set; }

        public string orderNo { get; set; }

        public int segNo { get; set; }

        public string dataLanguage { get; set; }

        public string sysLanguage { get; set; }
    }
}
