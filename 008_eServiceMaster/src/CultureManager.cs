/*
 * Loads every MstCulture row the repository returns for the tenant and returns them as Culture
 * models sorted by description. GetAllCulture wraps the load in a trace, log-on-exception and
 * rethrow sequence. The static ToCultures does the ordering and copying, so other code in the
 * assembly can reuse it on rows it already holds.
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
    /// Reads the cultures (languages) the tenant offers (MstCulture).
    /// </summary>
    public class CultureManager
    {
        private readonly GenericRepository<MstCulture> _repoCulture;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// This is an instance field, so its value outlives a call. The catch block reuses the text
        /// the trace step stored and builds it only while the field is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        public CultureManager(GenericRepository<MstCulture> repoCulture, IDistributedCache distributedCache)
        {
            _repoCulture = repoCulture;
            _distributedCache = distributedCache;
            // The logger instance is not kept; the methods below call NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>Every culture, ordered by its description. Keys: TenantCode, CurrentUser.</summary>
        public List<Culture> GetAllCulture(Dictionary<string, string> reqDictionary)
        {
            // The dictionary indexer throws KeyNotFoundException for a missing key. These two
            // reads sit before the try, so that failure is not logged.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // The && short-circuits, so the per-user check runs only when API logging is on
                // for the tenant. Exceptions are logged by their own switch below, whether or not
                // tracing is on.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The conversion, including its sort, happens inside the try, so a failure in the
                // repository or in the mapping reaches the exception log.
                List<Culture> cultures = ToCultures(_repoCulture.GetAll(tenantCode, currentUser));

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return cultures;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>The cultures given as the Culture model, ordered by their description.</summary>
        internal static List<Culture> ToCultures(IEnumerable<MstCulture> cultures)
        {
            // IsActive is copied, not filtered, so inactive cultures are returned too. OrderBy is
            // stable and the default string comparer puts a null description first. Equal
            // descriptions keep the repository's order.
            return cultures.OrderBy(c => c.CultureDesc).Select(c => new Culture
            {
                CultureId = c.CultureId,
                CultureCode = c.CultureCode,
                CultureDesc = c.CultureDesc,
                GMapCultureCode = c.GMapCultureCode,
                ErpcultureCode = c.ErpcultureCode,
                ErpDataLang = c.ErpDataLang,
                IsActive = c.IsActive,
                CreatedOn = c.CreatedOn,
                CreatedBy = c.CreatedBy,
                ModifiedOn = c.ModifiedOn,
                ModifiedBy = c.ModifiedBy
            }).ToList();
        }
    }
}
