namespace eService.Model.Master
{
    /// <summary>
    /// Filters, paging and sorting of the error log search.
    /// </summary>
    public class ErrorHandlingRequest
    {
        public ExceptionHandling SearchCriteria { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string Sorting { get; set; }
        public string SortOrder { get; set; }
    }
}
