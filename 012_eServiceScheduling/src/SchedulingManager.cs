/*
 * Fetches service order segments for a request, either from the staging store through a
 * StagingManager or from the ERP through GetAllServiceOrderSegmentsFromERP, chosen by the
 * request's FetchDataFromStaging text. Both public fetch methods wrap the call in the same tracing
 * pattern: a start and end entry when tenant API logging and per-user tracing are both on, and an
 * exception entry before rethrowing. The methodInput field is shared between the start entry and
 * the exception entry, so parameters serialised for tracing are reused rather than rebuilt when a
 * call fails.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Reflection;
using eService.Data.Common;
using eService.Logging;
using eService.Model.Common;
using eService.Data.Staging;
using eService.Data.Staging.Models;
using eService.Data.Local;
using eService.Model.Transaction;
using Microsoft.Extensions.Caching.Distributed;
using eService.Data.Local.Models;
using eService.Notification;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        private TenantHelper tenantHelper;
        private DateTime fromDateCell;
        private bool nextDay;
        private bool AllocationOnHoliday;
        private bool AllocationOnEmpLeave;
        private bool AllocationOnWeekOff;
        private bool IsPastTimeAllocation;
        private bool IsAllocNextDay;
        private GenericRepository<MstEnumData> _repoEnumData;
        private readonly IDistributedCache _distributedCache;
        private DateTime currentExecutedDateTime;
        private bool isUTCDate;
        private string HolidayType = string.Empty;
        private GenericRepository<TrnAssignmentLog> _repoAssignLog;
        private GenericRepository<MstEmployeeCalendar> _repoEmpCalendar;
        private GenericRepository<TrnUserDefaultSetup> _repoUserDefaultSetup;
        private GenericRepository<MstLegend> _repoLegend;
        /// <summary>
        /// Starts as an empty list so members of this partial class can add to it without a null
        /// check.
        /// </summary>
        private List<EmpAssignment> empAssignmentInsert = new List<EmpAssignment>();
        private DateTime fromReqSTime;
        private DateTime fromReqETime;
        private ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Holds the serialised method parameters; the catch blocks rebuild it only while it is
        /// still empty, and because it is an instance field it keeps its value between calls on the
        /// same object.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed to every AddLogDetails call as the source tag of the entry.
        /// </summary>
        private string source = "BAL";

        /// <summary>
        /// Starts as an empty list, like empAssignmentInsert, so callers can add to it without a
        /// null check.
        /// </summary>
        private List<AssignmentResponse> assignmentResponse = new List<AssignmentResponse>();

        /// <summary>
        /// Keeps the injected repositories and distributed cache in fields; the segment repository
        /// parameter is not stored.
        /// </summary>
        public SchedulingManager(GenericStagingRepository<MstSegmentData> repoSegData, GenericRepository<MstEnumData> repoEnumData, IDistributedCache distributedCache, GenericRepository<TrnAssignmentLog> repoAssignLog, GenericRepository<MstEmployeeCalendar> repoEmpCalendar, GenericRepository<TrnUserDefaultSetup> repoUserDefaultSetup, GenericRepository<MstLegend> repoLegend)
        {
            try
            {
                _repoEnumData = repoEnumData;
                _repoAssignLog = repoAssignLog;
                _repoEmpCalendar = repoEmpCalendar;
                _repoUserDefaultSetup = repoUserDefaultSetup;
                _repoLegend = repoLegend;
                _distributedCache = distributedCache;
                NLogger nLogger = new NLogger(distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Leaves every repository field and the cache null, so only code that needs none of them
        /// can run on an instance built this way.
        /// </summary>
        public SchedulingManager()
        {

        }

        public List<ServiceOrderSegment> GetAllServiceOrderSegments(SORequest req, StagingManager stagingManager)
        {
            var serviceOrderSegments = new List<ServiceOrderSegment>();
            try
            {
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " started");
                // Tracing needs both checks: API logging enabled for the tenant and a trace set
                // for this user; if either is false, no start or end entries are written.
                bool isEnableULog = NLogger.CheckEnableNLog(req.TenantCode, NLogType.api.ToString()) && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isEnableULog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, stagingManager);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The test ignores case, so "True" and "TRUE" also select staging. Any other text,
                // "false" included, goes to the ERP. A null value makes ToLower throw, and that
                // exception goes through the catch block below.
                if (req.FetchDataFromStaging.ToLower() == "true")
                {
                    serviceOrderSegments = stagingManager.GetAllServiceOrderSegmentsStaging(req);
                    if (isEnableULog)
                    {
                        NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                    }
                }
                else
                {
                    serviceOrderSegments = GetAllServiceOrderSegmentsFromERP(req);
                    if (isEnableULog)
                    {
                        NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                    }
                }
                // Written only when the fetch succeeds; a failure skips this line and goes
                // straight to the catch.
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " ended");
            }
            catch (Exception ex)
            {
                // Exception logging uses its own tenant-level check, separate from user tracing,
                // so failures can be recorded even when no start entry was written.
                if (NLogger.CheckExceptionNLog(req.TenantCode, NLogType.api.ToString()))
                {
                    // Parameters are serialised here only if tracing did not already do it, which
                    // avoids building them twice.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, stagingManager);
                    }
                    var exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers still see the failure after it is logged.
                throw;
            }
            return serviceOrderSegments;
        }

        /// <summary>
        /// Same source choice and logging as GetAllServiceOrderSegments, but the staging path calls
        /// the manual-allocation query instead. It writes no WriteLogFile lines, and it returns
        /// straight from each branch.
        /// </summary>
        public List<ServiceOrderSegment> ManualAllocGetAllSOS(SORequest req, StagingManager stagingManager)
        {
            try
            {
                bool isEnableULog = NLogger.CheckEnableNLog(req.TenantCode, NLogType.api.ToString()) && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isEnableULog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, stagingManager);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                if (req.FetchDataFromStaging.ToLower() == "true")
                {
                    // The end entry is written before the fetch runs, so it appears even when the
                    // staging call then throws.
                    if (isEnableULog)
                    {
                        NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                    }
                    return stagingManager.ManualAllocGetAllSOS(req);
                }
                else
                {
                    if (isEnableULog)
                    {
                        NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                    }
                    // The ERP path is the same call GetAllServiceOrderSegments makes, so manual
                    // allocation differs only when data comes from staging.
                    return GetAllServiceOrderSegmentsFromERP(req);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, stagingManager);
                    }
                    var exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
    }
}
