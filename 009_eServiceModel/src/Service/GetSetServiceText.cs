/*
 * Holds an order number, segment, language, source application and technician with the text
 * wrapped in a TextDataStr, shared by insertTextRequest and retrieveTextRequest.
 */
namespace eService.Model.Service
{
    public class GetSetServiceText
    {
        public int servText { get; set; }

        public string ordNo { get; set; }

        public TextDataStr textDataStr { get; set; }

        public int segNo { get; set; }

        public int language { get; set; }

        public string sourceAppl { get; set; }

        public string technician { get; set; }
    }
}
