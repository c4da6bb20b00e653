/*
 * Reads and updates staging segment rows for a given tenant. Each public method first decides
 * whether to trace, then calls SetContext. SetContext replaces _context with a new context built
 * from the tenant's connection string and a command timeout read from app configuration. Only
 * after that does the method query MstSegmentData by Sono, Sosno and Company. The update methods
 * change the tracked entity and save only when a row is found, then return that entity or null.
 * Every method logs an exception when exception logging is enabled and then rethrows it unchanged.
 */
using eService.Data.Common;
using eService.Data.Staging.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace eService.Data.Staging
{
    /// <summary>
    /// Staging repository class
    /// </summary>
    public class StagingRepository
    {
        /// <summary>
        /// Reassigned by SetContext at the start of every public method, so it points at the tenant
        /// of the latest call. Code must not use it before SetContext has run.
        /// </summary>
        protected eServiceStagingContext _context;

        //Log
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed to every log entry. methodInput above lives on the instance and is
        /// filled only by tracing or exception logging. The exception path fills it only while it
        /// is still empty.
        /// </summary>
        private string source = "DAL";

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public StagingRepository()
        {
        }
        #endregion
        /// <summary>
        /// Method to set context to connect multiple database
        /// </summary>
        /// <param name="tenantCode">Multi-Tenant Code</param>
        private void SetContext(string tenantCode)
        {
            try
            {
                TenantData tenantData = new();
                DbContextOptionsBuilder<eServiceStagingContext> builder = new DbContextOptionsBuilder<eServiceStagingContext>();
                // The connection string comes from the tenant data held by TenantHelper.Instance.
                // The server version comes from ConnectionSetting.MariaDbVersion.
                builder.UseMySql(TenantHelper.Instance.GetTenantData(tenantCode).eServicePlusConnString, ConnectionSetting.MariaDbVersion);
                Local.LocalRepository _localRepository;
                // A new context on every call; the previous one is simply replaced in _context.
                eServiceStagingContext dbcontext = new eServiceStagingContext(builder.Options);
                _context = dbcontext;
                try
                {
                    ConnectionSetting connectionSetting = new ConnectionSetting();
                    // Builds a separate repository over the tenant's local configuration context,
                    // used here only to read the timeout.
                    _localRepository = new Local.LocalRepository(connectionSetting.SetContext(tenantCode));
                    // SetCommandTimeout takes seconds, so a ConnectionTimeOut value of "120" gives
                    // 120 seconds. If the lookup or the int conversion throws for any reason, the
                    // catch below falls back to 3000 seconds instead of failing the call.
                    _context.Database.SetCommandTimeout(Convert.ToInt32(_localRepository.GetAppConfigDetails("ConnectionTimeOut", tenantCode, string.Empty).Value));
                }
                catch (Exception)
                {
                    //In case if there is no connection timeout define
                    //its set to 3000 seconds
                    _context.Database.SetCommandTimeout(3000);
                }
            }
            catch (Exception)
            {
                // Errors raised while building the context itself propagate to the caller.
                throw;
            }
        }

        /// <summary>
        /// Update service schedule in staging
        /// </summary>
        /// <param name="soNo">Service Order No</param>
        /// <param name="sosNo">Service ORder segment no</param>
        /// <param name="schHours">Schedule hours</param>
        /// <param name="company">Company Code</param>
        /// <param name="tenantCode">Multi-Tenant Code</param>
        /// <param name="currentUser">Current User Name</param>
        /// <returns></returns>
        public async Task<MstSegmentData?> UpdateSchHours(string soNo, int sosNo, double schHours, string tenantCode, string currentUser, string company)
        {
            MstSegmentData? exist;
            try
            {
                // Tracing needs API logging enabled for the tenant and tracing switched on for
                // this user. The result is reused for the end entry, so a start entry gets its end
                // entry unless an exception intervenes.
                bool addNLog = (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON));
                if (addNLog)
                {

                    //MethodInput
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), new object[] { soNo, sosNo, schHours, tenantCode, currentUser, company });

                    NLogger.AddLogDetails(tenantCode, currentUser, "StagingRepository.UpdateSchHours",
                            LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Must run before the query, so that _context targets this tenant's database.
                SetContext(tenantCode);
                // Matches on Sono, Sosno and Company only, not ServCntr, and takes the first
                // matching row. Because that entity is tracked, setting SchHours and saving issues
                // an update for it.
                exist = await _context.MstSegmentData.FirstOrDefaultAsync(b => b.Sono == soNo && b.Sosno == sosNo && b.Company == company);
                // A missing row is not an error: nothing is saved and null is returned.
                if (exist != null)
                {
                    exist.SchHours = schHours;
                    await _context.SaveChangesAsync();
                }

                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, "StagingRepository.UpdateSchHours",
                            LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                //Exception log file
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Arguments are serialised here only if the start trace has not already done
                    // so.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), new object[] { soNo, sosNo, schHours, tenantCode, currentUser, company });
                    }
                    string exceptiondetail = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod()!.Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptiondetail);
                }
                // Rethrows after logging and keeps the original stack trace.
                throw;
            }
            // The updated entity, or null when no row matched.
            return exist;
        }

        /// <summary>
        /// Update technician and foreman information in staging
        /// </summary>
        /// <param name="soNo">Service Order No</param>
        /// <param name="sosNo">Service ORder segment no</param>
        /// <param name="techCode">Technician Code</param>
        /// <param name="techName">Technician Name</param>
        /// <param name="isUpdateForemanHdr">Either to update only segment or header</param>
        /// <param name="tenantCode">Multi-Tenant Code</param>
        /// <param name="company">Company Code</param>
        /// <param name="currentUser">Current User Name</param>
        /// <returns></returns>
        public async Task<MstSegmentData?> UpdateTechForemanInStaging(string company, string soNo, int sosNo, string techCode, string techName, bool isUpdateForemanHdr, string tenantCode, string currentUser)
        {
            MstSegmentData? exist;
            try
            {
                // Same tracing rule as UpdateSchHours but with a different caller constant, so
                // user tracing is checked against that source.
                bool addNLog = (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR));
                if (addNLog)
                {

                    //MethodInput
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod()!, new object[] { company, soNo, sosNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser });

                    NLogger.AddLogDetails(tenantCode, currentUser, "StagingRepository.UpdateTechForemanInStaging",
                            LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                SetContext(tenantCode);
                exist = await _context.MstSegmentData.FirstOrDefaultAsync(b => b.Sono == soNo && b.Sosno == sosNo && b.Company == company);

                // With isUpdateForemanHdr true, the technician also becomes the foreman: techCode
                // "T1" sets both TechCode and ForemanCode to "T1". With false, only TechCode and
                // TechName change.
                if (exist != null & isUpdateForemanHdr)
                {
                    exist.ForemanCode = techCode;
                    exist.ForemanName = techName;
                    exist.TechCode = techCode;
                    exist.TechName = techName;
                    await _context.SaveChangesAsync();
                }
                else if (exist != null)
                {
                    // In this branch the foreman fields keep their stored values.
                    exist.TechCode = techCode;
                    exist.TechName = techName;
                    await _context.SaveChangesAsync();
                }
                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, "StagingRepository.UpdateTechForemanInStaging",
                            LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                //Exception log file
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), new object[] { company, soNo, sosNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser });
                    }
                    string exceptiondetail = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod()!.Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptiondetail);
                }
                throw;
            }
            // Returns the entity after any update, or null when no row matched, in which case
            // nothing was saved.
            return exist;
        }

        /// <summary>
        /// Get estimated hours from staging
        /// </summary>
        /// <param name="soNo">Service Order No</param>
        /// <param name="sosNo">Service ORder segment no</param>
        /// <param name="tenantCode">Multi-Tenant Code</param>
        /// <param name="currentUser">Current User Name</param>
        /// <returns>double</returns>
        public double? GetEstHours(string soNo, int sosNo, string company, string serviceCenter, string tenantCode, string currentUser)
        {
            try
            {
                // Uses the repository-level logging switch rather than the API switch the update
                // methods check.
                bool addNLog = (NLogger.CheckEnableRepositoryNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR));
                if (addNLog)
                {

                    //MethodInput
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod()!, new object[] { soNo, sosNo, tenantCode, currentUser });

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodInfo.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodInfo.GetCurrentMethod()!.Name,
                            LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Synchronous path: SetContext runs, then a blocking FirstOrDefault.
                SetContext(tenantCode);
                // Unlike the update methods, this query also filters on ServCntr. The ?. operator
                // yields null when no row matches.
                var returnValue = _context.MstSegmentData.FirstOrDefault(b => b.Sono == soNo && b.Sosno == sosNo && b.Company == company && b.ServCntr == serviceCenter)?.EstHours;

                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod()!.Name,
                            LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // A missing row and a null EstHours both become 0, so this method never returns
                // null; for example, no match for the service centre gives 0.
                return returnValue ?? 0;
            }
            catch (Exception ex)
            {
                //Exception log file
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod()!, new object[] { soNo, sosNo, tenantCode, currentUser });
                    }
                    string exceptiondetail = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod()!.Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptiondetail);
                }
                // Logged exceptions are rethrown, and no default value is returned on failure.
                throw;
            }
        }
    }
}
