/*
 * Extends ErrorHandlingRequest with a list of ExceptionHandling log entries and the paging, sort
 * and record count values returned with them.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class ErrorHandlingResponse : ErrorHandlingRequest
    {
        public Pager Pager { get; set; }
        public string PrevSortBy { get; set; }
        public int TotalCount { get; set; }
        public List<ExceptionHandling> ErrorLogs { get; set; }
        public int RecordsTotal { get; set; }
        public int RecordsFiltered { get; set; }
        public string prugeArchiveStatus { get; set; }
    }
}
