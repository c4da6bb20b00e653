/*
 * A status name paired with its integer count.
 */
namespace eService.Model.Dashboard
{
    public class WorkorderStatus
    {
        public string Status { get; set; }
        public int StatusCount { get; set; }
    }
}
