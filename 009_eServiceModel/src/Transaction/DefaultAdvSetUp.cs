/*
 * Holds the default service centers, sort list, sort content and filters, each as a single string.
 */
namespace eService.Model.Transaction
{
    public class DefaultAdvSetUp
    {
        public string DefServCenters { get; set; }
        public string DefSortLst { get; set; }
        public string DefSortContent { get; set; }
        public string DefFilters { get; set; }
    }
}
