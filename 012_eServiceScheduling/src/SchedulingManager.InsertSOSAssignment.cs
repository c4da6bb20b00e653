/*
 * Splits the service-order segments of one request into timed pieces in a technician's free shift
 * hours, then either asks the caller for confirmation or writes the pieces to the ERP.
 * InsertSOSAssignment loads the employee's existing assignments, leaves and holidays, moves the
 * leave and holiday dates into the employee's time zone, and passes each segment to
 * AddAssigInListSmartSched. That method appends pieces to the shared empAssignmentInsert list and
 * may set the instance flags IsPastTimeAllocation, AllocationOnWeekOff, AllocationOnHoliday,
 * AllocationOnEmpLeave and HolidayType. InsertSOSAssignment reads those flags after every segment
 * is placed. With no flag set and no next-slot request, InsertSOSAssignmentInDatabase calls the
 * stored procedure once per piece, records each success in the assignment log, and starts
 * background schedule, foreman and notification work.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Data.Staging;
using eService.Model.Master;
using eService.Model.Transaction;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Returns a response that carries a prompt (past time or week off/holiday/leave), the
        /// inserted segments, or nothing when isNextSlot is set. In that last case the placed
        /// pieces stay in empAssignmentInsert and nothing is written.
        /// </summary>
        public InsertSOSRes InsertSOSAssignment(Model.Request.InsertSOSReqList req, bool isNextSlot = false, string inputSource = "")
        {
            try
            {
                // Method logging runs only when API logging is on for the tenant and user tracing
                // is on for this caller; both conditions must hold.
                bool enableLog = Logging.NLogger.CheckEnableNLog(req.TenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (enableLog)
                {
                    // Kept in the methodInput field so the catch block can log the same parameters
                    // without serializing them again.
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req, isNextSlot, inputSource });
                    Logging.NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                Data.Local.LocalRepository _repo = new Data.Local.LocalRepository(new Data.Common.ConnectionSetting().SetContext(req.TenantCode));
                // The look-ahead value comes from the web setting when inputSource is empty and
                // from the API setting otherwise, plus one, as a string; a setting of "6" gives
                // "7". Convert.ToInt32 throws if the setting is not numeric.
                var hours = inputSource == "" ? (Convert.ToInt32(_repo.GetAppConfigDetails("GetAssignDataForDaysWeb", req.TenantCode, req.CurrentUser).Value) + 1).ToString() : (Convert.ToInt32(_repo.GetAppConfigDetails("GetShiftsAndAssignDataForDaysAPI", req.TenantCode, req.CurrentUser).Value) + 1).ToString();
                // Reset before any segment is placed; AddAssigInListSmartSched sets it when a
                // start lies in the past and past allocation is not allowed.
                IsPastTimeAllocation = false;
                List<EmpAssignment> assigList = new List<EmpAssignment>();
                tenantHelper = new TenantHelper();
                // One ERP helper serves every segment of this request.
                var dbHelper = new DBHelper(tenantHelper.GetTenantData(req.TenantCode), DBHelper.DatabaseType.ERP);

                // A resize call loads no existing assignments, so the busy time seen by the
                // placement comes only from pieces placed earlier in this request.
                if (req.CallFrom != "resize")
                {
                    // With user-preference allocations outside the week view, the list also stays
                    // empty.
                    if (!req.UserPreferenceAllocations || req.TechPanelView.ToLower() == "week")
                    {
                        assigList = GetEmpAssignments(req.Company, req.FromDate, req.EmpCode, hours, req.TenantCode, req.CurrentUser);
                    }
                }

                List<EmployeeLeave> empLeaveList = new List<EmployeeLeave>();
                // Leaves are fetched by the local date of FromDate, while holidays below are
                // fetched with FromDate converted to UTC.
                empLeaveList = GetEmployeeLeaves(req.Company, req.FromDate.Date, req.TenantCode, req.CurrentUser);

                List<OrgHoliday> holidayList = GetOrgHolidays(req.Company, UserTimezone.GetUtcTime(req.FromDate, req.EmpTimezone), req.ServCntr, req.TenantCode, req.CurrentUser);
                // The placement compares local calendar days, so leave and holiday bounds are
                // moved into the employee's zone first.
                foreach (var leave in empLeaveList)
                {
                    leave.LeaveFrom = UserTimezone.GetLocalDateTime(leave.LeaveFrom, req.EmpTimezone);
                    leave.LeaveTo = UserTimezone.GetLocalDateTime(leave.LeaveTo, req.EmpTimezone);
                }
                foreach (var holiday in holidayList)
                {
                    holiday.FromDate = UserTimezone.GetLocalDateTime(holiday.FromDate, req.EmpTimezone);
                    holiday.ToDate = UserTimezone.GetLocalDateTime(holiday.ToDate, req.EmpTimezone);
                }

                InsertSOSRes sOSRes = new InsertSOSRes();

                // Hour and minute are not zero-padded, so 09:05 becomes "9:5".
                req.ShiftSTime = req.ShiftSDTime.Hour.ToString() + ":" + req.ShiftSDTime.Minute.ToString();
                req.ShiftETime = req.ShiftEDTime.Hour.ToString() + ":" + req.ShiftEDTime.Minute.ToString();

                // Segments are placed in request order, and each one sees the pieces of the
                // earlier ones as busy time through empAssignmentInsert.
                foreach (Model.Request.InsertSOSReq req2 in req.InsertSOSReqLst)
                {
                    // This only runs once fromDateCell has a value. If the shift's start and end
                    // then fall on different local dates, isUTCDate is set and fromDateCell
                    // becomes the shift start.
                    if ((fromDateCell != default(DateTime)))
                    {
                        if ((UserTimezone.GetLocalDateTime(req.ShiftSDTime, req.EmpTimezone).ToShortDateString() != UserTimezone.GetLocalDateTime(req.ShiftEDTime, req.EmpTimezone).ToShortDateString()))
                        {
                            isUTCDate = true;
                            fromDateCell = req.ShiftSDTime;

                        }
                    }

                    // A new line (LineNo 0) under minute-based labor rates takes its estimate from
                    // the staging data, passed through RoundMinToHrs.
                    if (req2.LineNo == 0 && req.LaborRateTimeUnit.ToLower() == "min")
                    {
                        StagingRepository staging = new StagingRepository();
                        req2.EstHours = RoundMinToHrs(staging.GetEstHours(req2.SONo, req2.SOSNo, req.Company, req.ServCntr, req.TenantCode, req.CurrentUser));
                    }

                    // For next-slot requests the estimate is the requested span rounded to a
                    // multiple of a quarter hour: 2 h 10 min is 2.1667 h, /25 = 0.0867, which
                    // rounds to 0.09, and times 25 gives 2.25.
                    if (isNextSlot)
                    {
                        req2.EstHours = System.Math.Round(req2.EDate.Subtract(req2.SDate).TotalHours / 25, 2) * 25;
                    }

                    AddAssigInListSmartSched(dbHelper, req2, assigList, req, empLeaveList, holidayList, isNextSlot, inputSource);
                }

                if (!isNextSlot)
                {
                    // The past-time prompt takes precedence over the week-off/holiday/leave
                    // prompt, and in both cases nothing is written.
                    if (IsPastTimeAllocation)
                    {
                        sOSRes.AskPastTimeAllocation = true;
                        sOSRes.AllocationOnWeekOff = req.AllocationOnWeekOff;
                        sOSRes.AllocationOnHoliday = req.AllocationOnHoliday;
                        sOSRes.AllocationOnEmpLeave = req.AllocationOnEmpLeave;

                    }
                    else if (AllocationOnHoliday || AllocationOnWeekOff || AllocationOnEmpLeave)
                    {
                        sOSRes.AskHolidayConfirmation = true;
                        sOSRes.HolidayType = HolidayType;
                        sOSRes.AllocationOnWeekOff = req.AllocationOnWeekOff;
                        sOSRes.AllocationOnHoliday = req.AllocationOnHoliday;
                        sOSRes.AllocationOnEmpLeave = req.AllocationOnEmpLeave;
                        sOSRes.AllowPastTimeAlloc = req.AllowPastTimeAlloc;
                        sOSRes.CurrentExecutedDateTime = currentExecutedDateTime;

                    }
                    else
                    {
                        // DataInserted counts every placed piece, including pieces under 0.25
                        // hours, which the database step does not write.
                        sOSRes.DataInserted = empAssignmentInsert.Count;
                        // lineNumber 0 makes every log entry an "Alloc".
                        sOSRes.SOSList = InsertSOSAssignmentInDatabase(empAssignmentInsert, req.Company, req.ServCntr, req.UserName, req.TenantCode, req.ERPLanguage, req.EmpTimezone, req.IsPendingNotification, req.CurrentUser, inputSource, 0, req.UserCulture, req.rootPath);
                    }
                }

                if (enableLog)
                {
                    Logging.NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return sOSRes;
            }
            catch (Exception ex)
            {
                // The exception is logged only when exception logging is on for the tenant; the
                // bare throw then rethrows it with its stack trace intact.
                if (Logging.NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req, isNextSlot, inputSource });
                    }
                    var errorObject = Logging.NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    Logging.NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorObject);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the distinct "SONo-SOSNo" pairs that were written, joined by commas; pieces of
        /// segments A/1, A/1 and A/2 give "A-1,A-2". A null or empty list returns "" and sends
        /// nothing.
        /// </summary>
        public string InsertSOSAssignmentInDatabase(List<EmpAssignment> empAssignmentInsert, string company, string servCntr, string userName, string tenantCode, string erpLanguage, string empTimezone, string IsPendingNotification, string currentUser, string inputSource = "", int lineNumber = 0, string userCulture = "", string rootpath = "")
        {
            string soSNo = string.Empty;
            try
            {
                bool enableLog = Logging.NLogger.CheckEnableNLog(tenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(tenantCode, currentUser, Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (enableLog)
                {
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { empAssignmentInsert, company, servCntr, userName, tenantCode, erpLanguage, empTimezone, IsPendingNotification, currentUser, inputSource, lineNumber });
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                tenantHelper = new TenantHelper();
                List<string> emailList = new List<string>();
                bool firstTime = true;

                if (empAssignmentInsert != null && empAssignmentInsert.Count > 0)
                {
                    var _repo = new LocalRepository(new Data.Common.ConnectionSetting().SetContext(tenantCode));
                    // Recurrence ids come from the highest RecurId in the assignment log plus one,
                    // or 1 when there is none; a maximum of 41 gives 42.
                    var predicate = PredicateBuilder.True<TrnAssignmentLog>();
                    var recId = _repoAssignLog.GetWithFilter(tenantCode, currentUser, null).OrderByDescending(x => x.RecurId)?.FirstOrDefault();
                    var recurId = (recId != null && recId.RecurId.HasValue) ? Convert.ToInt32(recId.RecurId) + 1 : 1;

                    var dbHelper = new DBHelper(tenantHelper.GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                    // Compared below against the exact lowercase "true", so "True" does not turn
                    // on the foreman update.
                    var updateTechnicianInERP = _repo.GetAppConfigDetails("UpdateTechnicianInERP", tenantCode, currentUser);
                    // Set when a recurring WSOR piece has already sent its own mail/SMS, so the
                    // grouped mail/SMS at the end is skipped.
                    bool callFromManualAlloc = false;
                    foreach (EmpAssignment item in empAssignmentInsert)
                    {
                        // Pieces under 0.25 hours are not sent to the ERP, not logged and not
                        // returned.
                        if (item.ActHours >= 0.25)
                        {
                            // lineNo starts as the item's line and is replaced by the line number
                            // the procedure returns.
                            int result = 0, lineNo = item.LineNo;
                            var endDateWithTimezone = UserTimezone.GetLocalDateTime(item.EDate, empTimezone);
                            // An end at exactly 00:00:00 local time is sent one second earlier, so
                            // 00:00:00 becomes 23:59:59 of the previous local day. Only recurring
                            // WSOR pieces get recurId plus TechId as their RecurId; the others get
                            // 0.
                            var paramList = new List<DbParameter> {
                                            dbHelper.GetParameter(Data.ERP.DBParameter.Company, company),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.SONo, item.SONo),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.SOSNo, item.SOSNo),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.EmpCode, item.EmpCode),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.SDate, item.SDate),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.EDate, ((endDateWithTimezone.Hour == 0) && (endDateWithTimezone.Minute == 0) && (endDateWithTimezone.Second == 0)) ? item.EDate.AddSeconds(-1) : item.EDate),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.AssigDuration, item.ActHours),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.RecurId, item.Source == AppEnums.AppCode.WSOR.ToString() && item.RecurStartDate.HasValue ? recurId + item.TechId : 0),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.UpdateTechnicianInERP, updateTechnicianInERP.Value),
                                            dbHelper.GetParameter(Data.ERP.DBParameter.Source, item.Source)
                                        };
                            // The first result set holds the status and line number, and the last
                            // row read wins. A reader with no rows leaves result at 0, so the
                            // piece counts as not inserted.
                            using (var reader = dbHelper.GetDataReader(Data.ERP.DBProperty.InsertSOSAssignment, paramList, System.Data.CommandType.StoredProcedure))
                            {
                                if (reader != null && reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        result = Convert.ToInt32(reader[0]);
                                        lineNo = Convert.ToInt32(reader[1]);
                                    }
                                }
                                // A second result set of technicians is read only after a
                                // successful insert and with the foreman setting on. Each row
                                // starts a foreman update that is not awaited, so its failures do
                                // not reach this catch.
                                if (result > 0 && updateTechnicianInERP.Value == "true" && reader != null && reader.NextResult() && reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        var techCode = reader["EmpCode"].ToString();
                                        var techName = reader["EmpName"].ToString();
                                        var isUpdateForemanHdr = Convert.ToBoolean(reader["IsUpdateForemanHdr"]);
                                        Task.Run(async () => await UpdateTechForeman(company, item.SONo, item.SOSNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser));
                                    }
                                }
                            }
                            // Only a positive result counts as a success and produces a log entry,
                            // a schedule-hours update and a place in the returned list.
                            if (result > 0)
                            {
                                var logData = new TrnAssignmentLog();
                                logData.Company = company;
                                logData.ServiceCenter = item.ServCntr;
                                logData.ServiceOrder = item.SONo;
                                logData.SegmentNo = item.SOSNo;
                                logData.LineNo = lineNo;
                                logData.EmployeeCode = item.EmpCode;
                                logData.ActivityHours = Convert.ToDecimal(item.ActHours);
                                logData.AssignmentStartDate = item.SDate;
                                // Uses the same midnight adjustment as the EDate parameter, so the
                                // log matches what the ERP received.
                                logData.AssignmentEndDate = (endDateWithTimezone.Hour == 0) && (endDateWithTimezone.Minute == 0) && (endDateWithTimezone.Second == 0) ? item.EDate.AddSeconds(-1) : item.EDate;
                                // A non-zero lineNumber marks the entry as a reallocation of that
                                // line.
                                logData.Action = lineNumber != 0 ? "Realloc" : "Alloc";
                                logData.CreatedBy = userName;
                                logData.CreatedOn = DateTime.UtcNow;
                                logData.UserTimeZone = empTimezone;
                                // An empty source is logged as the Normal scheduling source.
                                logData.Source = string.IsNullOrEmpty(item.Source) ? AppEnums.SchedulingSource.Normal.ToString() : item.Source;
                                if (item.Source == AppEnums.AppCode.WSOR.ToString())
                                {
                                    if (item.RecurStartDate.HasValue)
                                    {
                                        logData.RecurId = recurId + item.TechId;
                                        logData.RecurType = item.RecurType;
                                        logData.RecurInterval = item.RecurInterval;
                                        logData.RecurDays = item.RecurDays;
                                        logData.RecurStartDate = item.RecurStartDate;
                                        logData.RecurEndDate = item.RecurEndDate;
                                    }
                                }
                                if (lineNumber != 0)
                                {
                                    // The parent is the latest "alloc" entry for the same order
                                    // and segment whose LineNo equals lineNumber. Without one,
                                    // ParentId stays unset.
                                    var parentLog = _repo.GetTrnAssignmentLog(item.SONo, item.SOSNo, tenantCode, currentUser).Where(x => x.LineNo == lineNumber && x.Action.ToLower() == "alloc")?.OrderByDescending(x => x.AssignmentLogId)?.FirstOrDefault();
                                    if (parentLog != null)
                                    {
                                        logData.ParentId = parentLog.AssignmentLogId;
                                    }
                                }
                                _repo.InsertAssignmentLog(logData, tenantCode, currentUser);
                                // Runs in the background without being awaited; this method does
                                // not wait for it or see its errors.
                                Task.Run(async () => await UpdateSchHours(company, item.SONo, item.SOSNo, tenantCode, currentUser));
                                // The same order-segment pair is added to the returned string only
                                // once, however many pieces it has.
                                if (!emailList.Contains(item.SONo + "-" + item.SOSNo.ToString()))
                                {
                                    soSNo = soSNo + item.SONo + "-" + item.SOSNo.ToString() + ",";
                                    emailList.Add(item.SONo + "-" + item.SOSNo.ToString());
                                }

                                // The ERP line number is written back into the item, so the
                                // notifications sent later carry it.
                                item.LineNo = lineNo;
                                // API callers (non-empty inputSource) also get one
                                // AssignmentResponse per written piece in the assignmentResponse
                                // field.
                                if (inputSource != "")
                                {
                                    DateTime actualStartDate = DateTime.Now;
                                    DateTime actualEndDate = DateTime.Now;
                                    // Only the first written piece records its own dates as
                                    // first-assigned. Later pieces carry DateTime.Now for both of
                                    // those dates.
                                    if (firstTime)
                                    {
                                        actualStartDate = item.SDate;
                                        actualEndDate = (endDateWithTimezone.Hour == 0) && (endDateWithTimezone.Minute == 0) && (endDateWithTimezone.Second == 0) ? item.EDate.AddSeconds(-1) : item.EDate;
                                        firstTime = false;
                                    }

                                    // Each date is written out as invariant "MM/dd/yyyy HH:mm:ss"
                                    // and parsed back, which drops fractional seconds and leaves
                                    // the DateTimeKind unspecified.
                                    var assResp = new AssignmentResponse
                                    {
                                        WorkOrder = item.SONo,
                                        Segment = item.SOSNo.ToString(),
                                        AssignmentDate = Convert.ToDateTime(item.SDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                                        AssignmentEndDate = Convert.ToDateTime(item.EDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                                        FirstAssignedStartDate = Convert.ToDateTime(actualStartDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                                        FirstAssignedEndDate = Convert.ToDateTime(actualEndDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                                        AssignmentStatus = "Success",
                                        ValidationMessage = string.Empty,
                                        ExceptionOcurred = string.Empty
                                    };

                                    assignmentResponse.Add(assResp);
                                }
                                // A recurring WSOR piece sends its mail/SMS immediately, one piece
                                // at a time, in the background.
                                if (item.Source == AppEnums.AppCode.WSOR.ToString())
                                {
                                    if (item.RecurStartDate.HasValue)
                                    {
                                        callFromManualAlloc = true;
                                        Task.Run(() =>
                                        {
                                            List<EmpAssignment> assList = new List<EmpAssignment>() { item };
                                            new Notification.NotificationManager().SendNotifications(item.SONo + "|" + item.SOSNo.ToString(), item.EmpCode, tenantCode, company, servCntr, 1, 1, erpLanguage, assList, empTimezone, currentUser, null, "mailsms", userCulture, "");
                                        });
                                    }
                                }

                            }
                        }
                    }

                    // All list-wide notifications run on a background task after the loop, so the
                    // method returns without waiting for them.
                    Task.Run(() =>
                    {
                        // Web calls notify only when IsPendingNotification is "false", and API
                        // calls only when it is "true", in any letter case; web with "true" sends
                        // nothing here.
                        if ((inputSource == "" && IsPendingNotification.ToLower() == "false") || (inputSource != "" && IsPendingNotification.ToLower() == "true"))
                        {
                            if (empAssignmentInsert != null && empAssignmentInsert.Count > 0)
                            {
                                Notification.NotificationManager notificationManager = new Notification.NotificationManager();

                                foreach (EmpAssignment n in empAssignmentInsert)
                                {
                                    // Push goes out per piece that starts on or after today's UTC
                                    // date and lasts at least 0.25 hours. The check covers date
                                    // and hours only, not whether the insert succeeded.
                                    if (n.SDate.Date >= DateTime.UtcNow.Date && n.ActHours >= 0.25)
                                    {
                                        List<EmpAssignment> assList = new List<EmpAssignment>() { n };
                                        notificationManager.SendNotifications(n.SONo + "|" + n.SOSNo.ToString(), n.EmpCode, tenantCode, company, servCntr, 1, 1, erpLanguage, assList, empTimezone, currentUser, null, "push", userCulture, rootpath);
                                    }
                                }
                            }

                            if (!callFromManualAlloc)
                            {
                                // Mail/SMS is grouped by distinct order, segment and employee, and
                                // each group is sent with all of its pieces in one call.
                                var assList = empAssignmentInsert.Where(n => n.SDate.Date >= DateTime.UtcNow.Date && n.ActHours >= 0.25).Select(n => new { n.SONo, n.SOSNo, n.EmpCode }).Distinct();
                                if (assList != null && assList.Any())
                                {
                                    Notification.NotificationManager notificationManager = new Notification.NotificationManager();
                                    foreach (var item in assList)
                                    {
                                        List<EmpAssignment> assignmentInserts = empAssignmentInsert.Where(n => n.SONo == item.SONo && n.SOSNo == item.SOSNo && n.EmpCode == item.EmpCode).ToList();
                                        notificationManager.SendNotifications(item.SONo + "|" + item.SOSNo.ToString(), item.EmpCode, tenantCode, company, servCntr, 1, 1, erpLanguage, assignmentInserts, empTimezone, currentUser, null, "mailsms", userCulture, "");
                                    }
                                }
                            }
                        }
                    });

                }
                if (enableLog)
                {
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Logging.NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { empAssignmentInsert, company, servCntr, userName, tenantCode, erpLanguage, empTimezone, IsPendingNotification, currentUser, inputSource, lineNumber });
                    }
                    var errorObject = Logging.NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorObject);
                }
                throw;
            }
            // Removes the trailing comma added after each pair.
            return soSNo.TrimEnd(',');
        }

        /// <summary>
        /// Places one segment of the request in the technician's calendar from its start (req.SDate,
        /// UTC): its hours (the estimate, else the default allocation duration) fill the free time of
        /// his shifts, in his time zone, day after day around his assignments (assigList, without the
        /// line being placed, and the pieces placed before in this request); each piece is added to
        /// empAssignmentInsert. Allocating by shift, a day's shift is its entry in the request's Shift
        /// list ('~'-joined HH:mm-HH:mm, the days in WeekDate; 00:00-00:00 has no working hours), else
        /// the time of day of ShiftSDTime to ShiftEDTime; otherwise it is the default allocation
        /// hours. An end before the start runs into the next day. A start before the executed time
        /// (CurrentExecutedDateTime, else now, kept in currentExecutedDateTime for the confirmation)
        /// moves to it with StartAtCurrTime "true", is kept when AllowPastTimeAlloc is "true", and
        /// otherwise sets IsPastTimeAllocation and places nothing. A week off, holiday or leave day is
        /// used (its shift, else the default allocation hours) when its AllocationOn* setting is
        /// "true", skipped when it is "false", and otherwise ends the placing with its flag and
        /// HolidayType (WeekOff, Holiday or Leave) set for the confirmation.
        /// </summary>
        private void AddAssigInListSmartSched(DBHelper dbHelper, Model.Request.InsertSOSReq req, List<EmpAssignment> assigList, Model.Request.InsertSOSReqList reqList, List<EmployeeLeave> empLeaveList, List<OrgHoliday> holidayList, bool isNextSlot, string inputSource)
        {
            // All calendar work below is in the employee's local time, and only the stored pieces
            // are converted back to UTC.
            string timeZone = reqList.EmpTimezone;
            // Stored in the field so InsertSOSAssignment can return it with a holiday
            // confirmation.
            currentExecutedDateTime = reqList.CurrentExecutedDateTime != default(DateTime) ? reqList.CurrentExecutedDateTime : DateTime.UtcNow;
            DateTime now = UserTimezone.GetLocalDateTime(currentExecutedDateTime, timeZone);

            // The shift of each listed day, by its date.
            Dictionary<DateTime, string> dayShifts = new Dictionary<DateTime, string>();
            // Each '~' position in Shift pairs with the same position in WeekDate. Extra entries
            // on either side are ignored, as are entries whose date fails to parse as yyyy-MM-dd
            // or whose shift lacks '-'.
            if (reqList.AllocationByShift && !string.IsNullOrEmpty(reqList.Shift) && !string.IsNullOrEmpty(reqList.WeekDate))
            {
                string[] shifts = reqList.Shift.Split('~');
                string[] dates = reqList.WeekDate.Split('~');
                for (int d = 0; d < dates.Length && d < shifts.Length; d++)
                {
                    if (DateTime.TryParseExact(dates[d], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date) && shifts[d].Contains('-'))
                    {
                        dayShifts[date] = shifts[d];
                    }
                }
            }
            // Used for days whose shift is 00:00-00:00 but which are week off, holiday or leave,
            // and, unless a shift range is set, for every day not listed.
            string defaultHours = reqList.DefaultAllocationStartTime + "-" + reqList.DefaultAllocationEndTime;
            string otherDayHours = defaultHours;
            // Unlisted days take the time of day of ShiftSDTime and end that many hours later. A
            // local start of 22:00 with an 8-hour span gives "22:00-06:00".
            if (reqList.AllocationByShift && reqList.ShiftEDTime > reqList.ShiftSDTime)
            {
                DateTime shiftFrom = UserTimezone.GetLocalDateTime(reqList.ShiftSDTime, timeZone);
                otherDayHours = shiftFrom.ToString("HH:mm") + "-" + shiftFrom.Add(reqList.ShiftEDTime - reqList.ShiftSDTime).ToString("HH:mm");
            }

            // An estimate of zero or less falls back to the default allocation duration.
            double remaining = req.EstHours > 0 ? req.EstHours : reqList.DefaultAllocationDuration;
            DateTime start = UserTimezone.GetLocalDateTime(req.SDate, timeZone);
            // Comparing in local time keeps the start and the executed time on the same clock.
            if (start < now)
            {
                if (string.Equals(reqList.StartAtCurrTime, "true", StringComparison.OrdinalIgnoreCase))
                {
                    start = now;
                }
                else if (!string.Equals(reqList.AllowPastTimeAlloc, "true", StringComparison.OrdinalIgnoreCase))
                {
                    IsPastTimeAllocation = true;
                    return;
                }
            }

            // Busy time covers the employee's loaded assignments, except the line being
            // reallocated, so its old slot counts as free. It also covers every piece already
            // placed in this request for the same employee.
            List<(DateTime From, DateTime To)> busy = assigList.Where(a => !(req.LineNo != 0 && a.SONo == req.SONo && a.SOSNo == req.SOSNo && a.LineNo == req.LineNo)).Concat(empAssignmentInsert)
                .Where(a => a.EmpCode == reqList.EmpCode)
                .Select(a => (UserTimezone.GetLocalDateTime(a.SDate, timeZone), UserTimezone.GetLocalDateTime(a.EDate, timeZone))).ToList();
            // A shift over midnight started the day before.
            DateTime day = start.Date.AddDays(-1);
            // The search stops a year past the start. If nothing fits, the remaining hours are
            // dropped and no flag is set.
            DateTime lastDay = start.Date.AddDays(366);
            while (remaining > 0 && day < lastDay)
            {
                // A day takes a single type, checked in the order week off, then holiday, then
                // leave. Week off matches if WeeklyOff contains the English day name. Holidays
                // apply to every employee, while leave counts only for this employee.
                string dayType = (reqList.WeeklyOff ?? string.Empty).Contains(day.DayOfWeek.ToString()) ? "WeekOff"
                    : holidayList.Any(h => day >= h.FromDate.Date && day <= h.ToDate.Date) ? "Holiday"
                    : empLeaveList.Any(l => l.EmployeeCode == reqList.EmpCode && day >= l.LeaveFrom.Date && day <= l.LeaveTo.Date) ? "Leave" : null;
                string hours = dayShifts.TryGetValue(day, out string listed) ? listed : otherDayHours;
                // A listed day off with 00:00-00:00 gets the default hours, so it can still be
                // used once its AllocationOn* setting allows it.
                if (hours == "00:00-00:00" && dayType != null)
                {
                    hours = defaultHours;
                }
                // Hours that are not given (or not HH:mm-HH:mm) make a day without working hours.
                string[] shiftTimes = hours.Split('-');
                TimeSpan shiftStart = TimeSpan.Zero;
                TimeSpan shiftEnd = TimeSpan.Zero;
                // Both parts must parse as a TimeSpan. "09:00-17:00" gives 9 h and 17 h, while
                // "closed" or "9" leaves hasHours false.
                bool hasHours = shiftTimes.Length == 2 && TimeSpan.TryParse(shiftTimes[0], out shiftStart) && TimeSpan.TryParse(shiftTimes[1], out shiftEnd);
                DateTime shiftFrom = day.Add(shiftStart);
                // Worked cases: "09:00-17:00" gives 09:00 to 17:00 on the same day; "22:00-06:00"
                // runs from 22:00 to 06:00 the next day; equal times or no hours give an empty
                // shift.
                DateTime shiftTo = !hasHours ? shiftFrom : shiftEnd > shiftStart ? day.Add(shiftEnd) : shiftEnd < shiftStart ? day.AddDays(1).Add(shiftEnd) : shiftFrom;
                // This check runs before the day type is tested, so a past or empty day off never
                // triggers a confirmation.
                if (shiftTo <= start || shiftTo == shiftFrom)
                {
                    day = day.AddDays(1);
                    continue;
                }

                // A missing setting stays null after ?.ToLower and so leads to the confirmation,
                // not the skip.
                string dayAllowed = (dayType == "WeekOff" ? reqList.AllocationOnWeekOff : dayType == "Holiday" ? reqList.AllocationOnHoliday : reqList.AllocationOnEmpLeave)?.ToLower();
                if (dayType != null && dayAllowed != "true")
                {
                    if (dayAllowed == "false")
                    {
                        day = day.AddDays(1);
                        continue;
                    }
                    // The flags are OR-ed into instance fields, so a prompt raised by any segment
                    // reaches the final check. The placing stops at the first day that needs a
                    // confirmation.
                    AllocationOnWeekOff = AllocationOnWeekOff || dayType == "WeekOff";
                    AllocationOnHoliday = AllocationOnHoliday || dayType == "Holiday";
                    AllocationOnEmpLeave = AllocationOnEmpLeave || dayType == "Leave";
                    HolidayType = dayType;
                    return;
                }

                // The shift's free time from the start: an assignment at the start moves it to its
                // end; otherwise it lasts until the next assignment or the end of the shift.
                if (start < shiftFrom)
                {
                    // An earlier start inside the shift moves up to the shift's beginning.
                    start = shiftFrom;
                }
                while (remaining > 0 && start < shiftTo)
                {
                    (DateTime From, DateTime To) taken = busy.Where(b => b.From <= start && b.To > start).OrderByDescending(b => b.To).FirstOrDefault();
                    // A default tuple means no busy interval covers the start. Otherwise the start
                    // jumps to the latest end of the overlapping intervals and the loop checks
                    // again.
                    if (taken != default)
                    {
                        start = taken.To;
                        continue;
                    }
                    // The free stretch ends at the earliest busy start after the start and before
                    // the shift end, or at the shift end.
                    DateTime freeTo = busy.Where(b => b.From > start && b.From < shiftTo).Select(b => b.From).DefaultIfEmpty(shiftTo).Min();
                    // Example: 5 hours left, a start of 09:00 and a free end of 12:00 give a
                    // 3-hour piece. Two hours remain, and they continue after the blocking
                    // assignment or on the next shift.
                    double pieceHours = Math.Min(remaining, (freeTo - start).TotalHours);
                    DateTime end = start.AddHours(pieceHours);
                    // The piece is stored in UTC. ActHours is rounded to two decimals, but the
                    // unrounded hours are subtracted from the remaining time.
                    empAssignmentInsert.Add(new EmpAssignment
                    {
                        SONo = req.SONo,
                        SOSNo = req.SOSNo,
                        LineNo = req.LineNo,
                        EmpCode = reqList.EmpCode,
                        ServCntr = req.ServCntr ?? reqList.ServCntr,
                        SDate = UserTimezone.GetUtcTime(start, timeZone),
                        EDate = UserTimezone.GetUtcTime(end, timeZone),
                        ActHours = Math.Round(pieceHours, 2),
                        Source = inputSource
                    });
                    // Later pieces of the same segment must not overlap this one, and the next
                    // segments also see it through empAssignmentInsert.
                    busy.Add((start, end));
                    remaining -= pieceHours;
                    start = end;
                }
                // After a day has been used, later days are still checked until no hours remain.
                day = day.AddDays(1);
            }
        }
    }
}
