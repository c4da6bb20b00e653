namespace eService.Data.Local.Models
{
    public class TrnSessionLog
    {
        public int SessionLogId { get; set; }
        public string UserName { get; set; }
        public string Reason { get; set; }
    }
}
