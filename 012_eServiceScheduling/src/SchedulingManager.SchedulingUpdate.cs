/*
 * Records a schedule change for an employee assignment as a chain of log entries and notifies the
 * employee. InsertSchedulingUpdateAsync either handles one line or, for a recurring occurrence
 * update, handles every entry that shares the request's RecurId. In the single-line case it finds
 * the line's latest log entry, seeding an "Alloc" entry from the old dates when none exists, and
 * appends a child entry. Each new entry carries the ParentId of the entry it replaces, and
 * MarkParentSuperseded then flags that parent through _repoAssignLog. After logging,
 * UpdateSchHours refreshes the order's scheduled hours, and Resize messages for old dates go out
 * before Assigned messages for new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using eService.Model.Transaction;
using eService.Model.Response;
using eService.Model.Request;
using eService.Model;
using eService.Data.Local;
using eService.Common;
using Microsoft.Extensions.Caching.Memory;
using eService.Model.Common;
using Newtonsoft.Json;
using eService.Notification;

using eService.Data.Local.Models;
namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// respAllowStartStop must hold an "action" key whenever reqList.AllowResizeOrder is "true"
        /// and CallFrom is "resize", because its indexer is read without a check and throws
        /// KeyNotFoundException otherwise. items supplies the new start and end only for the
        /// single-line branch; the recurring branch uses req.SDate and req.EDate instead.
        /// </summary>
        private async Task InsertSchedulingUpdateAsync(InsertSOSReq req, InsertSOSReqList reqList, Dictionary<string, string> respAllowStartStop, string inputSource, LocalRepository objLocalRepo, EmpAssignment items)
        {
            // UpdateOccurence chooses between changing the single line given by req.LineNo and
            // changing every entry logged under req.RecurId.
            if (!req.UpdateOccurence)
            {
                #region Logging
                // The end is converted to the employee's zone only to test for local midnight; the
                // stored dates stay as they are in items.
                var localEndDate = UserTimezone.GetLocalDateTime(items.EDate, req.EmpTimezone);
                // ActivityHours rounds the duration to quarter hours: dividing by 25, rounding to
                // two places and multiplying back gives multiples of 0.25, so 7h10m (7.1667)
                // becomes 0.2867, then 0.29, then 7.25.
                var _activityLogs = new TrnAssignmentLog()
                {
                    Company = req.Company,
                    ServiceCenter = req.ServCntr,
                    ServiceOrder = req.SONo,
                    SegmentNo = req.SOSNo,
                    LineNo = req.LineNo,
                    EmployeeCode = req.EmpCode,
                    ActivityHours = Math.Round((decimal)(items.EDate - items.SDate).TotalHours / 25, 2) * 25,
                    AssignmentStartDate = items.SDate,
                    AssignmentEndDate = (localEndDate.Hour == 0 && localEndDate.Minute == 0 && localEndDate.Second == 0) ? items.EDate.AddSeconds(-1) : items.EDate, // an end at midnight moves back one second, so it stays on the day before
                    Action = reqList.AllowResizeOrder == "true" && reqList.CallFrom == "resize" ? respAllowStartStop["action"] : "Realloc",
                    CreatedBy = req.UserName,
                    UserTimeZone = req.EmpTimezone,
                    Source = inputSource
                };

                // The newest entry for this line, the one with the highest AssignmentLogId,
                // becomes the parent of the new entry.
                var localDataLog = objLocalRepo.GetTrnAssignmentLog(req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                var resultLocal = (localDataLog.Where(x => x.LineNo == req.LineNo)).OrderByDescending(x => x.AssignmentLogId).FirstOrDefault();
                if (resultLocal == null)
                {
                    // With no history for the line, an "Alloc" entry is built from the old dates
                    // so the new entry has a parent. Outside the resize path the old dates are
                    // treated as employee-local and converted to UTC; on the resize path they are
                    // stored as given.
                    var _activityLogsOldData = new TrnAssignmentLog()
                    {
                        Company = req.Company,
                        ServiceCenter = req.ServCntr,
                        ServiceOrder = req.SONo,
                        SegmentNo = req.SOSNo,
                        LineNo = req.LineNo,
                        EmployeeCode = req.EmpCode,
                        ActivityHours = Math.Round((decimal)(req.OldEDate - req.OldSDate).TotalHours / 25, 2) * 25,
                        AssignmentStartDate = reqList.AllowResizeOrder == "true" && reqList.CallFrom == "resize" ? req.OldSDate : UserTimezone.GetUtcTime(req.OldSDate, req.EmpTimezone),
                        AssignmentEndDate = reqList.AllowResizeOrder == "true" && reqList.CallFrom == "resize" ? req.OldEDate : UserTimezone.GetUtcTime(req.OldEDate, req.EmpTimezone),
                        Action = "Alloc",
                        CreatedBy = req.UserName,
                        UserTimeZone = req.EmpTimezone,
                        Source = inputSource
                    };

                    objLocalRepo.InsertAssignmentLog(_activityLogsOldData, req.TenantCode, req.CurrentUser);

                    // The log is read again because the insert's return value is not used here;
                    // the newest entry for the line is then the one just written, and it supplies
                    // the parent id.
                    var localDataLog1 = objLocalRepo.GetTrnAssignmentLog(req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                    resultLocal = (localDataLog1.Where(x => x.LineNo == req.LineNo)).OrderByDescending(x => x.AssignmentLogId).FirstOrDefault();
                }

                // Messages go out only when IsPendingNotification is "false" in any letter case
                // and the new start falls on today's UTC date or later; the same test guards every
                // send in this method.
                if (req.IsPendingNotification.ToLower() == "false")
                {
                    if (req.SDate.Date >= DateTime.UtcNow.Date)
                    {
                        NotificationManager objTN = new NotificationManager();
                        if (resultLocal != null)
                        {
                            List<EmpAssignment> lsts = new List<EmpAssignment>();
                            var res = new EmpAssignment()
                            {
                                SONo = resultLocal.ServiceOrder,
                                SOSNo = resultLocal.SegmentNo,
                                EmpCode = resultLocal.EmployeeCode,
                                SDate = resultLocal.AssignmentStartDate,
                                EDate = resultLocal.AssignmentEndDate
                            };
                            lsts.Add(res);

                            // This Resize message carries the dates of the entry being replaced,
                            // and it is sent before the new entry is written.
                            objTN.SendNotifications(res.SONo + "|" + res.SOSNo,
                                                res.EmpCode, req.TenantCode, req.Company, req.ServCntr, (int)MsgCode.Resize, (short)1, req.ERPLanguage, lsts, req.EmpTimezone, req.CurrentUser, null, "", reqList.UserCulture, reqList.rootPath);
                        }
                    }
                }

                _activityLogs.ParentId = resultLocal.AssignmentLogId;

                var result = objLocalRepo.InsertAssignmentLog(_activityLogs, req.TenantCode, req.CurrentUser);

                // Looks up the parent by the ParentId that was saved, so the flag lands on the
                // entry that was replaced.
                MarkParentSuperseded(result.ParentId, req.TenantCode, req.CurrentUser);
                #endregion

                #region Update Global
                // TrnHdr update Sch hours
                var updateSchHoursResult = await UpdateSchHours(req.Company, req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                #endregion

                #region Notification
                // After the header hours are updated, an Assigned message announces the new dates
                // as stored in the new entry, including the midnight adjustment.
                if (req.IsPendingNotification.ToLower() == "false")
                {
                    if (req.SDate.Date >= DateTime.UtcNow.Date)
                    {
                        NotificationManager objTN = new NotificationManager();
                        List<EmpAssignment> lsts = new List<EmpAssignment>();
                        var res = new EmpAssignment()
                        {
                            SONo = _activityLogs.ServiceOrder,
                            SOSNo = _activityLogs.SegmentNo,
                            EmpCode = _activityLogs.EmployeeCode,
                            SDate = _activityLogs.AssignmentStartDate,
                            EDate = _activityLogs.AssignmentEndDate
                        };
                        lsts.Add(res);

                        objTN.SendNotifications(res.SONo + "|" + res.SOSNo,
                                            res.EmpCode, req.TenantCode, req.Company, req.ServCntr, (int)MsgCode.Assigned, (short)1, req.ERPLanguage, lsts, req.EmpTimezone, req.CurrentUser, null, "", reqList.UserCulture, reqList.rootPath);
                    }
                }
                #endregion
            }
            else
            {
                #region Logging
                var localDataLog = objLocalRepo.GetTrnAssignmentLog(req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                // Each logged entry with the request's RecurId gets its own replacement entry,
                // keeping its LineNo and recurrence settings. If none match, nothing is logged and
                // the final message carries an empty list.
                var localRecords = localDataLog.Where(x => x.RecurId == req.RecurId).ToList();
                var assignmentItems = new List<EmpAssignment>();
                foreach (var item in localRecords)
                {
                    if (req.IsPendingNotification.ToLower() == "false")
                    {
                        if (req.SDate.Date >= DateTime.UtcNow.Date)
                        {
                            NotificationManager objTN = new NotificationManager();

                            // For each matched entry the log is read again, and a Resize message
                            // is sent for every entry on that line, newest first, not only for the
                            // latest one. Each end date gets the midnight adjustment before it is
                            // sent.
                            var localDataNotification = objLocalRepo.GetTrnAssignmentLog(req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                            var resultLocalNotif = (localDataNotification.Where(x => x.LineNo == item.LineNo)).OrderByDescending(x => x.AssignmentLogId).ToList();
                            if ((resultLocalNotif?.Count > 0))
                            {
                                foreach (var n in resultLocalNotif)
                                {
                                    var localEndDateNotif = UserTimezone.GetLocalDateTime(n.AssignmentEndDate, req.EmpTimezone);
                                    List<EmpAssignment> lsts = new List<EmpAssignment>();
                                    var res = new EmpAssignment()
                                    {
                                        SONo = n.ServiceOrder,
                                        SOSNo = n.SegmentNo,
                                        EmpCode = n.EmployeeCode,
                                        SDate = n.AssignmentStartDate,
                                        EDate = (localEndDateNotif.Hour == 0 && localEndDateNotif.Minute == 0 && localEndDateNotif.Second == 0) ? n.AssignmentEndDate.AddSeconds(-1) : n.AssignmentEndDate // an end at midnight moves back one second, so it stays on the day before
                                    };
                                    lsts.Add(res);

                                    objTN.SendNotifications(res.SONo + "|" + res.SOSNo,
                                                    res.EmpCode, req.TenantCode, req.Company, req.ServCntr, (int)MsgCode.Resize, (short)1, req.ERPLanguage, lsts, req.EmpTimezone, req.CurrentUser, null, "", reqList.UserCulture, reqList.rootPath);
                                }
                            }
                        }
                    }

                    // Every replacement takes the request's start and end, so all matched lines
                    // move to the same dates, and ActivityHours uses the same quarter-hour
                    // rounding. ParentId links each new entry to the matched entry it replaces.
                    var _activityLogs = new TrnAssignmentLog()
                    {
                        Company = req.Company,
                        ServiceCenter = req.ServCntr,
                        ServiceOrder = req.SONo,
                        SegmentNo = req.SOSNo,
                        LineNo = item.LineNo,
                        EmployeeCode = req.EmpCode,
                        ActivityHours = Math.Round((decimal)(req.EDate - req.SDate).TotalHours / 25, 2) * 25,
                        AssignmentStartDate = req.SDate,
                        AssignmentEndDate = req.EDate,
                        Action = reqList.AllowResizeOrder == "true" && reqList.CallFrom == "resize" ? respAllowStartStop["action"] : "Realloc",
                        CreatedBy = req.UserName,
                        UserTimeZone = req.EmpTimezone,
                        ParentId = item.AssignmentLogId,

                        RecurId = item.RecurId,
                        RecurDays = item.RecurDays,
                        RecurInterval = item.RecurInterval,
                        RecurType = item.RecurType,
                        RecurStartDate = item.RecurStartDate,
                        RecurEndDate = item.RecurEndDate,

                        Source = inputSource
                    };

                    // The insert's return value supplies the ParentId used for the flag; when it
                    // returns null, the parent stays unflagged.
                    var resultLocal = objLocalRepo.InsertAssignmentLog(_activityLogs, req.TenantCode, req.CurrentUser);
                    if (resultLocal != null)
                    {
                        // In this branch too the flag is set on the parent entry that the new
                        // entry replaces.
                        MarkParentSuperseded(resultLocal.ParentId, req.TenantCode, req.CurrentUser);
                    }
                    #endregion

                    #region Update Global
                    // TrnHdr update Sch hours
                    var updateSchHoursResult = await UpdateSchHours(req.Company, req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);
                    #endregion

                    #region Notification
                    // Assignments are collected so that one Assigned message covering every
                    // replaced line is sent after the loop.
                    var assignment = new EmpAssignment()
                    {
                        SONo = _activityLogs.ServiceOrder,
                        SOSNo = _activityLogs.SegmentNo,
                        EmpCode = _activityLogs.EmployeeCode,
                        SDate = _activityLogs.AssignmentStartDate,
                        EDate = _activityLogs.AssignmentEndDate
                    };
                    assignmentItems.Add(assignment);
                    #endregion
                }

                if (req.IsPendingNotification.ToLower() == "false")
                {
                    if (req.SDate.Date >= DateTime.UtcNow.Date)
                    {
                        NotificationManager objTN = new NotificationManager();

                        // The combined message is keyed by the request's order, segment and
                        // employee rather than by each entry's.
                        objTN.SendNotifications(req.SONo + "|" + req.SOSNo,
                                            req.EmpCode, req.TenantCode, req.Company, req.ServCntr, (int)MsgCode.Assigned, (short)1, req.ERPLanguage, assignmentItems, req.EmpTimezone, req.CurrentUser, null, "", reqList.UserCulture, reqList.rootPath);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the log entry that a new entry replaces (its ParentId) as superseded for
        /// notification purposes; nothing happens when no such entry exists.
        /// </summary>
        private void MarkParentSuperseded(int parentId, string tenantCode, string currentUser)
        {
            // Only the first entry matching the id is used; its NotifIsDelete flag is set and
            // saved back under the same id.
            TrnAssignmentLog parent = _repoAssignLog.GetWithFilter(tenantCode, currentUser, x => x.AssignmentLogId == parentId).FirstOrDefault();
            if (parent != null)
            {
                parent.NotifIsDelete = true;
                _repoAssignLog.Update(parent, parent.AssignmentLogId, tenantCode, currentUser);
            }
        }

        /// <summary>
        /// Takes company, order, segment, tenant and user from the request and passes the result of
        /// UpdateTechForeman back unchanged.
        /// </summary>
        private async Task<bool> UpdateTechForemanAsync(InsertSOSReq req, string techCode, string techName, bool isUpdateForemanHdr)
        {
            return await UpdateTechForeman(req.Company, req.SONo, req.SOSNo, techCode, techName, isUpdateForemanHdr, req.TenantCode, req.CurrentUser);
        }
    }
}
