/*
 * Assigns the segments of one work order to a technician, starting at the next quarter hour in the
 * technician's local time. InsertAssignments first finds the time zone and reads the tenant's app
 * settings. It then builds '~'-separated shift and week-date strings, either from the GetShifts
 * stored-procedure result or from the default start and end times, and finds today's shift in
 * them. Each requested segment is checked against a local database row, and the valid ones are
 * placed back to back. They go either to InsertSOSAssignmentInDatabase as EmpAssignment rows or to
 * InsertSOSAssignment as one InsertSOSReqList batch. Failures are added to the member list
 * assignmentResponse, which is returned, and both methods log through NLogger using the shared
 * methodInput member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
using eService.Model.Transaction;
using eService.Notification;
using System.Data;
using System.Data.Common;
using DataTable = System.Data.DataTable;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Validates each segment, computes UTC start and end times, and hands the results to one
        /// of two insert paths chosen by request.IsStandardAlloc. A failed check adds an entry to
        /// assignmentResponse instead of throwing. Any exception is logged and rethrown.
        /// </summary>
        public List<AssignmentResponse> InsertAssignments(AssignmentRequest request)
        {
            try
            {
                // Start and end tracing run only when API logging is enabled for the tenant and
                // user tracing is on for this user and caller. The flag is computed once so that
                // the end entry at the bottom matches the start entry.
                var checkNlogFlag = NLogger.CheckEnableNLog(request.TenantCode, NLogType.api.ToString()) &&
                                    NLogger.CheckUserTraceNLog(request.TenantCode, request.CreatedBy,
                                        LoggingConstants.CALL_FROM_ESCHTR);
                if (checkNlogFlag)
                {
                    // methodInput is a class member that GetShifts also writes. The catch block
                    // reuses it and only rebuilds it when it is still empty.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request.TenantCode, request.CreatedBy,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                var newServiceOrder = new List<string>();
                var newServiceOrderSeg = new List<string>();
                var serviceOrderSegmentDetails = new ServiceOrderSegmentDetails();
                var insertSos = new InsertSOSReqList { InsertSOSReqLst = new List<InsertSOSReq>() };
                var serviceOrderSegmentList = new List<ServiceOrderSegmentDetails>();
                // Placeholder end time. It is overwritten for each segment, and the last value
                // feeds the fromDate reset after a standard insert.
                var toDate = DateTime.UtcNow;
                // Tenant data decides which ERP and local databases the DBHelper instances below
                // connect to.
                var tenantData = new TenantHelper().GetTenantData(request.TenantCode);
                // When the caller sends no time zone, it is read from the ERP employee record for
                // this company, service center and technician code.
                if (string.IsNullOrEmpty(request.TimeZone))
                {
                    var dbHelper = new DBHelper(tenantData, DBHelper.DatabaseType.ERP);
                    var erpParameters = new List<DbParameter>
                    {
                        dbHelper.GetParameter(DBParameter.Company, request.CompanyNo),
                        dbHelper.GetParameter(DBParameter.ServCntr, request.ServiceCenterCode),
                        dbHelper.GetParameter(DBParameter.EmpCode, request.TechnicianCode)
                    };
                    using (var ds = dbHelper.GetDataSet(DBProperty.GetEmployeeTimeZone, erpParameters, CommandType.StoredProcedure))
                    {
                        // Only the first row's EmployeeTimeZone is used. It must be an id that
                        // TimeZoneInfo.FindSystemTimeZoneById accepts.
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            request.TimeZone = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeTimeZone"]);
                        }
                        else
                        {
                            // If the technician has no ERP row, the method ends here with a single
                            // work-order-level failure and makes no segment checks.
                            var ar = new AssignmentResponse
                            {
                                WorkOrder = request.WorkOrderNo,
                                AssignmentDate = null,
                                AssignmentStatus = "Failure",
                                ValidationMessage = "ESERVICETECH_TECHNICIAN_NOT_FOUND",
                                ExceptionOcurred = string.Empty
                            };
                            assignmentResponse.Add(ar);
                            return assignmentResponse;
                        }
                    }
                }
                // fromDate is the current moment in the technician's local time. Everything up to
                // the UTC conversion below works in that local clock.
                var fromDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(request.TimeZone));
                var dbHelperLocal = new DBHelper(tenantData, DBHelper.DatabaseType.local);

                var shiftDetails = string.Empty;
                // Wraps the single technician code in doubled single quotes. For example, T01
                // becomes ''T01''. This is the employee-list format the shift stored procedure
                // receives.
                var empList = string.Join(",", new[] { "''" + request.TechnicianCode + "''" });
                var appConfigDetail = new LocalRepository(cs.SetContext(request.TenantCode)).GetAllAppConfigDetails(request.TenantCode, request.CreatedBy);
                // Every config key read in this method must exist. Find and FirstOrDefault return
                // null for a missing key, and the following .Value then throws into the catch
                // block.
                var allocationByShift = Convert.ToBoolean(appConfigDetail.Find(x => x.Key == "AllocationByShift").Value);
                // The day count sent to the shift query is the config value plus one. For example,
                // a setting of 6 gives days = "7".
                var weekDays = Convert.ToInt32(appConfigDetail.Find(x => x.Key == "GetShiftsAndAssignDataForDaysAPI").Value) + 1;
                var days = weekDays.ToString();
                // With shift allocation, the shift string, weekly off and week dates come straight
                // from the first row of the shift query, starting yesterday. If no row comes back,
                // shiftDetails stays empty, WeekDate stays null, and the shift check below fails.
                if (allocationByShift)
                {
                    var shifts = GetShifts(request.CompanyNo, fromDate.AddDays(-1), request.TimeZone, empList, days, request.TenantCode, request.CreatedBy);
                    if (shifts != null && shifts.Tables[0].Rows.Count > 0)
                    {
                        insertSos.WeeklyOff = Convert.ToString(shifts.Tables[0].Rows[0]["WeekOff"]);
                        shiftDetails = Convert.ToString(shifts.Tables[0].Rows[0]["Shifts"]);
                        insertSos.WeekDate = Convert.ToString(shifts.Tables[0].Rows[0]["WeekDate"]);
                    }
                }
                else
                {
                    // Without shift allocation, every day gets the same default window. For
                    // example, 08:00 and 17:00 give "08:00-17:00" repeated once per day.
                    var startTime = appConfigDetail.Find(x => x.Key == "DefaultAllocationStartTime").Value;
                    var endTime = appConfigDetail.Find(x => x.Key == "DefaultAllocationEndTime").Value;
                    var defaultStartEndTime = startTime + "-" + endTime;
                    var shiftDetailsDefault = new StringBuilder();
                    var weekFullDateDetails = new StringBuilder();
                    // The week-date list starts with yesterday, then today and the following days.
                    // So with days = 7 it holds 8 dates, while the default shift string holds 7
                    // windows, each followed by a '~'.
                    weekFullDateDetails.Append(fromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    weekFullDateDetails.Append('~');
                    for (var i = 0; i < Convert.ToInt32(days); i++)
                    {
                        shiftDetailsDefault.Append(defaultStartEndTime);
                        shiftDetailsDefault.Append('~');
                        weekFullDateDetails.Append(fromDate.AddDays(i).ToString("yyyy-MM-dd"));
                        weekFullDateDetails.Append('~');
                    }
                    // The shift query still runs in default mode, but only to read the weekly-off
                    // value. An empty result leaves WeeklyOff as an empty string.
                    shiftDetails = shiftDetailsDefault.ToString();
                    var shifts = GetShifts(request.CompanyNo, fromDate.AddDays(-1), request.TimeZone, empList, days, request.TenantCode, request.CreatedBy);
                    if (shifts != null && shifts.Tables[0].Rows.Count > 0)
                    {
                        insertSos.WeeklyOff = Convert.ToString(shifts.Tables[0].Rows[0]["WeekOff"]);
                    }
                    else
                    {
                        insertSos.WeeklyOff = string.Empty;
                    }
                    insertSos.WeekDate = weekFullDateDetails.ToString();
                }
                // dateIndex is the position of today's yyyy-MM-dd entry in the week-date list, or
                // -1 if it is absent. The same position is then used to pick a window from
                // shiftDetails.
                var dateIndex = Array.FindIndex((insertSos.WeekDate ?? string.Empty).Split('~'), t => t.Split('~').Contains(fromDate.ToString("yyyy-MM-dd")));
                // Allocation goes ahead only when today appears in the week and its window is not
                // "00:00-00:00", which marks a day with no working time. Otherwise the method
                // reports SHIFTS_NOT_CONFIGURED.
                if (dateIndex >= 0 && shiftDetails.Split('~')[dateIndex] != "00:00-00:00")
                {
                    // MaxEstimatedHours caps each segment's duration, and AllowBOPartAllocation
                    // decides whether segments with short parts may be assigned.
                    var maxHours = Convert.ToDouble(appConfigDetail.Where(x => x.Key.Trim() == "MaxEstimatedHours").FirstOrDefault().Value);
                    var partAviablity = Convert.ToBoolean(appConfigDetail.Where(x => x.Key.Trim() == "AllowBOPartAllocation").FirstOrDefault().Value);
                    var isStandardAlloc = Convert.ToBoolean(request.IsStandardAlloc);
                    var sendNotification = request.SendNotification;
                    // DefaultAllocationDuration replaces a segment's estimated hours when the
                    // database value is null or zero.
                    var defaultAllocationDuration = Convert.ToDouble(appConfigDetail.Where(x => x.Key.Trim() == "DefaultAllocationDuration").FirstOrDefault().Value);
                    var serviceOrderEstHours = 0.00;

                    // Minutes from 46 to 59 first move the clock ahead one hour, because the
                    // quarter-hour rounding below turns them into 0 without raising the hour.
                    if (Convert.ToInt32(fromDate.Minute) > 45 &&
                        Convert.ToInt32(fromDate.Minute) <= 59)
                    {
                        fromDate = fromDate.AddHours(1);
                    }
                    // Rounds the minute up to the next quarter. 37 becomes ceil(2.47)·15 = 45, 45
                    // stays 45, and 50 becomes 60 % 60 = 0. Together with the hour step above,
                    // 10:50 becomes 11:00. Seconds are dropped.
                    var roundedMinute = Math.Ceiling(Convert.ToDouble(fromDate.Minute) / 15) * 15 % 60;
                    fromDate = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, fromDate.Hour, Convert.ToInt32(roundedMinute), 0);
                    // Each segment is checked on its own. A failed segment adds its own failure
                    // entry and does not stop the others.
                    for (int f = 0; f < request.Segments.Length; f++)
                    {
                        // Cleared by any failed check, so only segments that pass every check are
                        // added to the allocation lists.
                        var shouldAllocate = true;
                        var erpParameters = new List<DbParameter>
                        {
                           dbHelperLocal.GetParameter(DBParameter.Company, request.CompanyNo),
                           dbHelperLocal.GetParameter(DBParameter.ServiceOrder, request.WorkOrderNo),
                           dbHelperLocal.GetParameter(DBParameter.ServiceSegment, request.Segments[f].Trim())
                        };
                        var ds = new DataSet();

                        // Reads the segment's local row, which supplies the Blocked, SegStatus,
                        // Total_Parts_Short and EstHours columns used below.
                        using (ds = dbHelperLocal.GetDataSet(DBProperty.GetServiceOrderSegmentDetails, erpParameters, CommandType.StoredProcedure))
                        {
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                // The checks run in order and stop at the first failure: blocked
                                // order, then a status other than open or released (ignoring
                                // case), then a parts shortage when back-order allocation is off.
                                if (ds.Tables[0].Rows[0]["Blocked"].ToString().ToLower()== "yes")
                                {
                                    var errorResponse = new AssignmentResponse
                                    {
                                        WorkOrder = request.WorkOrderNo,
                                        Segment = request.Segments[f],
                                        AssignmentDate = null,
                                        AssignmentStatus = "Failure",
                                        ValidationMessage = "BLOCKED_ORDER_NOT_ALLOWED",
                                        ExceptionOcurred = string.Empty
                                    };
                                    assignmentResponse.Add(errorResponse);
                                    shouldAllocate = false;
                                }
                                else if (ds.Tables[0].Rows[0]["SegStatus"].ToString().ToLower() != "open" && ds.Tables[0].Rows[0]["SegStatus"].ToString().ToLower() != "released")
                                {
                                    var errorResponse = new AssignmentResponse
                                    {
                                        WorkOrder = request.WorkOrderNo,
                                        Segment = request.Segments[f],
                                        AssignmentDate = null,
                                        AssignmentStatus = "Failure",
                                        ValidationMessage = "OPEN_RELEASED_ALLOWED",
                                        ExceptionOcurred = string.Empty
                                    };
                                    assignmentResponse.Add(errorResponse);
                                    shouldAllocate = false;
                                }
                                else if (!partAviablity)
                                {
                                    // Any positive short-parts count blocks the segment. A count
                                    // of 0 lets it through.
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["Total_Parts_Short"]) > 0)
                                    {
                                        var errorResponse = new AssignmentResponse
                                        {
                                            WorkOrder = request.WorkOrderNo,
                                            Segment = request.Segments[f],
                                            AssignmentDate = null,
                                            AssignmentStatus = "Failure",
                                            ValidationMessage = "BACKORDER_NOT_ALLOWED",
                                            ExceptionOcurred = string.Empty
                                        };
                                        assignmentResponse.Add(errorResponse);
                                        shouldAllocate = false;
                                    }
                                }
                            }
                            else
                            {
                                // No row for this work order and segment is reported as
                                // SEGMENT_NOT_FOUND.
                                var errorResponse = new AssignmentResponse
                                {
                                    WorkOrder = request.WorkOrderNo,
                                    Segment = request.Segments[f],
                                    AssignmentDate = null,
                                    AssignmentStatus = "Failure",
                                    ValidationMessage = "SEGMENT_NOT_FOUND",
                                    ExceptionOcurred = string.Empty
                                };
                                assignmentResponse.Add(errorResponse);
                                shouldAllocate = false;
                            }
                        }
                        // If the stored procedure returns no row, shouldAllocate is set to false
                        // above, so row 0 is read here only when it exists.
                        if (shouldAllocate)
                        {
                            var serviceOrder = new ServiceOrderSegmentDetails();
                            serviceOrder.SONo = request.WorkOrderNo;
                            serviceOrder.SOSNo = Convert.ToInt32(request.Segments[f].Trim());
                            // Uses the row's EstHours unless it is DBNull or exactly 0, in which
                            // case the default duration applies. For example, 0 with a default of
                            // 2 gives 2 hours.
                            serviceOrder.EstHours =
                                ds.Tables[0].Rows[0]["EstHours"] != DBNull.Value
                                    ? Convert.ToDouble(ds.Tables[0].Rows[0]["EstHours"]) != 0.00
                                        ? Convert.ToDouble(ds.Tables[0].Rows[0]["EstHours"])
                                        : defaultAllocationDuration
                                    : defaultAllocationDuration;

                            // The three lists are filled together, so index k in newServiceOrder
                            // and newServiceOrderSeg describes the same segment. The loop below
                            // relies on that.
                            serviceOrderSegmentList.Add(serviceOrder);
                            newServiceOrder.Add(request.WorkOrderNo);
                            newServiceOrderSeg.Add(request.Segments[f].Trim());
                        }
                    }
                    // If every segment failed, nothing is inserted and fromDate stays in local
                    // time.
                    if (newServiceOrderSeg.Count > 0)
                    {
                        // Standard allocation builds the InsertSOSReqList request with shift,
                        // holiday and leave settings. The other path writes EmpAssignment rows
                        // directly.
                        if (isStandardAlloc)
                        {
                            // When holiday assignment is allowed, weekly off, holiday and leave
                            // are all allowed, and no holiday or leave lookup is made.
                            if (appConfigDetail.Where(x => x.Key.Trim() == "AllowAssignmentOnHoliday").FirstOrDefault().Value.ToLower() == "true")
                            {
                                insertSos.AllocationOnWeekOff = "true";
                                insertSos.AllocationOnHoliday = "true";
                                insertSos.AllocationOnEmpLeave = "true";
                            }
                            else
                            {
                                // Leaves are fetched by local date and holidays by the UTC form of
                                // fromDate. Both are then converted to local time so they can be
                                // compared with the local fromDate.
                                var leaves = GetEmployeeLeaves(request.CompanyNo, fromDate.Date, request.TenantCode, request.CreatedBy);
                                var holidays = GetOrgHolidays(request.CompanyNo, fromDate.GetUtcTime(request.TimeZone), request.ServiceCenterCode, request.TenantCode, request.CreatedBy);
                                    

                                foreach (var leave in leaves)
                                {
                                    leave.LeaveFrom = leave.LeaveFrom.GetLocalDateTime(request.TimeZone);
                                    leave.LeaveTo = leave.LeaveTo.GetLocalDateTime(request.TimeZone);
                                }

                                foreach (var holiday in holidays)
                                {
                                    holiday.FromDate = holiday.FromDate.GetLocalDateTime(request.TimeZone);
                                    holiday.ToDate = holiday.ToDate.GetLocalDateTime(request.TimeZone);
                                }


                                // Only the technician's own leave counts, and a match covers any
                                // day between the from and to dates inclusive.
                                var activeHoliday = holidays.FirstOrDefault(x => fromDate.Date >= x.FromDate.Date && fromDate.Date <= x.ToDate.Date);
                                var empOnLeave = leaves.FirstOrDefault(x => fromDate.Date >= x.LeaveFrom.Date && fromDate.Date <= x.LeaveTo.Date && x.EmployeeCode == request.TechnicianCode);

                                // A holiday or leave today moves the start forward by exactly one
                                // day, keeping the rounded time. The following day is not checked
                                // again.
                                if (activeHoliday != null || empOnLeave != null)
                                {
                                    fromDate = fromDate.AddDays(1);
                                }
                                insertSos.AllocationOnWeekOff = "false";
                                insertSos.AllocationOnHoliday = "false";
                                insertSos.AllocationOnEmpLeave = "false";
                            }
                            insertSos.DefaultAllocationDuration = defaultAllocationDuration;
                            insertSos.AllocationByShift = Convert.ToBoolean(appConfigDetail.Where(x => x.Key.Trim() == "AllocationByShift").FirstOrDefault().Value);
                            insertSos.DefaultAllocationStartTime = appConfigDetail.Where(x => x.Key.Trim() == "DefaultAllocationStartTime").FirstOrDefault().Value;
                            insertSos.DefaultAllocationEndTime = appConfigDetail.Where(x => x.Key.Trim() == "DefaultAllocationEndTime").FirstOrDefault().Value;
                            // Past-time and past-day allocation are always switched off for this
                            // request.
                            insertSos.AllowPastTimeAlloc = "false";
                            insertSos.AllowPastDayAlloc = "false";
                            insertSos.EmpTimezone = request.TimeZone;
                            insertSos.EmpCode = request.TechnicianCode;
                            // Builds the shift start and end from today's "HH:mm-HH:mm" window on
                            // fromDate's date. For example, "08:00-17:00" gives 08:00 and 17:00 on
                            // that day.
                            insertSos.ShiftSDTime = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, Convert.ToInt32(shiftDetails.Split('~')[dateIndex].Split('-')[0].Split(':')[0]), Convert.ToInt32(shiftDetails.Split('~')[dateIndex].Split('-')[0].Split(':')[1]), 0);
                            insertSos.ShiftEDTime = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, Convert.ToInt32(shiftDetails.Split('~')[dateIndex].Split('-')[1].Split(':')[0]), Convert.ToInt32(shiftDetails.Split('~')[dateIndex].Split('-')[1].Split(':')[1]), 0);
                            // An end hour earlier than the start hour marks an overnight shift.
                            // For "22:00-06:00", the end moves to 06:00 the next day, so
                            // ShiftHours is 8.
                            if (insertSos.ShiftEDTime.TimeOfDay.Hours < insertSos.ShiftSDTime.TimeOfDay.Hours)
                            {
                                // For an overnight shift, the previous day's window is also looked
                                // up by the index of yesterday's date. Its times are placed on
                                // fromDate's date.
                                dateIndex = Array.FindIndex(insertSos.WeekDate.Split('~'), t => t.Split('~').Contains(fromDate.AddDays(-1).ToString("yyyy-MM-dd")));
                                string[] prevStartTime = shiftDetails.Split('~')[dateIndex].Split('-')[0].Split(":");
                                string[] prevEndTime = shiftDetails.Split('~')[dateIndex].Split('-')[1].Split(":");
                                insertSos.PrevStartShftDateTime = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, Convert.ToInt32(prevStartTime[0]), Convert.ToInt32(prevStartTime[1]), 0);
                                insertSos.PrevEndShftDateTime = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, Convert.ToInt32(prevEndTime[0]), Convert.ToInt32(prevEndTime[1]), 0);
                                insertSos.ShiftEDTime = insertSos.ShiftEDTime.AddDays(1);
                            }
                            // ShiftHours is worked out while both times are still local, before
                            // the UTC conversion.
                            insertSos.ShiftHours = insertSos.ShiftEDTime.Subtract(insertSos.ShiftSDTime).TotalHours;
                            // From here on, fromDate and the shift bounds are in UTC.
                            // InsertSOSAssignment receives them that way and the segment times
                            // below build on them.
                            fromDate = fromDate.GetUtcTime(request.TimeZone);
                            insertSos.ShiftSDTime = insertSos.ShiftSDTime.GetUtcTime(request.TimeZone);
                            insertSos.ShiftEDTime = insertSos.ShiftEDTime.GetUtcTime(request.TimeZone);
                            insertSos.TenantCode = request.TenantCode;
                            insertSos.FromDate = fromDate;
                            insertSos.LaborRateTimeUnit = string.Empty;
                            insertSos.TechPanelView = string.Empty;
                            insertSos.CallFrom = string.Empty;
                            insertSos.IsPendingNotification = sendNotification;
                            insertSos.Company = request.CompanyNo;
                            insertSos.UserName = request.CreatedBy;
                            insertSos.ServCntr = request.ServiceCenterCode;
                            insertSos.ERPLanguage = request.ErpDataLang;
                            insertSos.CurrentUser = request.CreatedBy;
                            insertSos.Shift = shiftDetails;
                            insertSos.CurrentExecutedDateTime = fromDate;
                        }
                        else
                        {
                            // The non-standard path converts to UTC too, so both paths compute
                            // segment times in UTC.
                            fromDate = fromDate.GetUtcTime(request.TimeZone);
                        }
                        // Segments are placed back to back from fromDate. Starting at 11:00 UTC
                        // with 2 and 3 hours gives 11:00–13:00 and 13:00–16:00.
                        for (var k = 0; k < newServiceOrder.Count; k++)
                        {
                            // The hours are found again by matching order and segment number. If a
                            // segment number appears twice in the request, the first match's hours
                            // are used for both.
                            serviceOrderEstHours = serviceOrderSegmentList.Where(x => x.SONo == newServiceOrder[k] && x.SOSNo == Convert.ToInt32(newServiceOrderSeg[k])).FirstOrDefault().EstHours;
                            // Caps the duration. With MaxEstimatedHours 8, an estimate of 12
                            // becomes 8.
                            serviceOrderEstHours = serviceOrderEstHours > maxHours ? maxHours : serviceOrderEstHours;
                            if (!isStandardAlloc)
                            {
                                // ActHours is the span rounded to two decimals, which equals the
                                // capped estimate.
                                toDate = fromDate.AddHours(serviceOrderEstHours);
                                var empAssignment = new EmpAssignment
                                {
                                    SDate = fromDate,
                                    EDate = toDate,
                                    EmpCode = request.TechnicianCode,
                                    SONo = newServiceOrder[k],
                                    SOSNo = Convert.ToInt32(newServiceOrderSeg[k]),
                                    ActHours = Math.Round(toDate.Subtract(fromDate).TotalHours, 2),
                                    ServCntr = request.ServiceCenterCode,
                                    Source = request.Source ?? string.Empty
                                };
                                // Rows are added to the member list empAssignmentInsert, which is
                                // passed to InsertSOSAssignmentInDatabase below.
                                empAssignmentInsert.Add(empAssignment);
                                fromDate = toDate;
                            }
                            else
                            {
                                // Each standard-allocation segment becomes one InsertSOSReq in the
                                // shared batch, carrying the same start and end chaining as the
                                // other path.
                                var insert = new InsertSOSReq();
                                toDate = fromDate.AddHours(serviceOrderEstHours);
                                insert.Company = request.CompanyNo;
                                insert.SONo = newServiceOrder[k];
                                insert.SOSNo = Convert.ToInt32(newServiceOrderSeg[k]);
                                insert.SDate = fromDate;
                                insert.EDate = toDate;
                                insert.EstHours = serviceOrderEstHours;
                                insert.ServCntr = request.ServiceCenterCode;
                                insert.EmpCode = request.TechnicianCode;
                                insertSos.InsertSOSReqLst.Add(insert);
                                fromDate = toDate;
                            }
                            serviceOrderEstHours = defaultAllocationDuration;
                        }
                        // One insert call covers all valid segments, after every start and end
                        // time has been computed.
                        if (!isStandardAlloc)
                        {
                            InsertSOSAssignmentInDatabase(empAssignmentInsert, request.CompanyNo, request.ServiceCenterCode, request.CreatedBy, request.TenantCode, request.ErpDataLang, request.TimeZone, sendNotification, request.CreatedBy, request.Source);
                        }
                        else
                        {
                            // The whole batch, with its shift and allocation settings, goes in a
                            // single call. Afterwards fromDate is set to the last segment's end
                            // with seconds dropped.
                            InsertSOSAssignment(insertSos, false, request.Source);
                            fromDate = new DateTime(
                                toDate.Year,
                                toDate.Month,
                                toDate.Day,
                                toDate.Hour,
                                toDate.Minute,
                                0);
                        }
                    }
                        
                }
                else
                {
                    // Reached when today is not in the week-date list or today's window is
                    // "00:00-00:00". No segment is checked or inserted.
                    var errorAssignmentResponse = new AssignmentResponse
                    {
                        WorkOrder = request.WorkOrderNo,
                        AssignmentDate = null,
                        AssignmentStatus = "Failure",
                        ValidationMessage = "SHIFTS_NOT_CONFIGURED",
                        ExceptionOcurred = string.Empty
                    };
                    assignmentResponse.Add(errorAssignmentResponse);
                }
                // The end entry is logged only on normal completion. The early return for a
                // missing technician skips it.
                if (checkNlogFlag)
                {
                    NLogger.AddLogDetails(request.TenantCode, request.CreatedBy,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging is controlled by its own tenant setting, separate from the
                // trace flag, so failures can be logged even when tracing is off.
                if (NLogger.CheckExceptionNLog(request.TenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, request.CreatedBy, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(request.TenantCode, request.CreatedBy,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // Rethrows the same exception with its stack trace, after logging.
                throw;
            }
            // Returns the shared response list, which includes any failure entries added above.
            return assignmentResponse;
        }
        /// <summary>
        /// Runs the weekly-shift stored procedure against the tenant's local database for the given
        /// company, start date, employee list and day count. It returns the resulting DataSet with
        /// start, end and exception logging around the call. The timeZone argument only appears in
        /// the logged parameters and is not sent to the procedure.
        /// </summary>
        public DataSet GetShifts(string company, DateTime fromDate, string timeZone, string empList, string days, string tenantCode, string currentUser)
        {
            // Stays null if the query throws. In that case the exception is rethrown and the
            // caller never sees the null.
            DataSet shiftDataSet = null;
            try
            {
                var checkNlogFlag = NLogger.CheckEnableNLog(tenantCode, NLogType.api.ToString()) &&
                                    NLogger.CheckUserTraceNLog(tenantCode, currentUser,
                                        LoggingConstants.CALL_FROM_ESCHTR);
                if (checkNlogFlag)
                {
                    // Writes the shared methodInput member, replacing any value left by the
                    // caller's own logging.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), company, fromDate, timeZone, empList, days, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var tenantData = new TenantHelper().GetTenantData(tenantCode);
                var dbHelper = new DBHelper(tenantData, DBHelper.DatabaseType.local);
                var erpParameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, company),
                    dbHelper.GetParameter(DBParameter.FromDate, fromDate),
                    dbHelper.GetParameter(DBParameter.EmpList, empList),
                    dbHelper.GetParameter(DBParameter.Days, days)
                };
                // The callers read row 0 of table 0 for the WeekOff, Shifts and WeekDate columns,
                // each a '~'-separated string.
                using (var ds = dbHelper.GetDataSet(DBProperty.GetShiftsByWeek, erpParameters, CommandType.StoredProcedure))
                {
                    shiftDataSet = ds;
                }
                if (checkNlogFlag)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), company, fromDate, timeZone, empList, days, tenantCode, currentUser);
                    }
                    var serializedData = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser,
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty,Convert.ToString(ex.Message),Convert.ToString(ex.StackTrace), serializedData);
                }
                // The exception is rethrown after logging, so InsertAssignments' own catch logs it
                // a second time under its name.
                throw;
            }
            return shiftDataSet;
        }
    }
}
