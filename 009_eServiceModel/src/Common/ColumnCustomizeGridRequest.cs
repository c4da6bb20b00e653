/*
 * Request holding eight strings, a Hidden and a Show entry each for segment, order head, order
 * segment and notification columns. The text format of each string is not defined here.
 */
namespace eService.Model.Common
{
    public class ColumnCustomizeGridRequest
    {
        public string lstSegmentHidden { get; set; }
        public string lstSegmentShow { get; set; }
        public string lstOrderHeadHidden { get; set; }
        public string lstOrderHeadShow { get; set; }
        public string lstOrderSegHidden { get; set; }
        public string lstOrderSegShow { get; set; }
        public string lstNotificationShow { get; set; }
        public string lstNotificationHidden { get; set; }
    }
}
