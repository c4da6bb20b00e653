/*
 * Wraps a GetSetServiceText in a single property, the same shape as insertTextRequest.
 */
namespace eService.Model.Service
{
    public class retrieveTextRequest
    {
        public GetSetServiceText GetSetServiceText { get; set; }
    }
}
