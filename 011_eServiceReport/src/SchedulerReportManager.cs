/*
 * Builds technician scheduling reports for one tenant: assignments, over-allocation, technician
 * work, order aging and recent orders. Each report method resolves the tenant's database through
 * TenantHelper and builds a parameter list in which the comma-separated service-centre list is
 * turned into a quoted SQL list by QuoteServCntrList. It then runs a stored procedure and maps
 * each row into TechAssignReport or TechAgingReport objects, converting dates to the caller's time
 * zone where the method does so. The over-allocation report also groups and filters rows in
 * memory, and CheckClause turns an aging bucket into the filter text that GetAgingReport passes to
 * its procedure. The fields tenantHelper and methodInput are overwritten by the calls, so every
 * call on the same instance uses the same two fields.
 */
using eService.Common;
using eService.Data.Common;
using eService.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Caching.Distributed;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Model;
using static eService.Data.Common.DBHelper;
using eService.Data.ERP;
using eService.Model.Report;

namespace eService.Report
{
    /// <summary>
    /// This class handles all the method related to Scheduler Reporting
    /// </summary>
    public class SchedulerReportManager
    {
        /// <summary>
        /// Replaced with a new TenantHelper at the start of every report method; it only supplies
        /// the tenant data used to build each DBHelper.
        /// </summary>
        TenantHelper tenantHelper;
        /// <summary>
        /// Set only by the two-argument constructor and stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Set only by the two-argument constructor; none of the report methods here read it.
        /// </summary>
        private GenericRepository<TrnAssignmentLog> _repoTrnAssignmentLog;

        /// <summary>
        /// Holds the serialized request for log entries. Logging report methods overwrite it, and
        /// GetTechnicianWorkReport's exception handler reuses any value already here instead of
        /// serializing its own request.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed to every NLogger.AddLogDetails call as the source label for these log entries.
        /// </summary>
        string source = "BAL";
        /// <summary>
        /// Shared ConnectionSetting; GetRecentOrdersReport calls SetContext on it with the
        /// request's tenant before reading configuration.
        /// </summary>
        ConnectionSetting cs = new ConnectionSetting();
        #region Constructor 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="distributedCache">Distributed cache</param>
        /// <param name="repoTrnAssignmentLog">Assignment log repository</param>
        public SchedulerReportManager(IDistributedCache distributedCache, GenericRepository<TrnAssignmentLog> repoTrnAssignmentLog)
        {
            // Both dependencies are stored as given; no null check is made.
            _repoTrnAssignmentLog = repoTrnAssignmentLog;
            _distributedCache = distributedCache;
            // The NLogger built here is held only in a local variable and is not kept after the
            // constructor returns.
            NLogger nlogger = new NLogger(this._distributedCache);
        }

        #endregion

