/*
 * Serves api/PendingNotification endpoints, all behind [Authorize], that list, send and delete
 * pending notifications. Listing and sending are delegated to the injected
 * PendingNotificationManager. Deleting works directly on the TrnAssignmentLog repository and flags
 * matching assignment log rows as deleted rather than removing them. Each action follows the same
 * NLogger sequence: tenant and user trace checks, start entry, work, end entry, and on failure an
 * exception entry gated by its own tenant switch, followed by a rethrow. The user is read from a
 * UserName key or property here, not CurrentUser.
 */
using eService.Common;
using eService.Data;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Scheduling;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/PendingNotification")]
    public class PendingNotificationController : Controller
    {
        private PendingNotificationManager _pendingNotifManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Used only by DeletePendingNotifications; every repository call passes the tenant and
        /// user alongside the filter or rows.
        /// </summary>
        private readonly GenericRepository<TrnAssignmentLog> _repoTrnAssignLog;
        /// <summary>
        /// Carries the serialized request from the start entry into the catch block; when tracing
        /// was off it stays empty, and the catch block serializes the inputs itself.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";

        #region Constructor
        public PendingNotificationController(PendingNotificationManager pendingNotifManager, IDistributedCache distributedCache, GenericRepository<TrnAssignmentLog> repoTrnAssignLog)
        {
            _pendingNotifManager = pendingNotifManager;
            _repoTrnAssignLog = repoTrnAssignLog;
            _distributedCache = distributedCache;
            // Builds an NLogger from the injected cache; the actions call only static NLogger
            // members afterwards.
            NLogger nLogger = new NLogger(_distributedCache);
        }
        #endregion Constructor

        #region Actions
        /// <summary>
        /// Forwards the whole dictionary to the manager; TenantCode and UserName must be present
        /// because the trace checks read them before the manager call and the catch block reads
        /// them again.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAllPendingNotifications")]
        public List<PendingNotification> GetAllPendingNotifications([FromBody] Dictionary<string, string> dictReq)
        {
            try
            {
                // Tracing needs both the tenant API switch and the user trace switch; && skips the
                // user lookup when the tenant switch is off.
                bool isNlogFileExists = NLogger.CheckEnableNLog(dictReq["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictReq["TenantCode"], dictReq["UserName"], LoggingConstants.CALL_FROM_BOTH);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), dictReq);
                    NLogger.AddLogDetails(dictReq["TenantCode"], dictReq["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                List<PendingNotification> result = _pendingNotifManager.GetAllPendingNotifications(dictReq);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(dictReq["TenantCode"], dictReq["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictReq["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), dictReq);
                    string exceptionDetail = NLogger.GetSerializedData(ex, dictReq["UserName"], "", "", "");
                    NLogger.AddLogDetails(dictReq["TenantCode"], dictReq["UserName"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }

        /// <summary>
        /// Reads tenant and user from the typed request instead of a dictionary; the int it returns
        /// comes straight from the manager's SendPendingNotification.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("SendPendingNotifications")]
        public int SendPendingNotifications([FromBody] PendingNotifiSendRequest notifReq)
        {
            try
            {
                bool isNlogFileExists = NLogger.CheckEnableNLog(notifReq.TenantCode, "api") && NLogger.CheckUserTraceNLog(notifReq.TenantCode, notifReq.UserName, LoggingConstants.CALL_FROM_BOTH);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), notifReq);
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                int result = _pendingNotifManager.SendPendingNotification(notifReq);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(notifReq.TenantCode, "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), notifReq);
                    string exceptionDetail = NLogger.GetSerializedData(ex, notifReq.UserName, "", "", "");
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }

        /// <summary>
        /// Expects selectedNotifList as comma-separated assignment log ids, optionally wrapped in
        /// single quotes, plus TenantCode and UserName; it returns 1 whenever it finishes without
        /// throwing, however many rows were changed.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("DeletePendingNotifications")]
        public int DeletePendingNotifications([FromBody] Dictionary<string, string> dict)
        {
            // These keys are read before the try block, so a missing key throws
            // KeyNotFoundException without writing an exception log entry.
            string selectedNotifList = dict["selectedNotifList"];
            string TenantCode = dict["TenantCode"];
            string UserName = dict["UserName"];
            try
            {
                bool isNlogFileExists = NLogger.CheckEnableNLog(TenantCode, "api") && NLogger.CheckUserTraceNLog(TenantCode, UserName, LoggingConstants.CALL_FROM_BOTH);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), dict);
                    NLogger.AddLogDetails(TenantCode, UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                System.Linq.Expressions.Expression<Func<TrnAssignmentLog, bool>> predAssignLog = t => true;
                System.Linq.Expressions.Expression<Func<TrnAssignmentLog, bool>> initialFilter = PredicateBuilder.True<TrnAssignmentLog>();
                // Example: "'12','15'" splits into "'12'" and "'15'", which become the ids 12 and
                // 15 once the quotes are stripped below.
                var pendingNotif = selectedNotifList.Split(',');
                if (pendingNotif != null && pendingNotif.Length > 0)
                {
                    // A repeated id, or two ids from the same group, flags the same rows again;
                    // the only change the second pass makes is a newer ModifiedOn.
                    for (var i = 0; i < pendingNotif.Length; i++)
                    {
                        // Each pass builds its filter from initialFilter, not from the previous
                        // predAssignLog, so conditions from earlier ids never pile up; the lambda
                        // captures loop variable i, but the query is materialized with ToList in
                        // the same pass, so it still sees the current index.
                        predAssignLog = PredicateBuilder.And(initialFilter, x => x.AssignmentLogId == Convert.ToInt32(pendingNotif[i].Replace("'", "")));
                        // The null-conditional calls turn a null repository result into a null
                        // record, so an id with no matching row is skipped without error.
                        var record = _repoTrnAssignLog.GetWithFilter(TenantCode, UserName, predAssignLog)?.ToList()?.FirstOrDefault();

                        if (record != null)
                        {
                            // Widens from the one selected row to every row sharing its line,
                            // service order, segment, employee and company, so the whole group is
                            // flagged together.
                            predAssignLog = PredicateBuilder.And(initialFilter, x => x.LineNo == record.LineNo && x.ServiceOrder == record.ServiceOrder && x.SegmentNo == record.SegmentNo && x.EmployeeCode == record.EmployeeCode && x.Company==record.Company);
                            var filteredRecords = _repoTrnAssignLog.GetWithFilter(TenantCode, UserName, predAssignLog)?.ToList();
                            if (filteredRecords != null && filteredRecords.Count > 0)
                            {
                                // Soft delete: rows are flagged, stamped with the caller and the
                                // UTC time, then written back in a single UpdateRange call per
                                // group.
                                filteredRecords.ForEach(u => {
                                    u.NotifIsDelete = true;
                                    u.ModifiedBy = UserName;
                                    u.ModifiedOn = DateTime.UtcNow;
                                });

                                _repoTrnAssignLog.UpdateRange(filteredRecords, TenantCode, UserName);
                            }
                        }
                    }
                }

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(TenantCode, UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(TenantCode, "api"))
                {
                    // When tracing was off, the three extracted values are serialized here instead
                    // of the dictionary.
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), selectedNotifList, TenantCode, UserName);
                    string exceptionDetail = NLogger.GetSerializedData(ex, UserName, "", "", "");
                    NLogger.AddLogDetails(TenantCode, UserName, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
            return 1;
        }
        #endregion Actions
    }
}
