/*
 * Reads a tenant's active enum lookup rows from the repository and returns them as EnumData models
 * sorted by display order. The constructor stores the repository and cache and creates an NLogger
 * around the cache. GetEnumData wraps its query in optional start and end trace entries, and on
 * error writes an optional exception entry before rethrowing. Tracing and exception logging have
 * separate switches.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
namespace eService.Core
{
    public class EnumDataManager
    {
        GenericRepository<MstEnumData> _repoEnumData;
        private readonly IDistributedCache _distributedCache;
        public EnumDataManager(GenericRepository<MstEnumData> repoEnumData,
           IDistributedCache distributedCache)
        {
            try
            {
                _repoEnumData = repoEnumData;
                _distributedCache = distributedCache;
                // The NLogger instance is discarded and is created only for its constructor's
                // effect with this cache.
                new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// As an instance field, this keeps the parameter text from the last traced call. The
        /// exception handler rebuilds it only while it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        /// <summary>
        /// This methods returns the enum list.
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public List<EnumData> GetEnumData(string tenantCode, string currentUser)
        {
            try
            {
                // Tracing needs API logging switched on for the tenant and a trace flag for this
                // user. If either check fails, no start or end entries are written.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api")
                && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<EnumData> objReg = new List<EnumData>();

                // Only active rows are fetched, sorted by DisplayOrder and materialized with
                // ToList before the projection, so the mapping runs in memory. No matching rows
                // gives an empty list.
                objReg = _repoEnumData.GetWithFilter(tenantCode, currentUser, (a => a.IsActive)).OrderBy(a => a.DisplayOrder).ToList().Select(a => new EnumData
                {
                    Key = a.Key,
                    Value = a.Value,
                    DisplayValue = a.DisplayValue,
                    DisplayOrder = a.DisplayOrder,
                    StepValue = a.StepValue,
                    StartRange = a.StartRange,
                    EndRange = a.EndRange,
                    IsActive = a.IsActive,
                    EnumDataId = a.EnumDataId
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return objReg;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, so a failure can be logged even when
                // tracing was off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, currentUser);

                    var serializedObject = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                throw;
            }
        }
    }
}
