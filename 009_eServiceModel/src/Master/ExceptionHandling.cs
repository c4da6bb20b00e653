/*
 * Holds one logged exception: its origin, message, stack trace and type, and the request and
 * method input data. It also records the tenant, company and service center, the user's time zone
 * and browser, method entry and exit times, and audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class ExceptionHandling
    {
        public int ExceptionHandlingId { get; set; }
        public int ErrorId { get; set; }
        public string Referrer { get; set; }
        public string Source { get; set; }
        public string? Message { get; set; }
        public string? StackTrace { get; set; }
        public string ExceptionType { get; set; }
        public string? ProcedureName { get; set; }
        public string? RequestData { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
        public string SystemErrorCode { get; set; }
        public string? TenantCode { get; set; }
        public string? Company { get; set; }
        public string? ServiceCenter { get; set; }
        public string? UserTimezone { get; set; }
        public string? BrowserDetails { get; set; }
        public string? TargetSite { get; set; }
        /// <summary>
        /// FromDate and ToDate are nullable, so the same type can carry a date range alongside a
        /// log record.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string? NLogType { get; set; }
        public string? TimeZone { get; set; }
        public string? CallSite { get; set; }
        /// <summary>
        /// MethodEntryTime and MethodExitTime are non-nullable, so an entry without them reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime MethodEntryTime { get; set; }
        public DateTime MethodExitTime { get; set; }
        public string? ExceptionDetails { get; set; }
        public string? OtherInformation { get; set; }
        public string? OtherExceptionDetails { get; set; }
        public string? MethodInputInformation { get; set; }
        public string? ExceptionMessage { get; set; }
        public string? TransactionType { get; set; }

        /// <summary>
        /// The search fields, and the Str fields that give CreatedOn, MethodEntryTime and
        /// MethodExitTime as text, are extra values carried next to the log values.
        /// </summary>
        public string? SearchText { get; set; }
        public string? SearchTraceData { get; set; }
        public string? SearchException { get; set; }
        public string? CreatedOnStr { get; set; }
        public string? MethodEntryTimeStr { get; set; }
        public string? MethodExitTimeStr { get; set; }
        public string? UserName { get; set; }
        public string? CurrentUser { get; set; }





    }
}
