/*
 * Exposes report endpoints under api/Report, all requiring authorization, that take a
 * TechnicianReportReq body and return lists built by the injected SchedulerReportManager.
 * GetTechnicianAssignmentReport and GetRecentOrdersReport wrap the manager call in the shared
 * NLogger sequence of start entry, end entry and exception entry before rethrowing. The
 * over-allocation, work and aging reports call the manager directly, so their exceptions propagate
 * without a log entry.
 */
using eService.Logging;
using eService.Model.Report;
using eService.Report;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/Report")]
    public class ReportController : Controller
    {
        /// <summary>
        /// Every action in this controller delegates its report building to this
        /// SchedulerReportManager.
        /// </summary>
        private SchedulerReportManager _schedulingManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Set when a start entry is written and reused by the catch block; when tracing was off,
        /// the catch block serializes req itself.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";

        #region Constructor
        public ReportController(SchedulerReportManager schedulingManager, IDistributedCache distributedCache)
        {
            _schedulingManager= schedulingManager;
            _distributedCache = distributedCache;
            // Builds an NLogger from the injected cache; the actions call only static NLogger
            // members afterwards.
            NLogger nLogger = new NLogger(_distributedCache);
        }
        #endregion Constructor

        #region Actions
        /// <summary>
        /// Tenant and user come from req.TenantCode and req.CurrentUser for logging, while the
        /// whole request object goes to the manager.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetTechnicianAssignmentReport")]
        public List<TechAssignReport> GetTechnicianAssignmentReport([FromBody] TechnicianReportReq req)
        {
            try
            {
                // Both traced actions pass CALL_FROM_ESCHTR to the user trace check; start and end
                // entries are written only when tenant API logging and user tracing are both
                // enabled.
                bool isNlogFileExists = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                List<TechAssignReport> result = _schedulingManager.GetTechnicianAssignmentReport( req);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exception entries depend only on the tenant's exception switch; the bare throw
                // then passes the original exception on with its stack trace.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    string exceptionDetail = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }

        /// <summary>
        /// No logging wrapper: the manager's result or exception goes straight back to the
        /// framework.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetOverAllocationReport")]
        public List<TechAssignReport> GetOverAllocationReport([FromBody] TechnicianReportReq req)
        {
            return _schedulingManager.GetOverAllocationReport(req);
        }

        [Authorize]
        [HttpPost]
        [Route("GetTechnicianWorkReport")]
        public List<TechAssignReport> GetTechnicianWorkReport([FromBody] TechnicianReportReq req)
        {
            return _schedulingManager.GetTechnicianWorkReport(req);
        }

        /// <summary>
        /// Returns TechAgingReport items, unlike the other reports here, which return
        /// TechAssignReport.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAgingReport")]
        public List<TechAgingReport> GetAgingReport([FromBody] TechnicianReportReq req)
        {
            return _schedulingManager.GetAgingReport(req);
        }

        /// <summary>
        /// Same traced sequence as GetTechnicianAssignmentReport, delegating to the manager's
        /// GetRecentOrdersReport.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetRecentOrdersReport")]
        public List<TechAssignReport> GetRecentOrdersReport([FromBody] TechnicianReportReq req)
        {
            try
            {
                bool isNlogFileExists = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                List<TechAssignReport> result = _schedulingManager.GetRecentOrdersReport( req);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    string exceptionDetail = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }

        #endregion Actions
    }
}
