/*
 * Records workers being deallocated from service order segments, and forwards foreman changes.
 * InsertDeallocationLogAsync writes "Dealloc" assignment logs in one of two ways. For a single
 * assignment it writes one log and chains it to the latest earlier log for the same keys. For a
 * recurrence it writes one log per matching recurrence log. After each insert it awaits
 * UpdateSchHours for the order and segment. It then queues a notification when
 * IsPendingNotification is "false" and the start date is today or later in UTC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using eService.Model.Transaction;
using eService.Common;
using eService.Model.Common;
using eService.Model.Request;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Notification;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Takes its values from the request when UpdateOccurence is false, and from the matched
        /// stored logs when it is true; inputSource is stored as each log's Source.
        /// </summary>
        async Task InsertDeallocationLogAsync(InsertSOSReq req, LocalRepository objLocalRepo, string inputSource)
        {
            TrnAssignmentLog objTrnAssignmentLog;
            if (req.UpdateOccurence == false)
            {
                objTrnAssignmentLog = new TrnAssignmentLog();
                objTrnAssignmentLog.Company = req.Company;
                objTrnAssignmentLog.ServiceCenter = req.ServCntr;
                objTrnAssignmentLog.ServiceOrder = req.SONo;
                objTrnAssignmentLog.SegmentNo = req.SOSNo;
                objTrnAssignmentLog.LineNo = req.LineNo;
                objTrnAssignmentLog.EmployeeCode = req.EmpCode;
                objTrnAssignmentLog.ActivityHours = 0;
                objTrnAssignmentLog.AssignmentStartDate = req.SDate;
                objTrnAssignmentLog.AssignmentEndDate = req.EDate;
                objTrnAssignmentLog.Action = "Dealloc";
                objTrnAssignmentLog.CreatedBy = req.UserName;
                objTrnAssignmentLog.UserTimeZone = req.EmpTimezone;
                objTrnAssignmentLog.Source = inputSource;

                // The predicate starts as always-true and is narrowed to an exact match on six
                // keys; tenant and user are passed to the repository separately rather than
                // filtered here.
                var predicate = PredicateBuilder.True<TrnAssignmentLog>();
                predicate = predicate.And(x => x.Company == req.Company
                   && x.ServiceCenter == req.ServCntr
                   && x.ServiceOrder == req.SONo
                   && x.SegmentNo == req.SOSNo
                   && x.LineNo == req.LineNo
                   && x.EmployeeCode == req.EmpCode);

                // The log with the highest AssignmentLogId is treated as the latest. For example,
                // earlier logs 5, 9 and 12 give ParentId 12, and no earlier log gives 0.
                var prevLog = _repoAssignLog.GetWithFilter(req.TenantCode, req.CurrentUser, predicate).OrderByDescending(x => x.AssignmentLogId).FirstOrDefault();

                if (prevLog != null)
                    objTrnAssignmentLog.ParentId = prevLog.AssignmentLogId;
                else
                    objTrnAssignmentLog.ParentId = 0;

                objLocalRepo.InsertAssignmentLog(objTrnAssignmentLog, req.TenantCode, req.CurrentUser);

                // Awaited only after the insert, so it runs once for each log written.
                await UpdateSchHours(req.Company, req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);

                //Insert in Notification Queue
                if (req.IsPendingNotification.ToLower() == "false")
                {
                    // Only the date parts are compared, against UTC today. An assignment starting
                    // earlier today still notifies, while one starting yesterday does not.
                    if (req.SDate.Date >= DateTime.UtcNow.Date)
                    {
                        // The notification call takes a list, so this single assignment is wrapped
                        // in a one-element list copied from the log just inserted.
                        List<EmpAssignment> assignmentsList = new List<EmpAssignment>();

                        EmpAssignment objEmpAssignment = new EmpAssignment();

                        objEmpAssignment.SONo = objTrnAssignmentLog.ServiceOrder;
                        objEmpAssignment.SOSNo = objTrnAssignmentLog.SegmentNo;
                        objEmpAssignment.EmpCode = objTrnAssignmentLog.EmployeeCode;
                        objEmpAssignment.SDate = objTrnAssignmentLog.AssignmentStartDate;
                        objEmpAssignment.EDate = objTrnAssignmentLog.AssignmentEndDate;

                        assignmentsList.Add(objEmpAssignment);

                        NotificationManager objNotificationManager = new NotificationManager();

                        // The reference passed first is order and segment joined by a pipe, so
                        // order SO1 with segment 3 gives "SO1|3".
                        objNotificationManager.SendNotifications(objTrnAssignmentLog.ServiceOrder + "|" + objTrnAssignmentLog.SegmentNo, objTrnAssignmentLog.EmployeeCode,
                                                  req.TenantCode, req.Company, req.ServCntr, 2, (short)1, req.ERPLanguage, assignmentsList, req.EmpTimezone, req.CurrentUser, null, "", req.UserCulture, req.rootPath);
                    }
                }

                objTrnAssignmentLog = null;
            }
            else
            {
                // Fetches every log of the order and segment; the worker and recurrence filtering
                // happens in memory below.
                var parentLogIds = objLocalRepo.GetTrnAssignmentLog(req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);

                List<EmpAssignment> assignmentsListC;
                // Recurring path: keeps logs of this order, segment and worker of the recurrence
                // the request removes (its RecurId, as DeallocateSOS passes it to the procedure).
                var objLogs = parentLogIds.Where(jn => (jn.ServiceOrder == req.SONo && jn.SegmentNo == req.SOSNo && jn.EmployeeCode == req.EmpCode) && jn.RecurId == req.RecurId).ToList();

                // Each matched log produces its own Dealloc log whose ParentId is that log's id
                // and which carries its recurrence fields. For example, three matched logs give
                // three inserts, three UpdateSchHours calls and up to three notifications. No
                // match writes nothing.
                foreach (var log in objLogs)
                {
                    // A fresh list each pass means every notification describes exactly one
                    // occurrence.
                    assignmentsListC = new List<EmpAssignment>();

                    objTrnAssignmentLog = new TrnAssignmentLog();
                    objTrnAssignmentLog.Company = log.Company;
                    objTrnAssignmentLog.ServiceCenter = log.ServiceCenter;
                    objTrnAssignmentLog.ServiceOrder = log.ServiceOrder;
                    objTrnAssignmentLog.SegmentNo = log.SegmentNo;
                    objTrnAssignmentLog.LineNo = log.LineNo;
                    objTrnAssignmentLog.EmployeeCode = log.EmployeeCode;
                    objTrnAssignmentLog.ActivityHours = 0;
                    objTrnAssignmentLog.AssignmentStartDate = log.AssignmentStartDate;
                    objTrnAssignmentLog.AssignmentEndDate = log.AssignmentEndDate;
                    objTrnAssignmentLog.Action = "Dealloc";
                    objTrnAssignmentLog.CreatedBy = req.UserName;
                    objTrnAssignmentLog.UserTimeZone = req.EmpTimezone;
                    objTrnAssignmentLog.ParentId = log.AssignmentLogId;
                    objTrnAssignmentLog.RecurId = log.RecurId;
                    objTrnAssignmentLog.RecurDays = log.RecurDays;
                    objTrnAssignmentLog.RecurInterval = log.RecurInterval;
                    objTrnAssignmentLog.RecurType = log.RecurType;
                    objTrnAssignmentLog.RecurStartDate = log.RecurStartDate;
                    objTrnAssignmentLog.RecurEndDate = log.RecurEndDate;
                    objTrnAssignmentLog.Source = inputSource;

                    objLocalRepo.InsertAssignmentLog(objTrnAssignmentLog, req.TenantCode, req.CurrentUser);

                    // Awaited inside the loop, so each insert is followed by its own
                    // UpdateSchHours call before the next log is written.
                    await UpdateSchHours(req.Company, req.SONo, req.SOSNo, req.TenantCode, req.CurrentUser);

                    //Insert in Notification Queue

                    EmpAssignment objEmpAssignment = new EmpAssignment();

                    objEmpAssignment.SONo = objTrnAssignmentLog.ServiceOrder;
                    objEmpAssignment.SOSNo = objTrnAssignmentLog.SegmentNo;
                    objEmpAssignment.EmpCode = objTrnAssignmentLog.EmployeeCode;
                    objEmpAssignment.SDate = objTrnAssignmentLog.AssignmentStartDate;
                    objEmpAssignment.EDate = objTrnAssignmentLog.AssignmentEndDate;

                    assignmentsListC.Add(objEmpAssignment);

                    // The check compares IsPendingNotification case-insensitively, so "False" also
                    // matches, while "true" or an empty string skips the notification. The log is
                    // written either way.
                    if (req.IsPendingNotification.ToLower() == "false")
                    {
                        // Unlike the single path, this date check uses each occurrence's own start
                        // date, so past occurrences are logged but not notified.
                        if (objTrnAssignmentLog.AssignmentStartDate.Date >= DateTime.UtcNow.Date)
                        {
                            NotificationManager objNotificationManager = new NotificationManager();

                            // req.EmpCode equals this log's EmployeeCode because the filter above
                            // required it.
                            objNotificationManager.SendNotifications(objEmpAssignment.SONo + "|" + objEmpAssignment.SOSNo, req.EmpCode,
                                                    req.TenantCode, req.Company, req.ServCntr, 2, (short)1, req.ERPLanguage, assignmentsListC, req.EmpTimezone, req.CurrentUser, null, "", req.UserCulture, req.rootPath);
                        }
                    }

                    assignmentsListC = null;
                    objTrnAssignmentLog = null;
                }
            }
        }

        /// <summary>
        /// Passes the request's company, order, segment, tenant and user through with the given
        /// technician, and returns UpdateTechForeman's result unchanged.
        /// </summary>
        async Task<bool> SetSegmentForemanAsync(InsertSOSReq req, string techCode, string techName, bool isUpdateForemanHdr)
        {
            return await UpdateTechForeman(req.Company, req.SONo, req.SOSNo, techCode, techName, isUpdateForemanHdr, req.TenantCode, req.CurrentUser);
        }

    }

}
