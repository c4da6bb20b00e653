/*
 * Wraps a GetSetServiceText in one property and defines TextDataStr, the holder for its text.
 */
namespace eService.Model.Service
{
    public class insertTextRequest
    {
        public GetSetServiceText GetSetServiceText { get; set; }
    }

    public class TextDataStr
    {
        public string text { get; set; }
    }
}
