/*
 * One logged error: the exception's message, source, stack trace, type and target site, the
 * request data and procedure name, browser and referrer, the company, service center and user time
 * zone, and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class TrnExceptionHandling
    {
        public int ExceptionHandlingId { get; set; }
        /// <summary>
        /// ErrorId is a required int, while SystemErrorCode is kept as text.
        /// </summary>
        public int ErrorId { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
        public string StackTrace { get; set; }
        public string ExceptionType { get; set; }
        public string RequestData { get; set; }
        public string ProcedureName { get; set; }
        public string SystemErrorCode { get; set; }
        public string BrowserDetails { get; set; }
        public string Referrer { get; set; }
        public string TargetSite { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string UserTimezone { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