        /// <summary>
        /// Leaves _distributedCache and _repoTrnAssignmentLog null; the report methods build their
        /// own helpers per call, so they do not depend on either field.
        /// </summary>
        public SchedulerReportManager()
        {

        }
        /// <summary>
        /// Returns one row per technician assignment segment for the company, service centres, date
        /// range, foreman, status list and monthly-order flag in the request. Dates are converted
        /// to req.TimeZone, and an empty list is returned when the procedure yields no rows.
        /// </summary>
        public List<TechAssignReport> GetTechnicianAssignmentReport(TechnicianReportReq req)
        {
            try
            {
                // Logging happens only when API logging is enabled for the tenant and user tracing
                // is on for this user, so both the start and the end entries depend on this one
                // flag.
                bool isLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLog)
                {
                    // Overwrites the shared methodInput field with this request's serialized
                    // parameters so the start entry records the inputs.
                    this.methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req });
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                      LoggingConstants.MSG_METHOD_START, source, this.methodInput);
                }
                // Replaces the instance field, so the helper from any earlier call on this
                // instance is discarded.
                this.tenantHelper = new TenantHelper();

                // Opens against the tenant's default database type, unlike GetRecentOrdersReport,
                // which asks for the ERP database.
                DBHelper eSchdbHelper = new DBHelper(this.tenantHelper.GetTenantData(req.TenantCode));
                // The parameters that follow wrap each service centre in quotes, so "A,B" is sent
                // as 'A','B'.
                List<TechAssignReport> techAssignReport = new List<TechAssignReport>();

                // Input parameters for the query
                List<System.Data.Common.DbParameter> inputParams = new List<System.Data.Common.DbParameter>
                {
                    eSchdbHelper.GetParameter(DBParameter.Company, req.Company),
                    eSchdbHelper.GetParameter(DBParameter.ServCntrList, QuoteServCntrList(req.ServCntrlist)),
                    eSchdbHelper.GetParameter(DBParameter.FromDate, req.FromDate),
                    eSchdbHelper.GetParameter(DBParameter.ToDate, req.ToDate),
                    eSchdbHelper.GetParameter(DBParameter.Foreman, req.Foreman),
                    eSchdbHelper.GetParameter(DBParameter.StatusList, req.Status),
                    eSchdbHelper.GetParameter(DBParameter.DisplayMonthlyOrder, req.DisplayMonthlyOrder)
                };

                using (System.Data.Common.DbDataReader dataReader = eSchdbHelper.GetDataReader(DBProperty.GetTechnicianAssignmentReport,
                    inputParams, CommandType.StoredProcedure))
                {
                    // A null reader or an empty result set skips all mapping, so the method
                    // returns an empty list rather than null.
                    if (dataReader != null && dataReader.HasRows)
                    {
                        // Read once per result set, and only when rows exist; its Value is the
                        // .NET format string used for PrmsDate below.
                        MstApplicationConfiguration dateformat = new LocalRepository(new ConnectionSetting().SetContext(req.TenantCode)).GetAppConfigDetails("ShortDateFormat", req.TenantCode, req.CurrentUser);
                        while (dataReader.Read())
                        {
                            TechAssignReport techAssReport = new TechAssignReport();
                            // Values are read with ToString or Convert without DBNull checks,
                            // except PrmsDate. A null SOSNo, hours or date column makes Convert
                            // throw and ends the report through the rethrow below.
                            techAssReport.ServCntr = dataReader["ServCntr"].ToString();
                            techAssReport.ServCntrDesc = Convert.ToString(dataReader["ServCntrDesc"]);
                            techAssReport.EmpCode = dataReader["EmpCode"].ToString();
                            techAssReport.EmpName = dataReader["EmpName"].ToString();
                            techAssReport.SONo = dataReader["SONo"].ToString();
                            // Convert.ToInt32 on an object throws InvalidCastException for DBNull,
                            // so the procedure must always return a segment number.
                            techAssReport.SOSNo = Convert.ToInt32(dataReader["SOSNo"]);
                            techAssReport.ActHours = Convert.ToDouble(dataReader["ActHours"]);
                            techAssReport.SchHours = Convert.ToDouble(dataReader["SchHours"]);
                            techAssReport.EstHours = Convert.ToDouble(dataReader["EstHours"]);
                            // Stored start and end times are shifted into the requester's time
                            // zone before they reach the report.
                            techAssReport.SDate = UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["SDate"]), req.TimeZone);
                            techAssReport.EDate = UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["EDate"]), req.TimeZone);
                            // Convert.ToString of DBNull gives an empty string, so a null promise
                            // date short-circuits to an empty string before Convert.ToDateTime can
                            // throw. Dates on or before 1970-01-01 are also shown blank; later
                            // dates are converted to req.TimeZone and formatted with the tenant's
                            // short date format.
                            techAssReport.PrmsDate = (Convert.ToString(dataReader["PrmsDate"]) != string.Empty && Convert.ToDateTime(dataReader["PrmsDate"]) > new DateTime(1970, 01, 01)) ?
                                UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["PrmsDate"]), req.TimeZone).ToString(dateformat.Value) : string.Empty;
                            techAssReport.CustName = dataReader["CustName"].ToString();
                            techAssReport.SOSStatus = dataReader["SOSStatus"].ToString();
                            techAssReport.ModelNo = dataReader["ModelNo"].ToString();
                            techAssReport.BOParts = dataReader["BOParts"].ToString();
                            // Actual minus scheduled hours rounded to two places, for example
                            // 5.256 − 4.0 = 1.256, which becomes 1.26; a negative value means
                            // fewer hours were worked than scheduled.
                            techAssReport.Variance = Math.Round(techAssReport.ActHours - techAssReport.SchHours, 2);
                            techAssReport.SerialNo = dataReader["SerialNo"].ToString();
                            techAssReport.SegDesc = dataReader["SegDesc"].ToString();
                            techAssReport.CustPO = dataReader["CustPO"].ToString();
                            techAssReport.InvToCustName = dataReader["InvToCustName"].ToString();
                            techAssReport.ExeServCntr = Convert.ToString(dataReader["ExeServCntr"]);
                            techAssReport.ExeServCntrDesc = Convert.ToString(dataReader["ExeServCntrDesc"]);

                            techAssignReport.Add(techAssReport);
                        }
                    }
                }
                // The end entry is written only on the success path; an exception skips it and is
                // rethrown without logging.
                if (isLog)
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                return techAssignReport;
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Finds technicians whose scheduled time on a day is more than their shift length, or who
        /// have overlapping assignments on a day. Rows are filtered and grouped in memory after the
        /// procedure returns, and the method yields at most one result per employee per local day.
        /// </summary>
        public List<TechAssignReport> GetOverAllocationReport(TechnicianReportReq req)
        {
            try
            {
                // This method neither checks nor writes the logging flags; failures are only
                // rethrown.
                this.tenantHelper = new TenantHelper();
                DBHelper eSchdbHelper = new DBHelper(this.tenantHelper.GetTenantData(req.TenantCode));

                List<TechAssignReport> techAssignReport = new List<TechAssignReport>();

                // Input parameters for the query
                List<System.Data.Common.DbParameter> inputParams = new List<System.Data.Common.DbParameter>
                {
                    eSchdbHelper.GetParameter(DBParameter.Company, req.Company),
                    eSchdbHelper.GetParameter(DBParameter.ServCntrList, QuoteServCntrList(req.ServCntrlist)),
                    eSchdbHelper.GetParameter(DBParameter.FromDate, req.FromDate),
                    eSchdbHelper.GetParameter(DBParameter.ToDate, req.ToDate)
                };

                // Only company, service centres and the from/to dates are sent; any further
                // filtering happens after time-zone conversion below.
                using (System.Data.Common.DbDataReader dataReader = eSchdbHelper.GetDataReader(DBProperty.GetOverallocationReport,
                    inputParams, CommandType.StoredProcedure))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            TechAssignReport techAssReport = new TechAssignReport();
                            techAssReport.ServCntr = dataReader["ServCntr"].ToString();
                            techAssReport.ServCntrDesc = dataReader["ServCntrDesc"].ToString();
                            techAssReport.EmpCode = dataReader["EmpCode"].ToString();
                            techAssReport.EmpName = dataReader["EmpName"].ToString();
                            techAssReport.SchHours = Convert.ToDouble(dataReader["SchHours"]);
                            // Dates stay in stored time here and are converted in a separate pass
                            // after all rows are read.
                            techAssReport.SDate = Convert.ToDateTime(dataReader["SDate"]);
                            techAssReport.ShiftDuration = Convert.ToDouble(dataReader["ShiftDuration"]);
                            techAssReport.EDate = Convert.ToDateTime(dataReader["EDate"]);
                            // rn is filled from the rownum column, and isOverlapped holds a flag
                            // where 1 marks an overlapping assignment; both are read with
                            // Convert.ToInt16.
                            techAssReport.rn = Convert.ToInt16(dataReader["rownum"]);
                            techAssReport.isOverlapped = Convert.ToInt16(dataReader["isOverlapped"]);
                            techAssReport.ExeServCntr = Convert.ToString(dataReader["ExeServCntr"]);
                            techAssReport.ExeServCntrDesc = dataReader["ExeServCntrDesc"].ToString();
                            techAssignReport.Add(techAssReport);
                        }
                    }
                }
                // The list is never null at this point, so the else branch returns only an empty
                // list.
                if (techAssignReport != null && techAssignReport.Count > 0)
                {
                    techAssignReport.ForEach(item =>
                    {
                        // Conversion has to happen before grouping, because the day an assignment
                        // falls on can change once it is shifted into the user's time zone.
                        item.SDate = UserTimezone.GetLocalDateTime(item.SDate, req.TimeZone);
                        item.EDate = UserTimezone.GetLocalDateTime(item.EDate, req.TimeZone);
                    }
                        );
                    // Keeps only assignments whose local start day is on or after FromDate's day
                    // and whose local end day is on or before ToDate's day. An assignment that
                    // crosses a range boundary after conversion is dropped.
                    techAssignReport = techAssignReport.Where(x => x.SDate.Date >= req.FromDate.Date && x.EDate.Date <= req.ToDate.Date).ToList();

                    // Overbooked by select SUM(a.Hour) by group userid,sdate
                    List<TechAssignReport> overBookedReport = techAssignReport.GroupBy(a => new { a.EmpCode, a.EmpName, a.SDate.Date }).Select(a => new TechAssignReport()
                    {

                        EmpCode = a.Key.EmpCode,
                        EmpName = a.Key.EmpName,
                        SDate = a.Key.Date,
                        SchHours = Math.Round(Math.Round(a.Sum(x => x.EDate.Subtract(x.SDate).TotalHours) / 25, 2) * 25, 2),
                        ServCntr = a.FirstOrDefault().ServCntr,
                        ServCntrDesc = a.FirstOrDefault().ServCntrDesc,
                        ShiftDuration = a.FirstOrDefault().ShiftDuration,
                        ExeServCntr = a.FirstOrDefault().ExeServCntr,
                        ExeServCntrDesc = a.FirstOrDefault().ExeServCntrDesc
                    }).Where(a => a.ShiftDuration < a.SchHours).ToList();
                    //OVERLAPPING
                    List<TechAssignReport> overLappedReport = techAssignReport.GroupBy(a => new { a.EmpCode, a.EmpName, a.SDate.Date, a.isOverlapped })
                .Where(grp => grp.Key.isOverlapped == 1 && grp.Count() > 1).Select(a => new TechAssignReport()
                {
                    EmpCode = a.Key.EmpCode,
                    EmpName = a.Key.EmpName,
                    SDate = a.Key.Date,
                    SchHours = Math.Round(Math.Round(a.Sum(x => x.EDate.Subtract(x.SDate).TotalHours) / 25, 2) * 25, 2),
                    ServCntr = a.FirstOrDefault().ServCntr,
                    ServCntrDesc = a.FirstOrDefault().ServCntrDesc,
                    ShiftDuration = a.FirstOrDefault().ShiftDuration,
                    ExeServCntr = a.FirstOrDefault().ExeServCntr,
                    ExeServCntrDesc = a.FirstOrDefault().ExeServCntrDesc
                }).ToList();
                    // The two result sets are merged and regrouped by employee and day, and the
                    // entry with the largest SchHours is kept. The over-booking total sums every
                    // row for the day, while the overlap total sums only the flagged rows, so the
                    // over-booking entry normally wins when both exist. In the queries above,
                    // hours are rounded to quarter hours by dividing by 25, rounding to two places
                    // and multiplying back: 9.13 h → 0.3652 → 0.37 → 9.25. A group is reported as
                    // over-booked when the first row's ShiftDuration is below that total, and as
                    // overlapped only when it has more than one row flagged with isOverlapped
                    // equal to 1.
                    return (overBookedReport.Union(overLappedReport).ToList()).GroupBy(p => new { p.EmpCode, p.EmpName, p.SDate })
                       .Select(grp => grp.OrderByDescending(a => a.SchHours).First()).ToList();
                }

                else
                {
                    // Reached only when the procedure returned no rows.
                    return techAssignReport;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns technician activity rows for the date range and ReportType in the request. Every
        /// column is null-checked, so missing values become defaults instead of exceptions.
        /// </summary>
        public List<TechAssignReport> GetTechnicianWorkReport(TechnicianReportReq req)
        {
            try
            {
                this.tenantHelper = new TenantHelper();

                DBHelper eSchdbHelper = new DBHelper(this.tenantHelper.GetTenantData(req.TenantCode));
                List<TechAssignReport> assignReport = new List<TechAssignReport>();

                // Input parameters for the query
                List<System.Data.Common.DbParameter> inputParams = new List<System.Data.Common.DbParameter>
                {
                    eSchdbHelper.GetParameter(DBParameter.Company, req.Company),
                    eSchdbHelper.GetParameter(DBParameter.ServCntrList, QuoteServCntrList(req.ServCntrlist)),
                    eSchdbHelper.GetParameter(DBParameter.FromDate, req.FromDate),
                    eSchdbHelper.GetParameter(DBParameter.ToDate, req.ToDate),
                    eSchdbHelper.GetParameter(DBParameter.ReportType, req.ReportType)
                };

                // The ReportType parameter is sent to the procedure as given; this method does not
                // branch on it.
                using (System.Data.Common.DbDataReader dataReader = eSchdbHelper.GetDataReader(DBProperty.GetTechnicianWorkReport,
                    inputParams, CommandType.StoredProcedure))

                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        // The date format is read only when rows exist, as in the assignment
                        // report; it is applied to the promise date.
                        MstApplicationConfiguration dateformat = new LocalRepository(new ConnectionSetting().SetContext(req.TenantCode)).GetAppConfigDetails("ShortDateFormat", req.TenantCode, req.CurrentUser);
                        while (dataReader.Read())
                        {
                            // This procedure uses different column names from the assignment
                            // report, such as ServiceCenter, EmployeeID and ActivityHours, and
                            // they are mapped onto the same TechAssignReport properties.
                            TechAssignReport techAssReport = new TechAssignReport();
                            techAssReport.ServCntr = dataReader["ServiceCenter"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["ServiceCenter"]);
                            techAssReport.ServCntrDesc = dataReader["ServCntrDesc"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["ServCntrDesc"]);
                            techAssReport.EmpCode = dataReader["EmployeeID"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["EmployeeID"]);
                            techAssReport.EmpName = dataReader["EmployeeName"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["EmployeeName"]);
                            techAssReport.SchHours = dataReader["ActivityHours"] == DBNull.Value ? 0.00 : Convert.ToDouble(dataReader["ActivityHours"]);
                            // A null start or end time falls back to DateTime.Now on the server.
                            // That value is not converted to req.TimeZone, unlike the non-null
                            // case.
                            techAssReport.SDate = dataReader["StartDateTime"] == DBNull.Value ? DateTime.Now : UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["StartDateTime"]), req.TimeZone);
                            techAssReport.EDate = dataReader["EndDateTime"] == DBNull.Value ? DateTime.Now : UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["EndDateTime"]), req.TimeZone);
                            // Same guard as the assignment report: an empty value or a date on or
                            // before 1970-01-01 yields an empty string, and anything else is
                            // converted to the user's zone and formatted.
                            techAssReport.PrmsDate = (Convert.ToString(dataReader["Promisedate"]) != string.Empty && Convert.ToDateTime(dataReader["Promisedate"]) > new DateTime(1970, 01, 01)) ?
                                UserTimezone.GetLocalDateTime(Convert.ToDateTime(dataReader["Promisedate"]), req.TimeZone).ToString(dateformat.Value) : string.Empty;
                            techAssReport.SONo = dataReader["SONo"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["SONo"]);
                            // The segment number is parsed from its string form, so a non-numeric
                            // value throws FormatException.
                            techAssReport.SOSNo = dataReader["SOSNo"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["SOSNo"].ToString());
                            techAssReport.CustName = dataReader["CustomerName"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["CustomerName"]);
                            techAssReport.SOSStatus = dataReader["StatusCode"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["StatusCode"]);
                            techAssReport.SegmentType = dataReader["SegmentType"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["SegmentType"]);
                            techAssReport.LineNo = dataReader["LineNo"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["LineNo"]);
                            // A missing monthly-order flag is treated as true, not false.
                            techAssReport.IsMonthlyOrder = dataReader["IsMonthlyOrder"] == DBNull.Value ? true : Convert.ToBoolean(dataReader["IsMonthlyOrder"]);
                            // Only the executing service-centre code is trimmed; the other strings
                            // are kept as returned.
                            techAssReport.ExeServCntr = dataReader["ExecutingSC"] == DBNull.Value ? string.Empty : Convert.ToString(dataReader["ExecutingSC"]).Trim();
                            techAssReport.ExeServCntrDesc = dataReader["ExecutingSCDesc"] == DBNull.Value ? String.Empty : Convert.ToString(dataReader["ExecutingSCDesc"]);
                            assignReport.Add(techAssReport);
                        }

                    }
                }
                return assignReport;
            }
            catch (Exception ex)
            {
                // Exceptions are logged here only if exception logging is enabled for the tenant;
                // the exception is rethrown either way.
                bool isException = NLogger.CheckExceptionNLog(req.TenantCode, "api");
                if (isException)
                {
                    // methodInput is an instance field, so a value written by an earlier logging
                    // call on this instance is kept and logged in place of this request.
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    // The serialized exception is stored together with its message and stack trace
                    // in the exception log entry.
                    string exData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                   LoggingConstants.MSG_METHOD_EXCEPTION, source, this.methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exData);
                }

                throw;
            }
        }
        /// <summary>
        /// Lists open service-order segments with their aging figures, filtered by an aging-days
        /// bucket, and sorted and aged according to the OrderBy and AgingBy values sent to the
        /// procedure.
        /// </summary>
        public List<TechAgingReport> GetAgingReport(TechnicianReportReq req)
        {
            try
            {
                // An unrecognised or null bucket gives an empty string, which is still sent as the
                // WhereClause parameter.
                string whereClause = CheckClause(req.AgingInDays);
                this.tenantHelper = new TenantHelper();

                DBHelper eSchdbHelper = new DBHelper(this.tenantHelper.GetTenantData(req.TenantCode));
                List<TechAgingReport> techAgingReport = new List<TechAgingReport>();
                // Input parameters for the query
                List<System.Data.Common.DbParameter> inputParams = new List<System.Data.Common.DbParameter>
                {
                    eSchdbHelper.GetParameter(DBParameter.Company, req.Company),
                    eSchdbHelper.GetParameter(DBParameter.ServCntrList, QuoteServCntrList(req.ServCntrlist)),
                    eSchdbHelper.GetParameter(DBParameter.WhereClause, whereClause),
                    eSchdbHelper.GetParameter(DBParameter.OrderBy, req.OrderBy),
                    eSchdbHelper.GetParameter(DBParameter.AgingBy, req.AgingBy),
                    eSchdbHelper.GetParameter(DBParameter.OrderStatusCode, req.Status),
                    eSchdbHelper.GetParameter(DBParameter.DisplayMonthlyOrder, req.DisplayMonthlyOrder)
                };

                // The status list is sent as OrderStatusCode here, rather than as StatusList as in
                // the assignment report.
                using (System.Data.Common.DbDataReader dataReader = eSchdbHelper.GetDataReader(DBProperty.GetAgingReport,
                    inputParams, CommandType.StoredProcedure))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            TechAgingReport techAgingReport1 = new TechAgingReport();
                            // Columns without a DBNull check must be non-null. SOSNO, the
                            // OrderDate and SegmentDate pairs and AgingDays are parsed from
                            // strings, so a null or unparsable value throws.
                            techAgingReport1.ServCntr = dataReader["ServCntr"].ToString();
                            techAgingReport1.SONo = dataReader["SONO"].ToString();
                            techAgingReport1.SOSNo = Convert.ToInt32(dataReader["SOSNO"].ToString());
                            techAgingReport1.CustName = dataReader["CustName"].ToString();
                            techAgingReport1.SegmentType = dataReader["SegmentType"].ToString();
                            techAgingReport1.UnitNo = dataReader["UnitNo"].ToString();
                            techAgingReport1.ModelNo = dataReader["ModelNo"].ToString();
                            techAgingReport1.SerialNo = dataReader["SerialNo"].ToString();
                            techAgingReport1.JobDesc = dataReader["JobDesc"].ToString();
                            techAgingReport1.Foreman = dataReader["Foreman"].ToString();
                            // Dates pass through ToString and are parsed back with the current
                            // culture; aging dates are not converted to the user's time zone.
                            techAgingReport1.OrderDate = Convert.ToDateTime(dataReader["OrderDate"].ToString());
                            techAgingReport1.OrderDateAging = Convert.ToInt32(dataReader["OrderDateAging"].ToString());
                            techAgingReport1.SegmentDate = Convert.ToDateTime(dataReader["SegmentDate"].ToString());
                            techAgingReport1.SegmentDateAging = Convert.ToInt32(dataReader["SegmentDateAging"].ToString());
                            // A null labor date or transaction date becomes DateTime.MinValue, and
                            // its aging count becomes 0.
                            techAgingReport1.LaborDate = dataReader["LaborDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dataReader["LaborDate"].ToString());
                            techAgingReport1.LaborDateAging = dataReader["LaborDateAging"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["LaborDateAging"].ToString());
                            techAgingReport1.TransactionDate = dataReader["TransactionDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dataReader["TransactionDate"].ToString());
                            techAgingReport1.TransactionDateAging = dataReader["TransactionDateAging"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["TransactionDateAging"].ToString());
                            techAgingReport1.SOSStatus = dataReader["SOSStatus"].ToString();
                            techAgingReport1.AgingDays = Convert.ToInt32(dataReader["AgingDays"].ToString());
                            techAgingReport1.BOParts = dataReader["BOParts"].ToString();
                            // This procedure returns the executing service centre as
                            // ExeServiceCenter and ExeServiceCenterDesc, unlike the other reports.
                            techAgingReport1.ExeServCntr = dataReader["ExeServiceCenter"].ToString();
                            techAgingReport1.ExeServCntrDesc = dataReader["ExeServiceCenterDesc"].ToString();
                            techAgingReport.Add(techAgingReport1);
                        }
                    }
                }
                return techAgingReport;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Maps one of five exact bucket strings to a filter on AgingDays, for example "6-10" →
        /// "AgingDays Between 6 AND 10 ". Matching is exact and case-sensitive, so "6 - 10" or null
        /// yields an empty string.
        /// </summary>
        public string CheckClause(string agingInDays)
        {
            StringBuilder whereClauseData = new StringBuilder(string.Empty);
            if (agingInDays == "0-5")
                whereClauseData.Append("AgingDays Between 0 AND 5 AND ");
            else if (agingInDays == "6-10")
                whereClauseData.Append("AgingDays Between 6 AND 10 AND ");
            else if (agingInDays == "11-20")
                whereClauseData.Append("AgingDays Between 11 AND 20 AND ");
            else if (agingInDays == "21-980")
                whereClauseData.Append("AgingDays Between 21 AND 980 AND ");
            else if (agingInDays == ">980")
                whereClauseData.Append(" ( AgingDays )>980 AND ");
            // Each branch ends with " AND ", and removing the last four characters drops "AND "
            // but leaves a trailing space. For example, ">980" becomes " ( AgingDays )>980 ". With
            // no match the builder is empty and string.Empty is returned.
            if (whereClauseData.Length > 0)
            { return whereClauseData.Remove(whereClauseData.Length - 4, 4).ToString(); }
            else
            { return string.Empty; }
        }

        /// <summary>
        /// Escapes single quotes by doubling them, then splits on commas: "A,B" becomes 'A','B',
        /// and "O'K" becomes 'O''K'. A null argument throws NullReferenceException, and an empty
        /// string becomes ''.
        /// </summary>
        private static string QuoteServCntrList(string servCntrList)
        {
            return "'" + servCntrList.Replace("'", "''").Replace(",", "','") + "'";
        }

        /// <summary>
        /// Returns assignment actions for the date range that are tied to the current user through
        /// the CreatedBy parameter. This report reads from the ERP database and returns times as
        /// stored.
        /// </summary>
        public List<TechAssignReport> GetRecentOrdersReport(TechnicianReportReq req)
        {
            try
            {
                bool isLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLog)
                {
                    this.methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { req });
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                      LoggingConstants.MSG_METHOD_START, source, this.methodInput);
                }
                // The monthly-order setting comes from tenant configuration, not from the request,
                // so req.DisplayMonthlyOrder is ignored in this report.
                MstApplicationConfiguration showMonthlyWO = new LocalRepository(cs.SetContext(req.TenantCode)).GetAppConfigDetails("ShowMonthlyWO", req.TenantCode, req.CurrentUser);
                this.tenantHelper = new TenantHelper();

                // This is the only report here that asks for the ERP database instead of the
                // tenant's default one.
                DBHelper eSchdbHelper = new DBHelper(this.tenantHelper.GetTenantData(req.TenantCode), DatabaseType.ERP);
                List<TechAssignReport> techAssignReport = new List<TechAssignReport>();
                // Input parameters for the query
                List<System.Data.Common.DbParameter> inputParams = new List<System.Data.Common.DbParameter>
                {
                    eSchdbHelper.GetParameter(DBParameter.Company, req.Company),
                    eSchdbHelper.GetParameter(DBParameter.ServCntrList, QuoteServCntrList(req.ServCntrlist)),
                    eSchdbHelper.GetParameter(DBParameter.FromDate, req.FromDate),
                    eSchdbHelper.GetParameter(DBParameter.ToDate, req.ToDate),
                    eSchdbHelper.GetParameter(DBParameter.CreatedBy, req.CurrentUser),
                    eSchdbHelper.GetParameter(DBParameter.DisplayMonthlyOrder, showMonthlyWO.Value)
                };
                // A DataSet is filled instead of streaming a reader; rows are mapped from its
                // first table.
                using (DataSet dataSet = eSchdbHelper.GetDataSet(DBProperty.GetRecentOrdersReport, inputParams, CommandType.StoredProcedure))
                {
                    // Only the first table is checked; if the procedure returns no tables,
                    // Tables[0] throws.
                    if (dataSet != null && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in dataSet.Tables[0].Rows)
                        {
                            TechAssignReport techAssReport = new TechAssignReport();
                            techAssReport.SONo = Convert.ToString(dt["ServiceOrder"]);
                            techAssReport.SOSNo = Convert.ToInt32(dt["SegmentNo"]);
                            techAssReport.Status = Convert.ToString(dt["Status"]);
                            // The start, end and CreatedOn times are not converted to
                            // req.TimeZone, unlike the other assignment reports.
                            techAssReport.SDate = Convert.ToDateTime(dt["AssignmentStartDate"]);
                            techAssReport.EDate = Convert.ToDateTime(dt["AssignmentEndDate"]);
                            techAssReport.ServCntr = Convert.ToString(dt["ServiceCenter"]);
                            techAssReport.Action = Convert.ToString(dt["Action"]);
                            // CreatedOn is stored as TransactionDate, the time the assignment
                            // action was recorded.
                            techAssReport.TransactionDate = Convert.ToDateTime(dt["CreatedOn"]);
                            techAssReport.EmpCode = Convert.ToString(dt["EmployeeCode"]);
                            techAssReport.SerialNo = Convert.ToString(dt["SerialNo"]);
                            techAssReport.CustName = Convert.ToString(dt["CustName"]);
                            techAssReport.ExeServCntr = Convert.ToString(dt["ExeServCntr"]);
                            techAssReport.ExeServCntrDesc = Convert.ToString(dt["ExeServCntrDesc"]);
                            techAssignReport.Add(techAssReport);
                        }
                    }
                }
                // The end entry mirrors the start entry and is skipped when an exception is
                // rethrown.
                if (isLog)
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                return techAssignReport;
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, and no exception log is written by this
                // method.
                throw;
            }
        }
    }
}
