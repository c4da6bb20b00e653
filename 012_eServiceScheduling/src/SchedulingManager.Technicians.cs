/*
 * Loads technician scheduling data for a tenant from stored procedures in the ERP and eservicetech
 * databases, mapping each result row onto model objects. GetAllTechnicianAssignments is the
 * composite path. One ERP procedure returns a page of employees and then their assignments as two
 * result sets. Shift patterns, optional actual and approved execution times, leaves and holidays
 * are then gathered into a single EmployeeScheduling. GetAllTechnicians runs a similar filter
 * against an advanced-search procedure and returns only employees, and
 * GetAcutalExecutionFromServiceTech reads actual execution rows from eservicetech alone. All three
 * share the class members methodInput, source and tenantHelper and wrap their work in the same
 * start, end and exception logging pattern.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
using eService.Model.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Builds the full scheduling view for one page of technicians in a fixed order. The ERP
        /// procedure fills employees and assignments first. Shifts and optional execution times are
        /// added only when employees came back. Leaves and holidays are attached whether or not
        /// employees were found. Any exception is logged and rethrown, so callers see the original
        /// failure.
        /// </summary>
        public EmployeeScheduling GetAllTechnicianAssignments(TechRequest req)
        {
            try
            {
                // Detailed tracing runs only when logging is enabled for the tenant's api source
                // and user tracing is also on for this user and caller constant; both checks must
                // pass.
                var nLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (nLog)
                {
                    // The serialized request is kept in methodInput so the exception handler below
                    // can reuse it instead of serializing the request again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // WriteLogFile is called outside the nLog check, so these progress markers are
                // written on every request, even when detailed tracing is off.
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " started");
                tenantHelper = new TenantHelper();
                // Tenant data is held in a local because the method later builds a second DBHelper
                // for eservicetech and then a fresh ERP helper from the same data.
                var tenatData = tenantHelper.GetTenantData(req.TenantCode);
                // This first helper targets the ERP database and serves both the main procedure
                // and the building of parameter lists.
                var dbHelper = new DBHelper(tenatData, DBHelper.DatabaseType.ERP);
                var empAssignmentList = new List<EmpAssignment>();
                var employeeList = new List<Employee>();
                // Collects each employee code as a quoted, comma-terminated token; the trailing
                // comma is trimmed only when the string is stored on the result near the end.
                var empCodeList = string.Empty;
                // The result object is filled step by step, and its list properties are assigned
                // only after shifts and execution times have been handled.
                var empScheduling = new EmployeeScheduling();
                // The local repository is bound to the tenant's context and is used here only to
                // read app configuration once employees are found.
                var repository = new LocalRepository(new ConnectionSetting().SetContext(req.TenantCode));
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "proc call started");
                // Optional string filters are coalesced to empty strings so the procedure receives
                // a value instead of null; the numeric, date and list arguments are passed as they
                // are.
                var parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(Data.ERP.DBParameter.Company, req.Company),
                    dbHelper.GetParameter(Data.ERP.DBParameter.ServCntrList, req.ServCntrlist),
                    dbHelper.GetParameter(Data.ERP.DBParameter.FromDate, req.FromDate),
                    dbHelper.GetParameter(Data.ERP.DBParameter.PageIndex, req.PageIndex),
                    dbHelper.GetParameter(Data.ERP.DBParameter.PageSize, req.PageSize),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Days, req.Days),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Technician, req.Technician ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Foreman, req.Foreman ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Skills, req.Skills ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.AvailFromDate, req.AvailFromDate ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.AvailToDate, req.AvailToDate ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.EmpLoc, req.EmpLoc ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Distance, req.Distance ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.TechOrderBy, req.TechOrderBy ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Shifts, req.Shifts ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.View, req.View ?? string.Empty)
                };

                // The procedure returns two result sets in order: first the employee page, then
                // the assignments for those employees.
                using (DbDataReader dt = dbHelper.GetDataReader(Data.ERP.DBProperty.GetAllTechnicianAssignments, parameters, CommandType.StoredProcedure))
                {
                    if (dt != null)
                    {
                        // NextResult is called inside this check, so an empty employee set means
                        // the assignment set is never read and both lists stay empty.
                        if (dt.HasRows)
                        {
                            while (dt.Read())
                            {
                                // Lat, Long and TotalCount are converted directly, so a DBNull in
                                // any of them throws and is handled by the catch. ImgPath is
                                // always blank on this path, and TotalCount is read from every
                                // row.
                                var employee = new Employee
                                {
                                    Id = dt["EmpCode"].ToString(),
                                    Name = dt["EmpName"].ToString(),
                                    EmpSC = dt["EmpSC"].ToString(),
                                    EmpSCDesc = dt["EmpSCDesc"].ToString(),
                                    Lat = Convert.ToDouble(dt["Lat"]),
                                    Long = Convert.ToDouble(dt["Long"]),
                                    ImgPath = string.Empty,
                                    TotalCount = Convert.ToInt32(dt["TotalCount"].ToString()),
                                };
                                employeeList.Add(employee);
                                // With ids E1 and E2 this builds "'E1','E2',", which is later
                                // trimmed to "'E1','E2'".
                                empCodeList = empCodeList + "'" + employee.Id + "',";
                            }
                            // Advances to the assignment result set; if the procedure returns no
                            // second set, the assignment list stays empty.
                            if (dt.NextResult())
                            {
                                while (dt.Read())
                                {
                                    // When their columns are null, EstHours falls back to 0 and
                                    // PrmsDate falls back to the current local time, and a DBNull
                                    // MachineNo becomes an empty string. Started is true only when
                                    // AcceptRejectStatus is exactly the string "40". The other
                                    // numeric and date columns are converted without null checks.
                                    var empAssignment = new EmpAssignment
                                    {
                                        ServCntr = dt["ServCntr"].ToString(),
                                        EmpCode = dt["EmpCode"].ToString(),
                                        EmpName = dt["EmpName"].ToString(),
                                        SONo = dt["SONo"].ToString(),
                                        SOSNo = Convert.ToInt32(dt["SOSNo"]),
                                        LineNo = Convert.ToInt32(dt["LineNo"]),
                                        ActHours = Convert.ToDouble(dt["ActHours"]),
                                        EstHours = dt["EstHours"] == null || dt["EstHours"] == DBNull.Value ? 0 : Convert.ToDouble(dt["EstHours"]),
                                        SDate = Convert.ToDateTime(dt["SDate"]),
                                        EDate = Convert.ToDateTime(dt["EDate"]),
                                        PrmsDate = dt["PrmsDate"] == null || dt["PrmsDate"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(dt["PrmsDate"]),
                                        CustName = dt["CustName"].ToString(),
                                        SOSStatus = dt["SOSStatus"].ToString(),
                                        AcceptRejectStatus = dt["AcceptRejectStatus"].ToString(),
                                        UnitNo = dt["UnitNo"].ToString(),
                                        ModelNo = dt["ModelNo"].ToString(),
                                        ModelDesc = dt["ModelDesc"].ToString(),
                                        BOParts = dt["BOParts"].ToString(),
                                        ContactFName = dt["ContactFName"].ToString(),
                                        ContactLName = dt["ContactLName"].ToString(),
                                        Telephone = dt["Telephone"].ToString(),
                                        JobCode = dt["JobCode"].ToString(),
                                        JobDesc = dt["JobDesc"].ToString(),
                                        IsBlockedCredit = dt["IsBlockedCredit"].ToString(),
                                        IsBlockedEstSeg = dt["IsBlockedEstSeg"].ToString(),
                                        RecurId = Convert.ToInt32(dt["RecurId"].ToString()),
                                        Started = dt["AcceptRejectStatus"].ToString() == "40",
                                        MachineNo = dt["MachineNo"] == DBNull.Value ? string.Empty : dt["MachineNo"].ToString(),
                                        CustRef = dt["CustRef"].ToString(),
                                        MachineLocation = dt["MachLoc"].ToString(),
                                        ExeServCntr = dt["ExeSC"].ToString()
                                    };
                                    empAssignmentList.Add(empAssignment);
                                }
                            }
                        }
                    }
                }
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "proc call ended");
                // Shifts and execution times are fetched only when the procedure returned at least
                // one employee, whereas leaves and holidays below are fetched either way.
                if (employeeList != null && employeeList.Count > 0)
                {
                    // Unlike empCodeList, each code here is wrapped in doubled single quotes: ids
                    // E1 and E2 give "''E1'',''E2''", which is passed as-is to GetShifts.
                    var empList = string.Join(",", employeeList.Select(a => "''" + a.Id.ToString() + "''").ToList());
                    var appConfigs = repository.GetAllAppConfigDetails(req.TenantCode, req.CurrentUser);
                    // Both settings are looked up by exact key in the tenant's app configuration
                    // for the current user.
                    var checkBeyondTime = appConfigs.Where(x => x.Key == "ShowTechSOSBeyondSchHrs").FirstOrDefault().Value;
                    var tenantValue = Convert.ToInt32(appConfigs.Where(x => x.Key == "GetAssignDataForDaysWeb").FirstOrDefault().Value);
                    // The shift window is one day longer than the larger of the requested days and
                    // the configured web days. Days 7 with config 5 gives "8", and Days 3 with
                    // config 5 gives "6". When the two are equal, the configured value plus one is
                    // used.
                    string day = (req.Days > tenantValue) ? (req.Days + 1).ToString() : (tenantValue + 1).ToString();
                    // Shifts are requested from the day before FromDate, in the user's time zone,
                    // for the employees on this page only.
                    DataSet dsShiftHours = GetShifts(req.Company, req.FromDate.AddDays(-1), req.UserTimezone, empList, day, req.TenantCode, req.CurrentUser);
                    // Only the first table of the returned set is read; when it has no rows,
                    // EmployeeShifts is not set.
                    if (dsShiftHours != null && dsShiftHours.Tables[0].Rows.Count > 0)
                    {
                        // Each shift row maps through Field<string>, so all five columns must be
                        // string-typed in the table, and null cells become null strings.
                        empScheduling.EmployeeShifts = dsShiftHours.Tables[0].AsEnumerable().Select(dataRow => new EmployeeShifts
                        {
                            EmpCode = dataRow.Field<string>("EmpCode"),
                            Shifts = dataRow.Field<string>("Shifts"),
                            ShiftName = dataRow.Field<string>("ShiftName"),
                            WeekOff = dataRow.Field<string>("WeekOff"),
                            WeekDate = dataRow.Field<string>("WeekDate")
                        }).ToList();
                    }
                    // The comparison is an exact, case-sensitive match on the string "true"; any
                    // other value skips both execution queries.
                    if (checkBeyondTime == "true")
                    {

                        // Rows from the actual and the approved procedures are appended to this
                        // single list, with actual rows first.
                        List<ActualExecution> assignmentActualList = new List<ActualExecution>();
                        // These parameters are built while dbHelper still points at ERP and are
                        // then sent with the call made through the eservicetech helper created
                        // next.
                        parameters = new List<DbParameter>()
                        {
                            dbHelper.GetParameter(Data.ERP.DBParameter.CompanyName, req.Company),
                            dbHelper.GetParameter(Data.ERP.DBParameter.FromDate, req.FromDate),
                            dbHelper.GetParameter(Data.ERP.DBParameter.ServCntrList, req.ServCntrlist)
                        };
                        // Reassigning dbHelper makes the actual-execution procedure run against
                        // the eservicetech database instead of ERP.
                        dbHelper = new DBHelper(tenatData, DBHelper.DatabaseType.eservicetech);
                        using (DbDataReader dtActual = dbHelper.GetDataReader(Data.ERP.DBProperty.GetServiceActualExecution, parameters, CommandType.StoredProcedure))
                        {
                            if (dtActual != null)
                            {
                                if (dtActual.HasRows)
                                {
                                    while (dtActual.Read())
                                    {
                                        // All eight columns are converted without null checks, so
                                        // a DBNull in any date column throws and is handled by the
                                        // catch.
                                        ActualExecution empAssignment = new ActualExecution
                                        {
                                            ServiceOrder = dtActual["ServiceOrder"].ToString(),
                                            SOSegment = dtActual["SOSegment"].ToString(),
                                            TaskDate = Convert.ToDateTime(dtActual["TaskDate"]),
                                            Technician = dtActual["Technician"].ToString(),
                                            TaskStartTime = Convert.ToDateTime(dtActual["TaskStartTime"]),
                                            TaskEndTime = Convert.ToDateTime(dtActual["TaskEndTime"]),
                                            TaskEstimatedStartTime = Convert.ToDateTime(dtActual["TaskEstimatedStartTime"]),
                                            TaskEstimatedEndTime = Convert.ToDateTime(dtActual["TaskEstimatedEndTime"])
                                        };
                                        assignmentActualList.Add(empAssignment);
                                    }
                                }
                            }
                        }
                        // Switches back to ERP for the approved actual-execution procedure, with a
                        // fresh list of the same three values; dbHelper stays on ERP after this
                        // block.
                        dbHelper = new DBHelper(tenatData, DBHelper.DatabaseType.ERP);
                        parameters = new List<DbParameter>()
                        {
                            dbHelper.GetParameter(Data.ERP.DBParameter.CompanyName, req.Company),
                            dbHelper.GetParameter(Data.ERP.DBParameter.FromDate, req.FromDate),
                            dbHelper.GetParameter(Data.ERP.DBParameter.ServCntrList, req.ServCntrlist)
                        };
                        using (DbDataReader dtActual = dbHelper.GetDataReader(Data.ERP.DBProperty.GetServiceApprovedActualExecution, parameters, CommandType.StoredProcedure))
                        {
                            if (dtActual != null)
                            {
                                if (dtActual.HasRows)
                                {
                                    while (dtActual.Read())
                                    {
                                        ActualExecution empAssignment = new ActualExecution
                                        {
                                            ServiceOrder = dtActual["ServiceOrder"].ToString(),
                                            SOSegment = dtActual["SOSegment"].ToString(),
                                            TaskDate = Convert.ToDateTime(dtActual["TaskDate"]),
                                            Technician = dtActual["Technician"].ToString(),
                                            TaskStartTime = Convert.ToDateTime(dtActual["TaskStartTime"]),
                                            TaskEndTime = Convert.ToDateTime(dtActual["TaskEndTime"]),
                                            TaskEstimatedStartTime = Convert.ToDateTime(dtActual["TaskEstimatedStartTime"]),
                                            TaskEstimatedEndTime = Convert.ToDateTime(dtActual["TaskEstimatedEndTime"])
                                        };
                                        assignmentActualList.Add(empAssignment);
                                    }
                                }
                            }
                        }
                        // ActualExecution is assigned only when at least one row came back from
                        // either procedure; otherwise it is not set.
                        if (assignmentActualList != null && assignmentActualList.Count > 0)
                        {
                            empScheduling.ActualExecution = assignmentActualList;
                        }
                    }
                }
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "shift call ended");
                // These three are assigned even when no employees were found, which gives empty
                // lists and an empty code string.
                empScheduling.EmployeeList = employeeList;
                empScheduling.EmpAssignmentList = empAssignmentList;
                // Removes the trailing comma from the accumulated codes; with no employees the
                // empty string stays empty.
                empScheduling.EmployeeCodeList = empCodeList.TrimEnd(',');
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "employee leave started");
                // Leaves receive the date part of FromDate, and only company, date, tenant and
                // user are passed, with no employee or service-center filter.
                empScheduling.EmployeeLeaveList = GetEmployeeLeaves(req.Company, req.FromDate.Date, req.TenantCode, req.CurrentUser);
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "employee leave ended");
                // Holidays receive FromDate with its time component along with the service-center
                // list.
                empScheduling.OrgHoildayList = GetOrgHolidays(req.Company, req.FromDate, req.ServCntrlist, req.TenantCode, req.CurrentUser);
                if (nLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                WriteLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " ended");
                // The same object is returned whether or not the shift and execution steps ran, so
                // its optional properties may be unset.
                return empScheduling;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, separate from the tracing checks at the
                // start, so failures can be recorded even when tracing is off.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    // The request is serialized here only if methodInput is still empty; otherwise
                    // the value set at method start is reused.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    // Serializes the exception together with the current user for the detailed log
                    // entry, which also carries the message and stack trace.
                    var exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                // A bare throw preserves the original stack trace, so callers receive the same
                // exception.
                throw;
            }
        }

        /// <summary>
        /// Returns one page of technicians that match the advanced-search filters, with each
        /// employee's shift, shift start and end times and weekly off kept as strings. It sends the
        /// same filters as GetAllTechnicianAssignments except View. It reads a single result set
        /// and fetches no assignments, shifts or leaves.
        /// </summary>
        public List<Employee> GetAllTechnicians(TechRequest req)
        {
            try
            {
                var nLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (nLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // A new TenantHelper is assigned to the shared member on every call before the
                // tenant's ERP connection data is resolved.
                tenantHelper = new TenantHelper();
                var dbHelper = new DBHelper(tenantHelper.GetTenantData(req.TenantCode), DBHelper.DatabaseType.ERP);
                var employeeList = new List<Employee>();
                var parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(Data.ERP.DBParameter.Company, req.Company),
                    dbHelper.GetParameter(Data.ERP.DBParameter.ServCntrList, req.ServCntrlist),
                    dbHelper.GetParameter(Data.ERP.DBParameter.FromDate, req.FromDate),
                    dbHelper.GetParameter(Data.ERP.DBParameter.PageIndex, req.PageIndex),
                    dbHelper.GetParameter(Data.ERP.DBParameter.PageSize, req.PageSize),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Days, req.Days),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Technician, req.Technician ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Foreman, req.Foreman ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Skills, req.Skills ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.AvailFromDate, req.AvailFromDate ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.AvailToDate, req.AvailToDate ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.EmpLoc, req.EmpLoc ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Distance, req.Distance ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.TechOrderBy, req.TechOrderBy ?? string.Empty),
                    dbHelper.GetParameter(Data.ERP.DBParameter.Shifts, req.Shifts ?? string.Empty)
                };

                using (DbDataReader dtEmployee = dbHelper.GetDataReader(Data.ERP.DBProperty.GetAllAdvanceSearchTechnician, parameters, CommandType.StoredProcedure))
                {
                        if (dtEmployee != null)
                        {
                            if (dtEmployee.HasRows)
                            {
                                while (dtEmployee.Read())
                                {
                                    // Each row becomes one Employee. Lat, Long and TotalCount are
                                    // converted without null checks, while the shift columns are
                                    // taken in their string form.
                                    Employee employee = new Employee
                                    {
                                        Id = dtEmployee["EmpCode"].ToString(),
                                        Name = dtEmployee["EmpName"].ToString(),
                                        Shift = dtEmployee["EmpShift"].ToString(),
                                        ShiftSTime = dtEmployee["ShiftSTime"].ToString(),
                                        ShiftETime = dtEmployee["ShiftETime"].ToString(),
                                        WeeklyOff = dtEmployee["WeeklyOff"].ToString(),
                                        EmpSC = dtEmployee["EmpSC"].ToString(),
                                        EmpSCDesc = dtEmployee["EmpSCDesc"].ToString(),
                                        Lat = Convert.ToDouble(dtEmployee["Lat"]),
                                        Long = Convert.ToDouble(dtEmployee["Long"]),
                                        TotalCount = Convert.ToInt32(dtEmployee["TotalCount"].ToString()),
                                    };
                                    employeeList.Add(employee);
                                }
                            }
                        }
                }
                if (nLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // An empty list, not null, is returned when the reader is null or has no rows.
                return employeeList;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    var exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Reads actual execution rows for technicians from the eservicetech database and can reuse
        /// tenant data the caller already holds. Unlike the other methods here, a failure is logged
        /// and null is returned instead of the exception being rethrown, so callers must handle
        /// both null and an empty list.
        /// </summary>
        public List<ActualExecution> GetAcutalExecutionFromServiceTech(TechRequest req, TenantData tenantData = null)
        {
            try
            {
                var nLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (nLog)
                {
                    // tenantData is included in the logged parameters here, while the exception
                    // path below serializes only req.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, tenantData);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Tenant data is resolved only when none was passed and a tenant code is present;
                // with neither, tenantData stays null when it is handed to DBHelper.
                if (tenantData == null && !string.IsNullOrEmpty(req.TenantCode))
                {
                    tenantHelper = new TenantHelper();
                    tenantData = tenantHelper.GetTenantData(req.TenantCode);
                }
                var assignmentActualList = new List<ActualExecution>();
                var dbHelper = new DBHelper(tenantData, DBHelper.DatabaseType.eservicetech);
                // Parameter names are literals here instead of DBParameter constants. Technician,
                // Days and CallFrom are added, so this call of the procedure carries more filters
                // than the beyond-hours call in GetAllTechnicianAssignments. No null coalescing is
                // applied to Technician or CallFrom.
                var parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter( "@CompanyName", req.Company),
                    dbHelper.GetParameter( "@FromDate", req.FromDate),
                    dbHelper.GetParameter( "@ServCntrlist", req.ServCntrlist),
                    dbHelper.GetParameter( "@Technician", req.Technician),
                    dbHelper.GetParameter( "@Days", req.Days),
                    dbHelper.GetParameter( "@CallFrom", req.CallFrom)
                };
                // This is the same procedure as the beyond-hours path above, but the list is
                // returned as read, with no approved rows merged in.
                using (DbDataReader dtActual = dbHelper.GetDataReader(Data.ERP.DBProperty.GetServiceActualExecution, parameters, CommandType.StoredProcedure))
                {
                    if (dtActual != null)
                    {
                            if (dtActual.HasRows)
                            {
                                while (dtActual.Read())
                                {
                                    ActualExecution empAssignment = new ActualExecution
                                    {
                                        ServiceOrder = dtActual["ServiceOrder"].ToString(),
                                        SOSegment = dtActual["SOSegment"].ToString(),
                                        TaskDate = Convert.ToDateTime(dtActual["TaskDate"]),
                                        Technician = dtActual["Technician"].ToString(),
                                        TaskStartTime = Convert.ToDateTime(dtActual["TaskStartTime"]),
                                        TaskEndTime = Convert.ToDateTime(dtActual["TaskEndTime"]),
                                        TaskEstimatedStartTime = Convert.ToDateTime(dtActual["TaskEstimatedStartTime"]),
                                        TaskEstimatedEndTime = Convert.ToDateTime(dtActual["TaskEstimatedEndTime"])
                                    };
                                    assignmentActualList.Add(empAssignment);
                                }
                            }
                    }
                }
                if (nLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Returns an empty list when the reader is null or has no rows.
                return assignmentActualList;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    var exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                // Returns null after logging, so the exception does not reach the caller.
                return null;
            }

        }
    }
}
