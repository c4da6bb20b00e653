/*
 * Pairs a user name with a tracing module text.
 */
namespace eService.Data.Local.Models
{
    public class MstUserWiseModuleTracing
    {
        public int UserWiseModuleTracingId { get; set; }
        public string UserName { get; set; }
        public string TracingModule { get; set; }
    }
}
