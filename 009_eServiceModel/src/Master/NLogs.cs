/*
 * Holds one log entry as flat strings and dates: source, exception type, message and stack trace,
 * method input, and system error code. It also records Comp, SC, the user time zone, the call
 * site, extra details and timing.
 */
using System;

namespace eService.Model.Master
{
    public class NLogs
    {
        public string NLogID { get; set; }
        public string Source { get; set; }
        public string ExpType { get; set; }
        public string ExpSource { get; set; }
        public string ExceptionMessage { get; set; }
        public string StackTrace { get; set; }
        public string MethodInputInformation { get; set; }
        public string SystemErrorCode { get; set; }
        public string Comp { get; set; }
        public string SC { get; set; }
        public string UserTZ { get; set; }
        public string TargetSite { get; set; }
        public string CreatedBy { get; set; }
        public string Callsite { get; set; }
        public string ExceptionDetails { get; set; }
        public string OtherInformation { get; set; }
        public string OtherExceptionDetails { get; set; }
        /// <summary>
        /// The three DateTime values are non-nullable, so they read DateTime.MinValue when not set.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime MethodEntryTime { get; set; }
        public DateTime MethodExitTime { get; set; }
    }
}
