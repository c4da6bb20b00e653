/*
 * Looks a tenant code up through TenantHelper.Instance and answers with a small string dictionary.
 * An unknown code gets IsValidTenant alone; a known one also gets TenantCode and TenantDesc. When
 * NLog tracing is enabled for the tenant, start and end entries bracket the lookup. An exception
 * is logged with the serialized parameters when exception logging is on, then rethrown to the
 * caller.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Model.Common;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// Tells whether a tenant code is known to the catalog, through TenantHelper and its cache.
    /// </summary>
    public class TenantManager
    {
        /// <summary>
        /// Serialized call parameters for the log; the catch block builds them only when the trace
        /// start has not already done so.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        /// <summary>
        /// "IsValidTenant" is "true" or "false"; a known tenant also gives its code and description.
        /// </summary>
        public Dictionary<string, string> ValidateTenant(string tenantCode)
        {
            try
            {
                // Computed once, so the end entry is written only in the calls that wrote a start
                // entry.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, string.Empty, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode);
                    NLogger.AddLogDetails(tenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                TenantData tenant = TenantHelper.Instance.GetTenantData(tenantCode);
                // (tenant != null).ToString() gives "True" or "False", and ToLower turns it into
                // the "true" or "false" that callers receive.
                Dictionary<string, string> tenantInfo = new Dictionary<string, string> { { "IsValidTenant", (tenant != null).ToString().ToLower() } };
                if (tenant != null)
                {
                    tenantInfo.Add("TenantCode", tenant.TenantCode);
                    tenantInfo.Add("TenantDesc", tenant.TenantDesc);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return tenantInfo;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, string.Empty);
                    NLogger.AddLogDetails(tenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrows the original exception with its stack trace after logging.
                throw;
            }
        }
    }
}
