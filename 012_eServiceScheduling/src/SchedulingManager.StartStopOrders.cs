/*
 * Decides how a task resize for a service order segment is handled, based on whether the engineer
 * has already started the task, and for stopped work re-sends its labor lines with the new
 * schedule. CheckTaskStartStopOrders first runs a started check on the eservicetech database. A
 * result of zero leads to reading labor rows from the ERP database; any other result leads to
 * updating the time log. Either branch records one (Result, Action) row in a "StartStop" table,
 * and that row together with the labor rows picks the "result"/"action" pair returned to the
 * caller. In the (1, stop) case the labor times are converted per row time zone and the rows go to
 * GetBDEForStopOrders, which sends one request per row through ServiceManager.CallBDEService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Request;
using eService.Model.Service;

namespace eService.Scheduling
{
    /// <summary>
    /// Class is used for Scheduling Management
    /// </summary>
    public partial class SchedulingManager
    {
        #region CheckTaskStartStopOrders
        /// <summary>
        /// CheckTaskStartStopOrders
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Dictionary<string, string> CheckTaskStartStopOrders(InsertSOSReq req)
        {
            // Returns a dictionary with two entries, "result" and "action". Worked cases: a
            // started check of 0 plus ERP rows without an "approv" column gives 1/"Stopped order
            // resized". A started check of 1 gives 1/"Started order resized". A started check of 2
            // builds a (2, "start") row that no branch matches, so it falls through to
            // 1/"Realloc".
            try
            {
                // Tracing runs only when API logging is enabled for the tenant and the current
                // user is traced for this call source. The same flag gates the end-of-method log
                // further down.
                bool isNLogEnabled = NLogger.CheckEnableNLog(req.TenantCode, "api") &&
                                     NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (isNLogEnabled)
                {
                    // Fills the class-level methodInput field. The catch block reuses this value
                    // when it is already set instead of serializing req again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        Logging.LoggingConstants.MSG_METHOD_START, source, methodInput,"", "", "","");
                }

                // Tenant data chooses the connections. This first helper targets the eservicetech
                // database and is also used by the started branch below.
                tenantHelper = new TenantHelper();
                TenantData tenantData = tenantHelper.GetTenantData(req.TenantCode);
                DBHelper dbHelper = new DBHelper(tenantData, DBHelper.DatabaseType.eservicetech);

                // Holds one row describing the decision. Result is either the started-check value
                // or a 0/1 flag, and Action is "start" or "stop". The branch logic further down
                // reads only row 0 of this table, by name.
                DataTable dtStartStop = new DataTable("StartStop");
                dtStartStop.Columns.Add("Result", typeof(int));
                dtStartStop.Columns.Add("Action", typeof(string));

                // In the started branch this set stays empty until StartStop is added, so
                // StartStop becomes Tables[0]. In the other branch the set is replaced by the ERP
                // result, and the labor rows stay at Tables[0].
                DataSet dsStopData = new DataSet();
                Dictionary<string, string> Result = new Dictionary<string, string>();

                // Both engineer parameters receive the same EmpCode, and the assignment duration
                // is passed as 0, together with the old planned start and finish.
                List<DbParameter> prm = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.CompanyName, req.Company),
                    dbHelper.GetParameter(DBParameter.ServiceOrder, req.SONo),
                    dbHelper.GetParameter(DBParameter.ServiceSegment, req.SOSNo),
                    dbHelper.GetParameter(DBParameter.LineNumber, req.LineNo),
                    dbHelper.GetParameter(DBParameter.OldServiceEngineer, req.EmpCode),
                    dbHelper.GetParameter(DBParameter.NewServiceEngineer, req.EmpCode),
                    dbHelper.GetParameter(DBParameter.PlannedStartTime, req.OldSDate),
                    dbHelper.GetParameter(DBParameter.PlannedFinishTime, req.OldEDate),
                    dbHelper.GetParameter(DBParameter.AssignmentDuration, 0)
                };

                //Added for time log
                int OrderStartedEmpty = Convert.ToInt32(dbHelper.ExecuteScalar(DBProperty.eServiceTech_CheckTaskStarted, prm));
                    
                // Zero leads to the ERP labor read. Any other value is written into the StartStop
                // row unchanged, and only exactly 1 later yields "Started order resized".
                if (OrderStartedEmpty == 0)
                {
                    // Replaces the eservicetech helper with an ERP one. The parameters are rebuilt
                    // against it without line number, new engineer or duration.
                    dbHelper = new DBHelper(tenantData, DBHelper.DatabaseType.ERP);
                    // get timelog and stop order data
                    prm = new List<DbParameter>
                        {
                            dbHelper.GetParameter(DBParameter.CompanyName, req.Company),
                            dbHelper.GetParameter(DBParameter.ServiceOrder, req.SONo),
                            dbHelper.GetParameter(DBParameter.ServiceSegment, req.SOSNo),
                            dbHelper.GetParameter(DBParameter.OldServiceEngineer, req.EmpCode),
                            //Added for time log
                            dbHelper.GetParameter(DBParameter.PlannedStartTime, req.OldSDate),
                            dbHelper.GetParameter(DBParameter.PlannedFinishTime, req.OldEDate)
                        };


                    // Loads labor rows for the segment and engineer within the old planned window.
                    // The first table of this set is what the time conversion loop and
                    // GetBDEForStopOrders read.
                    using (dsStopData = dbHelper.GetDataSet(DBProperty.eServicePlus_CheckLaborData, prm, CommandType.StoredProcedure))
                    {
                        if (dsStopData != null)
                        {
                            if (dsStopData.Tables.Count > 0)
                            {
                                // Flag 1 needs at least one labor row and no "approv" column in
                                // the first table. If that column is present, or there are no
                                // rows, flag 0 sends the decision to the approval and status
                                // checks further down.
                                if (dsStopData.Tables[0].Rows.Count > 0 && !dsStopData.Tables[0].Columns.Contains("approv"))
                                    dtStartStop.Rows.Add(1, "stop");
                                else
                                    dtStartStop.Rows.Add(0, "stop");
                            }

                        }
                        dtStartStop.AcceptChanges();
                        // Appends StartStop after the ERP tables, so the labor data keeps index 0.
                        dsStopData.Tables.Add(dtStartStop);
                    }
                }
                else
                {
                    // Started branch, still on the eservicetech helper. It passes both the old
                    // planned window and the requested new SDate/EDate to UpdateTimelog.
                    prm = new List<DbParameter>
                        {
                            dbHelper.GetParameter(DBParameter.CompanyName, req.Company),
                            dbHelper.GetParameter(DBParameter.ServiceOrder, req.SONo),
                            dbHelper.GetParameter(DBParameter.ServiceSegment, req.SOSNo),
                            dbHelper.GetParameter(DBParameter.OldServiceEngineer, req.EmpCode),
                            //Added for time log
                            dbHelper.GetParameter(DBParameter.PlannedStartTime, req.OldSDate),
                            dbHelper.GetParameter(DBParameter.PlannedFinishTime, req.OldEDate),
                            dbHelper.GetParameter(DBParameter.DefaultStartTime, req.SDate),
                            dbHelper.GetParameter(DBParameter.DefaultEndTime, req.EDate)
                         };

                    dbHelper.ExecuteNonQuery(DBProperty.UpdateTimelog, prm, CommandType.StoredProcedure);

                    // Stores the started-check value itself as Result. For example, a value of 3
                    // yields (3, "start"), which no later branch matches, so the caller gets
                    // 1/"Realloc".
                    dtStartStop.Rows.Add(OrderStartedEmpty, "start");
                    dtStartStop.AcceptChanges();
                    dsStopData.Tables.Add(dtStartStop);
                }


                // Looks up the decision table by name because its index differs between the two
                // branches.
                if (dsStopData != null && dsStopData.Tables.Count > 0 && dsStopData.Tables["StartStop"].Rows.Count > 0)
                {
                    // Values are compared as strings, so the int 1 stored in Result matches "1".
                    if (Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Result"]) == "1" && Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Action"]) == "stop")
                    {
                        if (dsStopData.Tables[0].Rows.Count > 0)
                        {
                            #region Timelog Editing condition

                            // The zone and offset are recomputed for every row and every value. A
                            // daylight-saving change between a row's start and end times therefore
                            // gives each time its own offset.
                            TimeSpan utcOffset = default;
                            TimeZoneInfo timeZone = null;

                            foreach (DataRow row in dsStopData.Tables[0].Rows)
                            {
                                // Each row carries its own zone id in t_tzon. An id the system
                                // does not know makes FindSystemTimeZoneById throw, which ends in
                                // the catch block and is rethrown.
                                timeZone = TimeZoneInfo.FindSystemTimeZoneById(Convert.ToString(row["t_tzon"]));

                                // DBNull converts to an empty string, so null or empty times are
                                // skipped and left as they are. The offset is passed as hours
                                // text; for example, a +05:30 zone gives 5.5. The same pattern
                                // repeats for t_retm, t_rstm and t_stim. Converted values
                                // overwrite the row in place, where GetBDEForStopOrders later
                                // reads them.
                                if (row["t_etim"] != null && (row["t_etim"]?.ToString() ?? "") != "")
                                {
                                    utcOffset = timeZone.GetUtcOffset(Convert.ToDateTime(row["t_etim"]));
                                    row["t_etim"] = UserTimezone.ToLocalTimeByOffset(Convert.ToDateTime(row["t_etim"]), Convert.ToString(utcOffset.TotalHours));
                                }
                                if (row["t_retm"] != null && (row["t_retm"]?.ToString() ?? "") != "")
                                {
                                    utcOffset = timeZone.GetUtcOffset(Convert.ToDateTime(row["t_retm"]));
                                    row["t_retm"] = UserTimezone.ToLocalTimeByOffset(Convert.ToDateTime(row["t_retm"]), Convert.ToString(utcOffset.TotalHours));
                                }
                                if (row["t_rstm"] != null && (row["t_rstm"]?.ToString() ?? "") != "")
                                {
                                    utcOffset = timeZone.GetUtcOffset(Convert.ToDateTime(row["t_rstm"]));
                                    row["t_rstm"] = UserTimezone.ToLocalTimeByOffset(Convert.ToDateTime(row["t_rstm"]), Convert.ToString(utcOffset.TotalHours));
                                }
                                if (row["t_stim"] != null && (row["t_stim"]?.ToString() ?? "") != "")
                                {
                                    utcOffset = timeZone.GetUtcOffset(Convert.ToDateTime(row["t_stim"]));
                                    row["t_stim"] = UserTimezone.ToLocalTimeByOffset(Convert.ToDateTime(row["t_stim"]), Convert.ToString(utcOffset.TotalHours));
                                }
                            }

                            #endregion
                                

                            // The requested new start and end are turned into the employee's local
                            // time. They become scheduledStartTime and scheduledEndTime on every
                            // line that is sent.
                            DateTime defaultStartTime = UserTimezone.GetLocalDateTime(req.SDate, req.EmpTimezone);
                            DateTime defaultEndTime = UserTimezone.GetLocalDateTime(req.EDate, req.EmpTimezone);
                            // If any send throws, the exception propagates and the result entries
                            // below are not added.
                            GetBDEForStopOrders(dsStopData, req.Company, req.CurrentUser, defaultStartTime, defaultEndTime, req.TenantCode);
                            Result.Add("result", "1");
                            Result.Add("action", "Stopped order resized");
                        }
                    }

                    else if (Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Result"]) == "1" && Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Action"]) == "start")
                    {
                        // The time log was already updated in the started branch, so no further
                        // call is made here.
                        Result.Add("result", "1");
                        Result.Add("action", "Started order resized");
                    }
                    else if (Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Result"]) == "0" && Convert.ToString(dsStopData.Tables["StartStop"].Rows[0]["Action"]) == "stop")
                    {
                        // Reaching flag 0 with rows means the "approv" column exists, and only the
                        // first labor row is inspected. approv "1" is checked before status, so a
                        // row with approv 1 and status 4 returns "Approve". Status 3, 4 and 5 map
                        // to Administered, Review and Process with result 0. Any other status
                        // gives 1/"Realloc".
                        if (dsStopData.Tables[0].Rows.Count > 0)
                        {
                            if (Convert.ToString(dsStopData.Tables[0].Rows[0]["approv"]) == "1")
                            {
                                Result.Add("result", "0");
                                Result.Add("action", "Approve");
                            }
                            else if (Convert.ToString(dsStopData.Tables[0].Rows[0]["status"]) == "3")
                            {
                                Result.Add("result", "0");
                                Result.Add("action", "Administered");
                            }
                            else if (Convert.ToString(dsStopData.Tables[0].Rows[0]["status"]) == "4")
                            {
                                Result.Add("result", "0");
                                Result.Add("action", "Review");
                            }
                            else if (Convert.ToString(dsStopData.Tables[0].Rows[0]["status"]) == "5")
                            {
                                Result.Add("result", "0");
                                Result.Add("action", "Process");
                            }
                            else
                            {
                                Result.Add("result", "1");
                                Result.Add("action", "Realloc");
                            }
                        }
                        else
                        {
                            // Flag 0 with no labor rows also leads to reallocation.
                            Result.Add("result", "1");
                            Result.Add("action", "Realloc");
                        }

                    }

                    else
                    {
                        // Reached for any pair other than (1, "stop"), (1, "start") or (0,
                        // "stop"), for example (2, "start").
                        Result.Add("result", "1");
                        Result.Add("action", "Realloc");
                    }
                }
                else
                {
                    Result.Add("result", "1");
                    Result.Add("action", "Realloc");
                }

                if (isNLogEnabled)
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    Logging.LoggingConstants.MSG_METHOD_END, source, "","","","","");

                return Result;
            }
            catch (Exception ex)
            {
                // The exception log has its own tenant switch, separate from the tracing flag, so
                // failures are logged even when tracing is off.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    // methodInput is a class field, so a value from an earlier trace can already
                    // be present. It is rebuilt only when empty.
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    string serializedData = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");

                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // Rethrows with the original stack trace, so callers still see the failure after
                // it has been logged.
                throw;
            }

        }
        #endregion

        #region GetBDEForStopOrders
        /// <summary>
        /// GetBDEForStopOrders
        /// </summary>
        /// <param name="dsStopData"></param>
        /// <param name="company"></param>
        /// <param name="createdBy"></param>
        /// <param name="defEstStartime"></param>
        /// <param name="defEstEndtime"></param>
        /// <param name="tenantCode"></param>
        public void GetBDEForStopOrders(DataSet dsStopData, string company, string createdBy, DateTime defEstStartime, DateTime defEstEndtime, string tenantCode)
        {
            // For each labor row in Tables[0], this builds one AddEditDelete request carrying two
            // lines. The first line has flag "2" and identifies the existing entry by t_seqn; the
            // second has flag "1" and carries the full row with the new scheduled times. Each
            // request is serialized with ToXML and sent separately, so N rows produce N calls. A
            // failure stops the loop, and requests for earlier rows have already been sent.
            try
            {
                bool isNLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") &&
                                     NLogger.CheckUserTraceNLog(tenantCode, createdBy, Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (isNLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dsStopData, company, createdBy, defEstStartime, defEstEndtime, tenantCode });

                    NLogger.AddLogDetails(tenantCode, createdBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }


                // Reset on every row. The request-level actionFlag stays "2" because it is copied
                // before the variable switches to "1".
                string actionFlag = "2";

                if (dsStopData != null)
                {
                    if (dsStopData.Tables.Count > 0)
                    {
                        if (dsStopData.Tables[0].Rows.Count > 0)
                        {

                            for (int i = 0; i < dsStopData.Tables[0].Rows.Count; i++)
                            {
                                // For stopping
                                actionFlag = "2";
                                AddEditDelete objAddEditDelete = new AddEditDelete();

                                objAddEditDelete.actionFlag = actionFlag;
                                objAddEditDelete.AddEditDeleteData = new List<AddEditDeleteData>();
                                // This line carries only the sequence, reason text and reference
                                // taken from the row.
                                objAddEditDelete.AddEditDeleteData.Add(new AddEditDeleteData
                                {
                                    sequence = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_seqn"]),
                                    editedReason = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_rtxt"]),
                                    eServiceTechRef = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_rcod"]),
                                    actionFlagLine = actionFlag

                                });

                                // This local source exists only inside the loop body; the end and
                                // exception logs use the class-level source. Values over 50
                                // characters are cut to their first 49, so a 60-character value
                                // becomes 49 characters.
                                string source = dsStopData.Tables[0].Rows[i]["t_afrm"] + " - eServicePlus";
                                if (source.Length > 50)
                                    source = source.Substring(0, 49);
                                // For Adding rounded hours
                                actionFlag = "1";
                                // createdBy is capped at 32 characters. Empty optional times stay
                                // empty; the others are formatted dd-MM-yyyy HH:mm:00 with the
                                // seconds forced to zero, so 09:15:42 becomes 09:15:00. workDate
                                // has no empty check, so t_wdat must hold a date or
                                // Convert.ToDateTime throws. Every column named here must exist in
                                // Tables[0], or the indexer throws.
                                objAddEditDelete.AddEditDeleteData.Add(new AddEditDeleteData
                                {
                                    componentCode = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_cocl"]),
                                    createdBy = (createdBy.Length > 32) ? createdBy.Substring(0, 32) : createdBy,
                                    editedReason = string.Empty,
                                    eServiceTechRef = string.Empty,
                                    actionFlagLine = actionFlag,
                                    employee = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_emno"]),
                                    employeeForeman = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_efrm"]),
                                    endTime = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_etim"]) == "" ? string.Empty : Convert.ToDateTime(dsStopData.Tables[0].Rows[i]["t_etim"]).ToString("dd-MM-yyyy HH:mm:00"),
                                    estimatedHours = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_ehrs"]),
                                    hourlyLaborType = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_chlt"]),
                                    lino = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_lino"]),
                                    manipulatedEntry = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_maet"]),
                                    mDept = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_cwoc"]),
                                    orderForeman = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_ofrm"]),
                                    parentSeq = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_pseq"]),
                                    roundedEndTime = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_retm"]) == "" ? string.Empty : Convert.ToDateTime(dsStopData.Tables[0].Rows[i]["t_retm"]).ToString("dd-MM-yyyy HH:mm:00"),
                                    roundedHours = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_rhrs"]),
                                    roundedStartTime = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_rstm"]) == "" ? string.Empty : Convert.ToDateTime(dsStopData.Tables[0].Rows[i]["t_rstm"]).ToString("dd-MM-yyyy HH:mm:00"),
                                    scheduledEndTime = defEstEndtime.ToString("dd-MM-yyyy HH:mm:00"),
                                    scheduledStartTime = defEstStartime.ToString("dd-MM-yyyy HH:mm:00"),
                                    segmentNo = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_acln"]),
                                    sequence = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_seqn"]),
                                    serviceOrder = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_orno"]),
                                    shift = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_shft"]),
                                    source = source,
                                    startTime = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_stim"]) == "" ? string.Empty : Convert.ToDateTime(dsStopData.Tables[0].Rows[i]["t_stim"]).ToString("dd-MM-yyyy HH:mm:00"),
                                    status = string.Empty,
                                    task = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_ctsk"]),
                                    time = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_hurs"]),
                                    timeLoginID = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_tkid"]),
                                    timeZone = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_tzon"]),
                                    workDate = Convert.ToDateTime(dsStopData.Tables[0].Rows[i]["t_wdat"]).ToString("dd-MM-yyyy HH:mm:00"),
                                    prcPresent = "1",
                                    prc1 = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_prc1"]),
                                    prc2 = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_prc2"]),
                                    prc3 = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_prc3"]),
                                    prc4 = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_prc4"]),
                                    prc5 = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_prc5"]),
                                    day = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_day"]),
                                    field = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_fild"]),
                                    leadHand = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_ledh"]),
                                    confinedSpace = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_cons"]),
                                    incidentFree = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_incf"]),
                                    travel = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_trvl"]),
                                    chargeHand = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_crgh"]),
                                    injuryFree = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_injf"]),
                                    fieldWithCustSupp = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_fwct"]),
                                    distanceTravelled = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_dtrv"]),
                                    distanceTravelledUnit = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_dtru"]),
                                    perDiem = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_pdim"]),
                                    leaveOutAllow = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_loal"]),
                                    firstAid = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_faid"]),
                                    injuryComments = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_injt"]),
                                    incidentComments = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_inct"]),
                                    bankedTime = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_btim"]),
                                    painter = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_pant"]),
                                    toolCrib = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_tcrb"]),
                                    warehouse = Convert.ToString(dsStopData.Tables[0].Rows[i]["t_whrs"])
                                });

                                // A new ServiceManager is created for each row. The serialized
                                // request is sent with the given company and tenant.
                                Service.ServiceManager serviceManager = new Service.ServiceManager();
                                serviceManager.CallBDEService(serviceManager.ToXML(objAddEditDelete), company, tenantCode);
                            }
                        }
                    }
                }
                if (isNLogEnabled)
                    NLogger.AddLogDetails(tenantCode, createdBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        Logging.LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                // Uses the same exception logging pattern, capturing this method's own parameters
                // when methodInput is still empty.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dsStopData, company, createdBy, defEstStartime, defEstEndtime, tenantCode });
                    string serializedData = NLogger.GetSerializedData(ex, createdBy, "", "", "");
                    NLogger.AddLogDetails(tenantCode, createdBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                   Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion
    }
}
