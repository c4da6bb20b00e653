using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fentaZo.Model.Transaction;
using fentaZo.Common;
using fentaZo.Core;
using fentaZo.Model.Common;
using fentaZo.Model.Request;
using fentaZo.Data.Local;
using fentaZo.Data.Local.Models;
using fentaZo.Data;
using fentaZo.Notification;

namespace fentaZo.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Logs a "Dealloc" entry for the worker on this segment, either once from the request or
        /// once per matching recurring log, refreshes scheduled hours and may notify the worker.
        /// </summary>
        async System.Threading.Tasks.Task Running8()
        {
            TrnAssignmentLog objTrnAssignmentLog;
            // A single removal takes its dates and line from the request; the recurring path takes
            // them from each existing log instead.
            if (rd.req.UpdateOccurence == false)
            {
                objTrnAssignmentLog = new TrnAssignmentLog();
                objTrnAssignmentLog.Company = rd.req.Company;
                objTrnAssignmentLog.ServiceCenter = rd.req.ServCntr;
                objTrnAssignmentLog.ServiceOrder = rd.req.SONo;
                objTrnAssignmentLog.SegmentNo = rd.req.SOSNo;
                objTrnAssignmentLog.LineNo = rd.req.LineNo;
                objTrnAssignmentLog.EmployeeCode = rd.req.EmpCode;
                // A removal carries zero activity hours.
                objTrnAssignmentLog.ActivityHours = 0;
                objTrnAssignmentLog.AssignmentStartDate = rd.req.SDate;
                objTrnAssignmentLog.AssignmentEndDate = rd.req.EDate;
                objTrnAssignmentLog.Action = "Dealloc";
                objTrnAssignmentLog.CreatedBy = rd.req.UserName;
                objTrnAssignmentLog.UserTimeZone = rd.req.EmpTimezone;
                objTrnAssignmentLog.Source = inputSource;

                var predicate = PredicateBuilder.True<TrnAssignmentLog>();
                predicate = predicate.And(x => x.Company == rd.req.Company
                   && x.ServiceCenter == rd.req.ServCntr
                   && x.ServiceOrder == rd.req.SONo
                   && x.SegmentNo == rd.req.SOSNo
                   && x.LineNo == rd.req.LineNo
                   && x.EmployeeCode == rd.req.EmpCode);

                // The newest prior log for the same company, center, order, segment, line and
                // worker becomes the parent, so the removal chains onto the last entry for that
                // assignment.
                var prevLog = rd.ra._repoAssignLog.GetWithFilter(rd.req.TenantCode, rd.req.CurrentUser, predicate).OrderByDescending(x => x.AssignmentLogId).FirstOrDefault();

                // With no prior log, ParentId 0 marks the removal as the first entry in its chain.
                if (prevLog != null)
                    objTrnAssignmentLog.ParentId = prevLog.AssignmentLogId;
                else
                    objTrnAssignmentLog.ParentId = 0;

                // The log is inserted before hours are refreshed, so UpdateSchHours sees this
                // removal.
                objLocalRepo.InsertAssignmentLog(objTrnAssignmentLog, rd.req.TenantCode, rd.req.CurrentUser);

                await rd.ra.UpdateSchHours(rd.req.Company, rd.req.SONo, rd.req.SOSNo, rd.req.TenantCode, rd.req.CurrentUser);

                //Insert in Notification Queue
                if (rd.req.IsPendingNotification.ToLower() == "false")
                {
                    // Only removals starting today or later, compared by UTC date, reach the
                    // worker; the comparison ignores the time of day.
                    if (rd.req.SDate.Date >= DateTime.UtcNow.Date)
                    {
                        List<EmpAssignment> assignmentsList = new List<EmpAssignment>();

                        EmpAssignment objEmpAssignment = new EmpAssignment();

                        objEmpAssignment.SONo = objTrnAssignmentLog.ServiceOrder;
                        objEmpAssignment.SOSNo = objTrnAssignmentLog.SegmentNo;
                        objEmpAssignment.EmpCode = objTrnAssignmentLog.EmployeeCode;
                        objEmpAssignment.SDate = objTrnAssignmentLog.AssignmentStartDate;
                        objEmpAssignment.EDate = objTrnAssignmentLog.AssignmentEndDate;

                        assignmentsList.Add(objEmpAssignment);

                        NotificationManager objNotificationManager = new NotificationManager();

                        // The key joins order and segment with "|".
                        objNotificationManager.SendNotifications(objTrnAssignmentLog.ServiceOrder + "|" + objTrnAssignmentLog.SegmentNo, objTrnAssignmentLog.EmployeeCode,
                                                  rd.req.TenantCode, rd.req.Company, rd.req.ServCntr, 2, (short)1, rd.req.ERPLanguage, assignmentsList, rd.req.EmpTimezone, rd.req.CurrentUser, (PendingNotifiSendRequest)null, "", rd.req.UserCulture, rd.req.rootPath);
                    }
                }

                objTrnAssignmentLog = null;
            }
            else
            {
                var parentLogIds = objLocalRepo.GetTrnAssignmentLog(rd.req.SONo, rd.req.SOSNo, rd.req.TenantCode, rd.req.CurrentUser);

                List<EmpAssignment> assignmentsListC;
                // Recurring path: keeps logs of this order, segment and worker; a null RecurList
                // keeps every recurrence, otherwise only logs whose RecurId is in the list.
                var objLogs = parentLogIds.Where(jn => (jn.ServiceOrder == rd.req.SONo && jn.SegmentNo == rd.req.SOSNo && jn.EmployeeCode == rd.req.EmpCode) && (rd.req.RecurList == null || rd.req.RecurList.Any(x => x.Recurrence.RecurId.Equals(jn.RecurId)))).ToList();

                foreach (var log in objLogs)
                {
                    // A fresh list per occurrence sends one notification per removed occurrence
                    // instead of a growing batch.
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
                    objTrnAssignmentLog.CreatedBy = rd.req.UserName;
                    objTrnAssignmentLog.UserTimeZone = rd.req.EmpTimezone;
                    // Each removal is chained to the log it undoes, and the recurrence fields are
                    // copied so the entry stays tied to the same occurrence.
                    objTrnAssignmentLog.ParentId = log.AssignmentLogId;
                    objTrnAssignmentLog.RecurId = log.RecurId;
                    objTrnAssignmentLog.RecurDays = log.RecurDays;
                    objTrnAssignmentLog.RecurInterval = log.RecurInterval;
                    objTrnAssignmentLog.RecurType = log.RecurType;
                    objTrnAssignmentLog.RecurStartDate = log.RecurStartDate;
                    objTrnAssignmentLog.RecurEndDate = log.RecurEndDate;
                    objTrnAssignmentLog.Source = inputSource;

                    objLocalRepo.InsertAssignmentLog(objTrnAssignmentLog, rd.req.TenantCode, rd.req.CurrentUser);

                    // Hours are refreshed after every insert, so N matching logs give N refreshes.
                    await rd.ra.UpdateSchHours(rd.req.Company, rd.req.SONo, rd.req.SOSNo, rd.req.TenantCode, rd.req.CurrentUser);

                    //Insert in Notification Queue

                    EmpAssignment objEmpAssignment = new EmpAssignment();

                    objEmpAssignment.SONo = objTrnAssignmentLog.ServiceOrder;
                    objEmpAssignment.SOSNo = objTrnAssignmentLog.SegmentNo;
                    objEmpAssignment.EmpCode = objTrnAssignmentLog.EmployeeCode;
                    objEmpAssignment.SDate = objTrnAssignmentLog.AssignmentStartDate;
                    objEmpAssignment.EDate = objTrnAssignmentLog.AssignmentEndDate;

                    assignmentsListC.Add(objEmpAssignment);

                    // Notifications go out only when IsPendingNotification reads "false" in any
                    // letter case; any other value holds them back, and a null value throws.
                    if (rd.req.IsPendingNotification.ToLower() == "false")
                    {
                        // Each occurrence is checked on its own start date, so past occurrences
                        // are logged and reschedule hours but send no notice.
                        if (objTrnAssignmentLog.AssignmentStartDate.Date >= DateTime.UtcNow.Date)
                        {
                            NotificationManager objNotificationManager = new NotificationManager();

                            objNotificationManager.SendNotifications(objEmpAssignment.SONo + "|" + objEmpAssignment.SOSNo, rd.req.EmpCode,
                                                    rd.req.TenantCode, rd.req.Company, rd.req.ServCntr, 2, (short)1, rd.req.ERPLanguage, assignmentsListC, rd.req.EmpTimezone, rd.req.CurrentUser, (PendingNotifiSendRequest)null, "", rd.req.UserCulture, rd.req.rootPath);
                        }
                    }

                    assignmentsListC = null;
                    objTrnAssignmentLog = null;
                }
            }
        }

        /// <summary>
        /// Sets the segment's foreman to the given worker; isUpdateForemanHdr is passed through
        /// unchanged and the result of UpdateTechForeman is returned.
        /// </summary>
        async Task<bool> Running9(string techCode, string techName, bool isUpdateForemanHdr)
        {
            return await rd.ra.UpdateTechForeman(rd.req.Company, rd.req.SONo, rd.req.SOSNo, techCode, techName, isUpdateForemanHdr, rd.req.TenantCode, rd.req.CurrentUser);
        }

    }

}
