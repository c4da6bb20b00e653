/*
 * One audit entry with a type, a subtype and a reason, stamped with its creator and time.
 */
namespace eService.Data.Local.Models
{
    public class TrnTroubleShootAudit
    {
        public int TroubleShootAuditId { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Reason { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
