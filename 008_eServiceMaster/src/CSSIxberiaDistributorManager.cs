/*
 * Reads the distributor rows through the generic repository, orders them by distributor name and
 * copies each one into the CSSIxberiaDistributor model that callers get. Around the query it
 * writes start and end log entries only when logging is enabled for the tenant and tracing is on
 * for the current user. On any exception it logs the input, the message, the stack trace and the
 * serialized details when exception logging is enabled, then rethrows.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// Reads the Ixberia distributors (MstCssixberiaDistributor) that are not deleted.
    /// </summary>
    public class CSSIxberiaDistributorManager
    {
        private readonly GenericRepository<MstCssixberiaDistributor> _repoIxberiaDistributor;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Filled by the trace step and reused by the exception handler, which serializes the input
        /// itself only while this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer name passed with every log entry.
        /// </summary>
        private string source = "BAL";

        public CSSIxberiaDistributorManager(GenericRepository<MstCssixberiaDistributor> repoIxberiaDistributor, IDistributedCache distributedCache)
        {
            _repoIxberiaDistributor = repoIxberiaDistributor;
            _distributedCache = distributedCache;
            // The instance is created only for the effect of its constructor and is not kept.
            new NLogger(_distributedCache);
        }

        /// <summary>The distributors that are not deleted, by name. Keys: TenantCode, CurrentUser.</summary>
        public List<CSSIxberiaDistributor> GetIxberiaDistributor(Dictionary<string, string> reqDictionary)
        {
            // Both keys must be present: a missing key throws KeyNotFoundException here, before
            // the try, so that failure is not logged.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // Tracing needs both checks, logging enabled for the tenant from the api caller
                // and tracing on for this user; the && skips the user check when the first is
                // false.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // ToList builds the result here, inside the try, so a failing query is caught and
                // logged below; each entity becomes a new model with the same field values,
                // password included.
                List<CSSIxberiaDistributor> distributors = _repoIxberiaDistributor.GetWithFilter(tenantCode, currentUser, d => !d.IsDeleted).OrderBy(d => d.Distributor).Select(d => new CSSIxberiaDistributor
                {
                    IxberiaDistributorId = d.IxberiaDistributorId,
                    Distributor = d.Distributor,
                    DistributorId = d.DistributorId,
                    DistributorPassword = d.DistributorPassword,
                    Cssurl = d.Cssurl,
                    CallbackUrl = d.CallbackUrl,
                    IsDeleted = d.IsDeleted,
                    CreatedOn = d.CreatedOn,
                    CreatedBy = d.CreatedBy,
                    ModifiedOn = d.ModifiedOn,
                    ModifiedBy = d.ModifiedBy
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return distributors;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant check, separate from tracing, so errors can
                // be logged while tracing is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Serializes the input only when the trace step did not already do so.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw passes the original exception, with its stack trace, on to the
                // caller.
                throw;
            }
        }
    }
}
