/*
 * A notification pending for one assignment log entry: the recipient user, the send date, a
 * summarized flag, the recipient kind as in NotifSendTo, and the source type.
 */
namespace eService.Data.Local.Models
{
    public class TrnPendingNotifLog
    {
        public int PendingNotifLogId { get; set; }
        public int AssignmentLogId { get; set; }
        public string UserId { get; set; }
        public DateTime SendDate { get; set; }
        public bool IsSummarized { get; set; }
        public short SendToId { get; set; }
        public string SourceType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
