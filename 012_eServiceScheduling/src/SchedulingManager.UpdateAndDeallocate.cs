/*
 * Turns scheduling requests into technician assignment rows, and changes or removes those rows.
 * InsertManualSOSAssignment expands a manual request, single or recurring, into one row per
 * technician per occurrence. It splits recurring occurrences that cross local midnight, then
 * passes the list to InsertSOSAssignmentInDatabase. UpdateSOSAssignment runs the update procedure
 * for the first qualifying row of the class field empAssignmentInsert and inserts any later rows;
 * DeallocateSOS removes an allocation, and both start fire-and-forget tasks for ERP technician
 * updates and follow-up work. UpdateSchHours and UpdateTechForeman copy scheduled hours and
 * technician data to staging, with UpdateSchHours running one call at a time. The methods share
 * class fields such as methodInput, source and tenantHelper, and log start, end and exceptions
 * through NLogger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Common;
using eService.Model;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Model.Transaction;
using eService.Model.Request;
using eService.Model.Response;
using eService.Data.Local.Models;
using eService.Data.Local;
using eService.Common;
using eService.Notification;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json;
using eService.Core;
using eService.Logging;
using System.Reflection;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Returns the string result of InsertSOSAssignmentInDatabase on success. Returns
        /// "BlankDateAr" when no occurrence falls in range, or "BlankTechAr" when the technician
        /// array is empty. Exceptions are logged and rethrown.
        /// </summary>
        public string InsertManualSOSAssignment(ManualAllocation req)
        {
            try
            {
                // Start and end entries are written only when logging is on for the tenant and the
                // current user is traced. The flag is kept so the end entry follows the same rule
                // as the start entry.
                bool addNLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (addNLog)
                {
                    // methodInput is a class field; filling it here lets the catch block reuse the
                    // serialized request instead of building it again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req }); 
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
               
                List<EmpAssignment> empAssignment = new List<EmpAssignment>();
                // Technicians are separated by "^^", and each entry is code and name joined by
                // "||". The service order is "||"-separated into SONo, SOSNo, LineNo, ServCntr,
                // CustCode, CustName and BOParts, read by index below. A null Technicians throws
                // here and reaches the catch.
                string[] techArray = req.Technicians.Split("^^");
                string[] soArray = req.ServiceOrder.Split("||");                
                // For a recurrence the hours come from Duration; otherwise they are EndDate minus
                // StartDate, so 09:00 to 13:30 gives 4.5. For recurrences, each occurrence's end
                // is its start plus these hours.
                double actHours =  req.IsRecurrence ? Convert.ToDouble(req.Duration) : (Convert.ToDateTime(req.EndDate) - Convert.ToDateTime(req.StartDate)).TotalHours;                

                List<DateTime[]> dtArray = new List<DateTime[]>();
                {
                    if (req.IsRecurrence)
                    {
                        // diff counts days from RecurrenceStart to the day after RecurrenceEnd, so
                        // the end day is included: a start on the 1st and an end on the 5th gives
                        // 5.
                        double diff = ((Convert.ToDateTime(req.RecurrenceEnd)).AddDays(1) - Convert.ToDateTime(req.RecurrenceStart)).TotalDays;

                        // rec is an offset from StartDate. For daily it counts days, for weekly it
                        // steps RepeatsIn*7 days, and for monthly or yearly it counts months or
                        // years, while the bound is still diff days. With daily, RepeatsIn 2 and
                        // diff 5, rec runs 0, 2, 4, giving the 1st, 3rd and 5th. A RepeatsIn of
                        // zero or less runs no pass, so dtArray stays empty.
                        for (int rec = 0; req.RepeatsIn > 0 && rec <= diff; rec = req.RecurrenceType == "week" ? rec + req.RepeatsIn * 7 : rec + req.RepeatsIn)
                        {
                            DateTime dt = Convert.ToDateTime(req.StartDate);
                            // An unknown RecurrenceType yields DateTime's default, which fails the
                            // range checks below, so that pass adds no occurrence.
                            dt = req.RecurrenceType == "daily" ? dt.AddDays(rec) : req.RecurrenceType == "week" ? dt.AddDays(rec) :
                                  req.RecurrenceType == "month" ? dt.AddMonths(rec) : req.RecurrenceType == "year" ? dt.AddYears(rec) : default(DateTime);

                            // For weekly recurrences with chosen weekdays, each pass covers one
                            // Sunday-to-Saturday week and adds one occurrence per listed day
                            // inside the range.
                            if (req.RecurrenceType == "week" && !string.IsNullOrEmpty(req.RepeatWeekDays))
                            {
                                string[] weekDays = req.RepeatWeekDays.Split(",");
                                // currentDayOfWeek runs from 0 for Sunday to 6 for Saturday, as
                                // DayOfWeek does. The test below compares only the hour parts, so
                                // a start at 22:30 and an end at 22:10 both count as hour 22 and
                                // take the else branch.
                                int currentDayOfWeek = 0;

                                //if the end time is less than the start time, its day has to be taken from the local date
                                if (UserTimezone.GetLocalDateTime(Convert.ToDateTime(req.StartTime), req.Timezone).Hour > UserTimezone.GetLocalDateTime(Convert.ToDateTime(req.EndTime), req.Timezone).Hour)
                                {
                                    DateTime localDateTime = UserTimezone.GetLocalDateTime(dt, req.Timezone);
                                    currentDayOfWeek = (int)(localDateTime.DayOfWeek);
                                }
                                else
                                    currentDayOfWeek = (int)dt.DayOfWeek; //current selected day 

                                DateTime nearSun = dt.AddDays(-currentDayOfWeek); //starting loop from Sunday to Saturday of current week
                                foreach (string day in weekDays)
                                {
                                    // Each RepeatWeekDays entry is a day offset from Sunday, and
                                    // nearSun keeps dt's time of day. On a week whose Sunday is
                                    // the 7th, "1,3" yields the 8th and the 10th at that time.
                                    var dayDt = nearSun.AddDays(Convert.ToInt32(day));
                                    if (dayDt >= Convert.ToDateTime(req.RecurrenceStart) && dayDt <= Convert.ToDateTime(req.RecurrenceEnd).AddDays(1)) //check for first and last day
                                        dtArray.Add(new[] { dayDt, dayDt.AddHours(actHours) });

                                    // Once a day lands past the end, the rest of that week's list
                                    // is skipped. Later weeks add nothing, yet the outer loop
                                    // still steps until rec passes diff.
                                    if (dayDt > Convert.ToDateTime(req.RecurrenceEnd).AddDays(1)) //check for first and last day, don't insert if it's beyond recurrence end
                                        break; //break current week loop
                                }

                            }
                            else
                            {
                                // Occurrences before RecurrenceStart are skipped while the loop
                                // goes on. The first occurrence after the day following
                                // RecurrenceEnd ends the loop.
                                if (dt >= Convert.ToDateTime(req.RecurrenceStart) && dt < Convert.ToDateTime(req.RecurrenceEnd).AddDays(1)) //check for first and last day
                                    dtArray.Add(new[] { dt, dt.AddHours(actHours) });
                                else if (dt > Convert.ToDateTime(req.RecurrenceEnd).AddDays(1)) //check for first and last day
                                    break;
                            }
                        }
                    }
                    else
                    {
                        //not recurring, non-daterange
                        dtArray.Add(new[] { Convert.ToDateTime(req.StartDate), Convert.ToDateTime(req.EndDate) });
                    }

                    // An empty dtArray, from a recurrence with no occurrence in range, returns
                    // "BlankDateAr" with no database call.
                    if (dtArray.Count > 0)
                    {
                        if (techArray != null && techArray.Length > 0)
                        {
                            for (int t = 0; t < techArray.Length; t++)
                            {
                                // empDetails[0] is the technician code and [1] the name; an entry
                                // without "||" fails on [1] and reaches the catch.
                                var empDetails = techArray[t].Split("||"); //employeecode splitted here

                                // Rows are built technician by technician, each taking every
                                // occurrence. Two technicians and three dates give six rows, or
                                // more when an occurrence is split below.
                                foreach (DateTime[] dtTime in dtArray)
                                {
                                    EmpAssignment items = new EmpAssignment();
                                    //Recurrence multi-date allocation into single date allocation (this is in case of date span more than 1 day)
                                    if (req.IsRecurrence)
                                    {
                                        // A recurring occurrence whose start and end fall on
                                        // different local dates in the user's timezone is stored
                                        // as two rows, one for each local day.
                                        if (UserTimezone.GetLocalDateTime(dtTime[0], req.Timezone).Date != UserTimezone.GetLocalDateTime(dtTime[1], req.Timezone).Date)
                                        {
                                            DateTime startTime = DateTime.MinValue;
                                            DateTime endTime = DateTime.MinValue;

                                            // d = 0 builds the first-day piece, from the real
                                            // start to 23:59:59 local; d = 1 builds the last-day
                                            // piece, from 00:00:00 local to the real end. A 22:00
                                            // start lasting 4 hours gives 22:00 to 23:59:59 and
                                            // 00:00 to 02:00 local. Only these two pieces are
                                            // made, and both carry the full actHours.
                                            for (int d = 0; d < 2; d++)
                                            {
                                                if (d == 0)
                                                {
                                                    startTime = dtTime[0];
                                                    endTime = UserTimezone.GetUtcTime((UserTimezone.GetLocalDateTime(dtTime[0], req.Timezone)).Date.Add(new TimeSpan(23, 59, 59)), req.Timezone);
                                                }
                                                else
                                                {
                                                    startTime = UserTimezone.GetUtcTime((UserTimezone.GetLocalDateTime(dtTime[1], req.Timezone)).Date.Add(new TimeSpan(0, 0, 0)), req.Timezone);
                                                    endTime = dtTime[1];
                                                }

                                                // soArray needs at least seven parts, with parts [1]
                                                // and [2] numeric. Otherwise the indexing or
                                                // Convert.ToInt32 throws into the catch block.
                                                items = new EmpAssignment
                                                {
                                                    EmpCode = empDetails[0],
                                                    EmpName = empDetails[1],
                                                    SONo = soArray[0],
                                                    SOSNo = Convert.ToInt32(soArray[1]),
                                                    LineNo = Convert.ToInt32(soArray[2]),
                                                    ServCntr = soArray[3].Trim(),
                                                    CustCode = soArray[4],
                                                    CustName = soArray[5],
                                                    BOParts = soArray[6],
                                                    SDate = startTime,
                                                    EDate = endTime,
                                                    ActHours = actHours,
                                                    Source = AppEnums.AppCode.TSK.ToString()
                                                };
                                                empAssignment.Add(items);

                                                if (req.IsRecurrence)
                                                {
                                                    items.RecurType = req.RecurrenceType;
                                                    items.RecurInterval = req.RepeatsIn;
                                                    items.RecurDays = req.RepeatWeekDays;
                                                    items.RecurStartDate = Convert.ToDateTime(req.RecurrenceStart);
                                                    items.RecurEndDate = Convert.ToDateTime(req.RecurrenceEnd);
                                                    items.TechId = t;
                                                }
                                            }
                                            // continue skips the single-row path below, so a split
                                            // occurrence is not also stored whole.
                                            continue;
                                        }
                                    }

                                    // Non-recurring requests, and recurring occurrences that stay
                                    // within one local day, get one row covering the whole span.
                                    items = new EmpAssignment
                                    {
                                        EmpCode = empDetails[0],
                                        EmpName = empDetails[1],
                                        SONo = soArray[0],
                                        SOSNo = Convert.ToInt32(soArray[1]),
                                        LineNo = Convert.ToInt32(soArray[2]),
                                        ServCntr = soArray[3].Trim(),
                                        CustCode = soArray[4],
                                        CustName = soArray[5],
                                        BOParts = soArray[6],
                                        SDate = dtTime[0],
                                        EDate = dtTime[1],
                                        ActHours = actHours,
                                        Source = AppEnums.AppCode.TSK.ToString()
                                    };
                                    empAssignment.Add(items);

                                    // Every recurring row carries the full recurrence pattern and
                                    // the technician's index t, not just its own dates.
                                    if (req.IsRecurrence)
                                    {
                                        items.RecurType = req.RecurrenceType;
                                        items.RecurInterval = req.RepeatsIn;
                                        items.RecurDays = req.RepeatWeekDays;
                                        items.RecurStartDate = Convert.ToDateTime(req.RecurrenceStart);
                                        items.RecurEndDate = Convert.ToDateTime(req.RecurrenceEnd);
                                        items.TechId = t;
                                    }
                                }
                            }
                        }
                        else
                            return "BlankTechAr";

                        // The end entry is written before InsertSOSAssignmentInDatabase runs, so
                        // that insert falls outside the logged span.
                        if (addNLog)
                        {
                            NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                        }

                        // The database call receives req.UserName and req.CurrentUser separately,
                        // plus an empty string and 0; its string result becomes this method's
                        // result.
                        return InsertSOSAssignmentInDatabase(empAssignment, req.Company, req.ServiceCenter, req.UserName, req.TenantCode, req.ERPLanguage, req.Timezone, req.IsPendingNotification, req.CurrentUser, "", 0, req.UserCulture, req.rootPath);

                    }
                    else
                        return "BlankDateAr";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged whenever exception logging is on for the tenant, whether
                // or not the user is traced. The bare throw then rethrows with the original stack.
                if(NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    // methodInput is rebuilt here only when it is empty, so the exception entry
                    // still carries the request.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    string serializedExData = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExData);
                }
                throw;
            }
        }

        /// <summary>
        /// Only the first request in InsertSOSReqLst is read; an empty list throws and is logged
        /// under reqList's tenant and user. Returns DataInserted from the update procedure and,
        /// when the resize check fails, its message.
        /// </summary>
        public InsertSOSRes UpdateSOSAssignment(InsertSOSReqList reqList) 
        {     
            try
            {
                int dataInserted = 0;
                InsertSOSReq req = reqList.InsertSOSReqLst[0];
                InsertSOSRes returnObj = new InsertSOSRes();

                bool addNLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req }); 
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                bool allowProcess = true; //on resize, false when the order start/stop check does not pass
                // tenantHelper is a class field replaced on each call. DBHelper is built from this
                // tenant's data, and LocalRepository from this tenant's context.
                tenantHelper = new TenantHelper();
                DBHelper dbHelper = new DBHelper(tenantHelper.GetTenantData(req.TenantCode));
                ConnectionSetting context = new ConnectionSetting();
                LocalRepository objLocalRepo = new LocalRepository(context.SetContext(req.TenantCode));
                // Only the exact value "true" of UpdateTechnicianInERP enables the technician
                // result set and ERP updates below. The value is also passed to the procedure as a
                // parameter.
                MstApplicationConfiguration configSetupObj = objLocalRepo.GetAppConfigDetails("UpdateTechnicianInERP", req.TenantCode,req.CurrentUser);

                Dictionary<string, string> respAllowStartStop = new Dictionary<string, string>();
                string inputSource = reqList.InputSource ?? String.Empty;

                // When IsNextSlot is "true" in any letter case, InsertSOSAssignment is called with
                // reqList and true. Otherwise one row with the request's start, end and source is
                // added to empAssignmentInsert.
                if(!String.IsNullOrEmpty(req.IsNextSlot) && req.IsNextSlot.ToLower() == "true")
                {
                    InsertSOSAssignment(reqList, true , "");                                        
                }
                else
                {
                    EmpAssignment items = new EmpAssignment
                    {
                        SDate = req.SDate,
                        EDate = req.EDate,
                        Source = inputSource
                    };
                    // empAssignmentInsert is a class field rather than a local, so the loop below
                    // walks every row it holds at that point.
                    empAssignmentInsert.Add(items);
                }
                // The start/stop check runs only for a resize with AllowResizeOrder set to "true".
                // CheckTaskStartStopOrders must return "result" and "action" keys; any result
                // other than "1" blocks the update and sends "action" back as the message.
                if(reqList.AllowResizeOrder == "true" && reqList.CallFrom == "resize")
                {
                    respAllowStartStop = CheckTaskStartStopOrders(req);
                    if (respAllowStartStop["result"] != "1")
                    {
                        allowProcess = false;
                        returnObj.AllowResizeOrderValidationMsg = respAllowStartStop["action"];
                    }
                }

                // arListCount counts only rows that pass the duration filter. The first such row
                // is updated, and every later one is inserted.
                int arListCount = 0;
                foreach (EmpAssignment items in empAssignmentInsert)
                {
                    // Dividing by 25, rounding to two decimals and multiplying by 25 rounds the
                    // span to a multiple of 0.25 hours. For example, 1h20m is 1.333, /25 gives
                    // 0.0533, rounding gives 0.05, and ×25 gives 1.25. Math.Round uses banker's
                    // rounding at exact midpoints.
                    double actHours = Math.Round(((items.EDate - items.SDate).TotalHours / 25), 2) * 25;

                    // Spans that round to 0, under about 7.5 minutes, are skipped with no database
                    // call and are not counted.
                    if (actHours >= 0.25)
                    {
                        // edDateLocal only detects an end at exactly local midnight. Such an end
                        // is sent one second earlier, so 00:00:00 becomes 23:59:59 of the previous
                        // local day.
                        DateTime edDateLocal = UserTimezone.GetLocalDateTime(items.EDate, req.EmpTimezone);

                        // Company, order, line and employee come from the first request for every
                        // row; only the dates, duration and source come from the row itself.
                        List<DbParameter> spParams = new List<DbParameter>()  //common sp for both allocate and update
                        {
                            dbHelper.GetParameter(DBParameter.Company, req.Company),
                            dbHelper.GetParameter(DBParameter.SONo, req.SONo),
                            dbHelper.GetParameter(DBParameter.SOSNo, req.SOSNo),
                            dbHelper.GetParameter(DBParameter.LineNo, req.LineNo),
                            dbHelper.GetParameter(DBParameter.EmpCode, req.EmpCode),
                            dbHelper.GetParameter(DBParameter.SDate, items.SDate),
                            dbHelper.GetParameter(DBParameter.EDate, (edDateLocal.Hour == 0 && edDateLocal.Minute == 0 && edDateLocal.Second == 0) ? items.EDate.AddSeconds(-1) : items.EDate),
                            dbHelper.GetParameter(DBParameter.AssigDuration, actHours),
                            dbHelper.GetParameter(DBParameter.RecurId, req.RecurId),
                            dbHelper.GetParameter(DBParameter.UpdateOccurence, req.UpdateOccurence),
                            dbHelper.GetParameter(DBParameter.UpdateTechnicianInERP, configSetupObj.Value),
                            dbHelper.GetParameter(DBParameter.Source, items.Source)
                        };

                        // The update procedure runs only for the first counted row, and only when
                        // the resize check passed. The inserts for later rows below do not look at
                        // allowProcess.
                        if (allowProcess && arListCount == 0)
                        {                            
                            using (DbDataReader dataReader = dbHelper.GetDataReader(DBProperty.UpdateSOSAssignment, spParams))
                            {
                                if (dataReader != null && dataReader.HasRows)
                                {
                                    while (dataReader.Read())
                                    {
                                        // The first column of the last row in the first result set
                                        // becomes dataInserted; no rows leave it at 0.
                                        dataInserted = Convert.ToInt32(dataReader[0]);
                                    }
                                }

                                // The second result set lists technicians to copy to ERP. It is
                                // read only when rows were changed and ERP updating is on.
                                if (dataInserted > 0 && configSetupObj.Value == "true" && dataReader != null && dataReader.NextResult())
                                {
                                    //getting the technician data from the table
                                    while (dataReader.Read())
                                    {
                                        // Each technician row starts its own
                                        // UpdateTechForemanAsync task, which is not awaited. The
                                        // reply returns without waiting, and failures there never
                                        // reach this method's catch.
                                        string techCode = dataReader["EmpCode"].ToString();
                                        string techName = dataReader["EmpName"].ToString();
                                        bool isUpdateForemanHdr = Convert.ToBoolean(dataReader["IsUpdateForemanHdr"]);

                                        // update tech in erp in async action
                                        Task.Run(async () => await UpdateTechForemanAsync(req, techCode, techName, isUpdateForemanHdr));                                        
                                    }
                                }
                            }
                        }

                        //recurrence case, only a single line gets updated in resize (will allocate for the rest)
                        if(arListCount > 0) {
                            // Each later row is inserted alone through
                            // InsertSOSAssignmentInDatabase, with req.ServCntr and req.LineNo; its
                            // string result is not used.
                            List<EmpAssignment> empAssignArray = new List<EmpAssignment>();
                            empAssignArray.Add(items);
                            InsertSOSAssignmentInDatabase(empAssignArray, req.Company, req.ServCntr, req.CurrentUser, req.TenantCode, req.ERPLanguage, req.EmpTimezone, req.IsPendingNotification, req.CurrentUser, "", req.LineNo, reqList.UserCulture, reqList.rootPath);
                        }

                        // The log entry, the scheduled-hours push and the notices run once, after
                        // the first row. Rows inserted later in the loop are not included in that
                        // total.
                        if (dataInserted > 0 && arListCount == 0)
                        {
                            // The task receives the first counted row and runs in the background,
                            // so the response can return before it finishes.
                            Task.Run(async () => await InsertSchedulingUpdateAsync(req, reqList, respAllowStartStop, inputSource, objLocalRepo, items));
                        }
                        
                        // This is incremented after both branches, so every following qualifying
                        // row takes the insert path.
                        arListCount++;
                    }
                }

                // DataInserted reflects only the first row's update. It stays 0 when the check
                // failed, no row qualified, or the procedure returned no rows.
                returnObj.DataInserted = dataInserted;

                if (addNLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return returnObj;
            }
            catch (Exception ex)
            {
                // The catch reads reqList rather than req, so a failure before req is assigned
                // still has a tenant and user to log.
                if (NLogger.CheckExceptionNLog(reqList.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqList });
                    }
                    string serializedExData = NLogger.GetSerializedData(ex, reqList.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(reqList.TenantCode, reqList.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExData);
                }
                throw;
            }
        }
               
        /// <summary>
        /// Removes an allocation through the DeallocateSOS procedure and returns the count it
        /// reports, or 0 when none is reported. RecurId and UpdateOccurence go to the procedure
        /// along with SONo, SOSNo and LineNo.
        /// </summary>
        public int DeallocateSOS(InsertSOSReq req)
        {
            try
            {
                bool addNLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req }); 
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                tenantHelper = new TenantHelper();
                DBHelper dbHelper = new DBHelper(tenantHelper.GetTenantData(req.TenantCode));

                ConnectionSetting context = new ConnectionSetting();
                LocalRepository objLocalRepo = new LocalRepository(context.SetContext(req.TenantCode));
                MstApplicationConfiguration configSetupObj = objLocalRepo.GetAppConfigDetails("UpdateTechnicianInERP", req.TenantCode,req.CurrentUser);
                // A null InputSource becomes an empty string; it is used only by the deallocation
                // log task.
                string inputSource = req.InputSource ?? String.Empty;

                List<DbParameter> spParams = new List<DbParameter>()
                    {
                        dbHelper.GetParameter(DBParameter.Company, req.Company),
                        dbHelper.GetParameter(DBParameter.SONo, req.SONo),
                        dbHelper.GetParameter(DBParameter.SOSNo, req.SOSNo),
                        dbHelper.GetParameter(DBParameter.LineNo, req.LineNo),
                        dbHelper.GetParameter(DBParameter.RecurId, req.RecurId),
                        dbHelper.GetParameter(DBParameter.UpdateOccurence, req.UpdateOccurence),
                        dbHelper.GetParameter(DBParameter.UpdateTechnicianInERP, configSetupObj.Value)
                     };

                int dataDeleted = 0;
                // Result sets depend on UpdateTechnicianInERP. With "true", the first set lists
                // technicians and the count follows in the next set; otherwise the count is the
                // first set. With "true" and an empty technician set, NextResult still moves on to
                // the count.
                using (DbDataReader dataReader = dbHelper.GetDataReader(DBProperty.DeallocateSOS, spParams))
                {
                    if (configSetupObj.Value == "true" && dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {                          
                            // update tech in erp in async action
                            string techCode = dataReader["EmpCode"].ToString();
                            string techName = dataReader["EmpName"].ToString();
                            bool isUpdateForemanHdr = Convert.ToBoolean(dataReader["IsUpdateForemanHdr"]);                          
                            Task.Run(async () => await UpdateTechForemanAsync(req, techCode, techName, isUpdateForemanHdr));
                        }
                    }

                    if (dataReader != null && (configSetupObj.Value == "true" ? dataReader.NextResult() : true) && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // As in the update path, the first column of the last row is kept.
                            dataDeleted = Convert.ToInt32(dataReader[0]);
                        }                        
                    }
                }
            
                // The removal is logged, hours are recalculated and the technician is told only when
                // at least one row was removed.
                if(dataDeleted > 0)
                {
                    // The task gets this call's LocalRepository and input source and is not
                    // awaited, so it may still be running when the count is returned.
                    Task.Run(async () => await InsertDeallocationLogAsync(req, objLocalRepo, inputSource));
                }                

                if (addNLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return Convert.ToInt32(dataDeleted);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    string serializedExData = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExData);
                }
                throw;
            }

        }

        /// <summary>One recalculation of scheduled hours at a time (UpdateSchHours).</summary>
        private static readonly SemaphoreSlim schHoursTurn = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Reads the segment's total scheduled hours and copies them to ERP staging. This runs
        /// after every successful allocation change, in the background for each line written;
        /// the runs take turns, so that the last to write has read every line written before it.
        /// </summary>
        public async Task<bool> UpdateSchHours(string company, string soNo, int sosNo, string tenantCode, string currentUser)
        {
            // The wait sits before the try, so the finally block only releases a turn that was
            // actually taken. The semaphore is static, so every SchedulingManager instance shares
            // the same turns.
            await schHoursTurn.WaitAsync();
            try
            {
                bool addNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { company, soNo, sosNo, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, "SchedulingManager." + nameof(UpdateSchHours), LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // schHours stays 0 when the procedure returns no rows, and that 0 is still written
                // to staging.
                double schHours = 0; 
                tenantHelper = new TenantHelper();
                DBHelper dbHelper = new DBHelper(tenantHelper.GetTenantData(tenantCode));

                List<DbParameter> spParams = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company, company),
                    dbHelper.GetParameter(DBParameter.SONo, soNo),
                    dbHelper.GetParameter(DBParameter.SOSNo, sosNo)                                                                                
                };

                using (DbDataReader dataReader = dbHelper.GetDataReader(DBProperty.GetSchHours, spParams))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // With several rows, the first column of the last row wins.
                            schHours = Convert.ToDouble(dataReader[0]);
                        }
                    }

                    // The staging write is awaited while the turn is held, so the next run cannot
                    // read the hours before this one has written them.
                    StagingManager staging = new StagingManager();
                    await staging.UpdateSchHoursInStaging(soNo, sosNo, Convert.ToDouble(schHours), tenantCode, currentUser, company);
                }

                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, "SchedulingManager." + nameof(UpdateSchHours), LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // true is returned only on success; failures are logged and rethrown rather than
                // reported as false.
                return true;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { company, soNo, sosNo, tenantCode, currentUser });
                    }
                    string serializedExData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExData);
                }
                throw;
            }
            finally
            {
                // The turn is released even when the read or the staging write throws, so a
                // failure does not block later runs.
                schHoursTurn.Release();
            }
        }

        /// <summary>
        /// Copies one technician's code, name and foreman-header flag to ERP staging for the order.
        /// Unlike UpdateSchHours it takes no turn, so calls can overlap; it returns true on success
        /// and rethrows after logging on failure.
        /// </summary>
        public async Task<bool> UpdateTechForeman(string company, string soNo, int sosNo, string techCode, string techName, bool isUpdateForemanHdr, string tenantCode, string currentUser)
        {
            try
            {
                bool addNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { company, soNo, sosNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, "SchedulingManager." + nameof(UpdateTechForeman), LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                StagingManager staging = new StagingManager();
                await staging.UpdateTechForemanInStaging(company, soNo, sosNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser);

                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, "SchedulingManager." + nameof(UpdateTechForeman), LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return true;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { company, soNo, sosNo, techCode, techName, tenantCode, currentUser });
                    }
                    string serializedExData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExData);
                }
                throw;
            }
        }
    }
 }
