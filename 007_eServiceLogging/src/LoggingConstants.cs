/*
 * Shared string constants for log message tags, caller codes and bracketed dbo object names used
 * by the logging code.
 */
namespace eService.Logging
{
    public class LoggingConstants
    {
        public static readonly string MSG_METHOD_START = "begin";

        public static readonly string MSG_METHOD_END = "end";

        public static readonly string MSG_METHOD_EXCEPTION = "exception";

        public static readonly string CALL_FROM_AD = "AD";

        public static readonly string CALL_FROM_ESCHTR = "SCHTR";

        public static readonly string CALL_FROM_ETECHTR = "STTR";
        /// <summary>
        /// Pipe-joined combinations of the single caller codes above: SCHTR with STTR, then with AD
        /// added.
        /// </summary>
        public static readonly string CALL_FROM_BOTH = "SCHTR|STTR";
        public static readonly string CALL_FROM_COMMON = "SCHTR|STTR|AD";
        public static readonly string SOURCE_JAVASCRPT = "javascript";

        /// <summary>
        /// Not readonly, unlike the fields above, so these two names can be reassigned at runtime.
        /// </summary>
        public static string FETCH_TENANTDATA = "[dbo].[eService_GetTenantData]";

        public static string GET_USRTRACEANDCONFIGDATA = "[dbo].[eServicePlus_UserTraceAndConfigData]";
    }
}
