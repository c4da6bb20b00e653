/*
 * Scheduling-board lookups for SchedulingManager: deleting a user's default setup row, reading the
 * labor rate time unit from the ERP database, rounding minutes to quarter hours, loading
 * organisation holidays and employee leaves through the distributed cache, loading active legends,
 * and checking whether a task has started. Every method that reads data follows the same shape. It
 * logs a start and an end entry only when both tenant-level API logging and per-user tracing are
 * on. It writes an exception entry when exception logging is on, then rethrows. These methods
 * share the instance field methodInput between their start logging and their catch blocks. The
 * holiday and leave lookups also share one caching rule: a stored list is reused only while the
 * requested date falls inside the 365-day window it was loaded for.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
using LocalModel = eService.Data.Local.Models;
using eService.Notification;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        #region Default Set Up
        /// <summary>
        /// Deletes the first default setup row matching the caller's UserName, Type and Company, by
        /// its DefaultSetupId. The dictionary must contain TenantCode, UserName, Type and Company,
        /// or a KeyNotFoundException is thrown. It returns "1" whether or not a matching row
        /// existed.
        /// </summary>
        public string DeleteDefAdvSetUp(Dictionary<string, string> dictionary)
        {
            try
            {
                // Tracing needs both switches: API logging for the tenant and trace logging for
                // this user. Either one off skips the start and end entries.
                var isTrace = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    // Stored in the instance field so the catch block can reuse the serialized
                    // input rather than rebuild it.
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }
                TrnUserDefaultSetup trnUserDefaultSetup1 = new TrnUserDefaultSetup();
                System.Linq.Expressions.Expression<Func<TrnUserDefaultSetup, bool>> expression = c => true;
                // The three equality conditions are ANDed onto an always-true seed. The dictionary
                // is captured by the lambda, so its values are read when the repository evaluates
                // the filter.
                expression = PredicateBuilder.And(PredicateBuilder.True<TrnUserDefaultSetup>(), x => x.UserName == dictionary["UserName"].ToString() && x.Type == dictionary["Type"].ToString() && x.Company == dictionary["Company"].ToString());
                var lstUsrSetup = _repoUserDefaultSetup.GetWithFilter(dictionary["TenantCode"], dictionary["UserName"], expression).ToList();
                // Only the first match is deleted. If duplicates exist for the same user, type and
                // company, the others stay and a later call removes the next one.
                TrnUserDefaultSetup trnUserDefaultSetup = lstUsrSetup?.FirstOrDefault();
                if (trnUserDefaultSetup != null)
                {
                    _repoUserDefaultSetup.Delete(trnUserDefaultSetup.DefaultSetupId, dictionary["TenantCode"], dictionary["UserName"]);
                }
                if (isTrace)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return "1";
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, independent of tracing. The input is
                // serialized here only if the trace path left methodInput empty.
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, dictionary["UserName"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                // Bare throw keeps the original stack trace for the caller after logging.
                throw;
            }
        }

        #endregion

        #region Technician Schedule Board

        #region Method For getting LabourRateTimeUnit & OrgHoliday
        /// <summary>
        /// Reads the labor rate time unit for req["Company"] from the tenant's ERP database through
        /// a stored procedure. It needs the keys TenantCode, CurrentUser and Company. It returns an
        /// empty string when the reader is null or has no rows.
        /// </summary>
        public string GetLaborRateTimeUnit(Dictionary<string, string> req)
        {
            string LaborRateTimeUnit = string.Empty;
            try
            {
                var isTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }
                List<List<string>> list = new List<List<string>>();
                TenantHelper tenantHelper = new TenantHelper();
                // The connection comes from the tenant's own data, so each tenant code resolves to
                // its own ERP database.
                DBHelper dbh = new DBHelper(tenantHelper.GetTenantData(req["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                LocalRepository _local = new LocalRepository(cs.SetContext(req["TenantCode"]));
                List<DbParameter> obj = new List<DbParameter>() {
                    dbh.GetParameter(DBParameter.Company, req["Company"].ToString())
                };
                // The using block disposes the reader even when reading throws. The null and
                // HasRows check leaves the empty-string default in place.
                using (DbDataReader dbDataReader = dbh.GetDataReader(DBProperty.GetLaborRateTimeUnit, obj, CommandType.StoredProcedure))
                {
                    if (dbDataReader != null && dbDataReader.HasRows)
                    {
                        while (dbDataReader.Read())
                        {
                            // Overwritten on every row, so with several rows the last one read
                            // wins.
                            LaborRateTimeUnit = dbDataReader["LaborRateTimeUnit"].ToString();
                        }
                    }
                }
                if (isTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return LaborRateTimeUnit;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                throw;
            }
        }

        /// <summary>
        /// Converts a minute total to hours, rounding the leftover minutes up to a quarter-hour
        /// step. Examples: 125 gives hours 2 and mins 5, which becomes 15, so 2.25. 100 gives 1 and
        /// 40, which becomes 45, so 1.75. 173 gives 2 and 53, which becomes 60, so 3.0. An exact
        /// hour such as 120 keeps mins 0 and returns 2.0.
        /// </summary>
        public double RoundMinToHrs(double? totalMinutes)
        {
            // A null input converts to 0 and returns 0. Convert.ToInt32 rounds fractional minutes
            // to the nearest integer, with halves to even, before splitting into hours and
            // remainder.
            int hours = Convert.ToInt32(totalMinutes) / 60;
            int mins = Convert.ToInt32(totalMinutes) % 60;
            // Any remainder from 1 to 22 maps to 15, so nonzero minutes never round down to zero.
            // A negative total leaves a negative remainder that matches no branch: -30 returns
            // -0.5 unchanged.
            if (mins > 0 && mins < 8) mins = 15;
            else if (mins >= 8 && mins < 23) mins = 15;
            else if (mins >= 23 && mins < 38) mins = 30;
            else if (mins >= 38 && mins < 53) mins = 45;
            else if (mins >= 53) mins = 60;

            // The quarter values divide exactly (15/60 = 0.25, 45/60 = 0.75). Rounding to two
            // places keeps the result to those steps, and 60 adds a full hour.
            return Convert.ToDouble(hours) + Math.Round(Convert.ToDouble(mins) / 60, 2);
        }

        public void WriteLogFile(string sDescription)
        {
        }
        #endregion

        #region GetOrgHolidays
        /// <summary>
        /// Returns holidays for the given service centers. They come from a per-tenant, per-company
        /// list cached as JSON, which is reloaded from the local database for 365 days starting at
        /// FromDate when needed. ServCntr must not be null, because it is split after the cache
        /// step.
        /// </summary>
        public List<OrgHoliday> GetOrgHolidays(string Company, DateTime FromDate, string ServCntr, string TenantCode, string CurrentUser)
        {
            try
            {
                List<OrgHoliday> oholidays = new List<OrgHoliday>();
                var isTrace = NLogger.CheckEnableNLog(TenantCode, "api") && NLogger.CheckUserTraceNLog(TenantCode, CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), Company, FromDate, ServCntr, TenantCode, CurrentUser);
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }
                bool bGetHolidays = false;
                // The cache key combines tenant and company. The cached list therefore holds every
                // service center of the company, and the service-center filter runs afterwards.
                if (!string.IsNullOrEmpty(_distributedCache.GetString("OrgHolidays" + TenantCode + Company)))
                {
                    oholidays = JsonConvert.DeserializeObject<List<OrgHoliday>>(_distributedCache.GetString("OrgHolidays" + TenantCode + Company));
                    // The window start is read from the first item's CacheFromDate. The cache is
                    // refreshed when the list is empty or FromDate falls outside that window. With
                    // a start of day 0, a FromDate of day 400 fails 0 + 365 < 400 and triggers a
                    // reload. A FromDate of day 200 reuses the cached list.
                    if (oholidays.Count == 0 || FromDate < oholidays[0].CacheFromDate || oholidays[0].CacheFromDate.AddDays(365) < FromDate)
                        bGetHolidays = true;
                }
                else
                    bGetHolidays = true;
                if (bGetHolidays)
                {
                    ConnectionSetting cs = new ConnectionSetting();
                    LocalRepository _repo = new LocalRepository(cs.SetContext(TenantCode));
                    // The reload covers 365 days from FromDate. The whole unfiltered list is
                    // written back, replacing the previous window.
                    oholidays = _repo.GetOrgHolidays(Company, FromDate, 365, string.Empty, TenantCode, CurrentUser);
                    _distributedCache.SetString("OrgHolidays" + TenantCode + Company, JsonConvert.SerializeObject(oholidays));
                }
                // ServCntr is a comma-separated list whose quotes are stripped, so "'SC1','SC2'"
                // matches SC1 and SC2. Matching is exact, so a space after a comma becomes part of
                // the name and that center matches nothing.
                oholidays = oholidays.Where(a => (ServCntr.Replace("'", "").Split(',').Contains(a.ServiceCenter))).ToList();
                if (isTrace)
                {
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return oholidays;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(TenantCode, "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), Company, FromDate, ServCntr, TenantCode, CurrentUser);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, CurrentUser, "", "", "");
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                throw;
            }
        }
        #endregion

        #region GetEmployeeLeaves
        /// <summary>
        /// Returns all employee leave entries for a company within 365 days of FromDate. It uses
        /// the same cache-window rule as the holiday lookup but a separate key. Unlike holidays,
        /// the result is not narrowed to any service center.
        /// </summary>
        public List<EmployeeLeave> GetEmployeeLeaves(string Company, DateTime FromDate, string TenantCode, string CurrentUser)
        {
            try
            {
                List<EmployeeLeave> oEmplLeaves = new List<EmployeeLeave>();
                var isTrace = NLogger.CheckEnableNLog(TenantCode, "api") && NLogger.CheckUserTraceNLog(TenantCode, CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), Company, FromDate, TenantCode, CurrentUser);
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }
                bool bGetHolidays = false;
                if (!string.IsNullOrEmpty(_distributedCache.GetString("EmpLeaves" + TenantCode + Company)))
                {
                    oEmplLeaves = JsonConvert.DeserializeObject<List<EmployeeLeave>>(_distributedCache.GetString("EmpLeaves" + TenantCode + Company));
                    // A reload happens when the cache is empty, the stored list is empty, or
                    // FromDate lies before or more than 365 days after the window start stamped on
                    // the first entry.
                    if (oEmplLeaves.Count == 0 || FromDate < oEmplLeaves[0].CacheFromDate || oEmplLeaves[0].CacheFromDate.AddDays(365) < FromDate)
                        bGetHolidays = true;
                }
                else
                    bGetHolidays = true;
                if (bGetHolidays)
                {
                    System.Linq.Expressions.Expression<Func<LocalModel.MstEmployeeCalendar, bool>> expression = c => true;
                    // Takes non-deleted calendar rows of the company whose FromDate or ToDate lies
                    // inside [FromDate, FromDate + 365 days]. A leave that starts before the
                    // window and ends after it has neither end inside, so it does not match this
                    // filter.
                    expression = PredicateBuilder.And(PredicateBuilder.True<LocalModel.MstEmployeeCalendar>(), x => x.Company.Equals(Company) && ((x.FromDate >= FromDate && x.FromDate <= FromDate.AddDays(365)) || (x.ToDate >= FromDate && x.ToDate <= FromDate.AddDays(365))) && x.IsDelete == false);
                    // Each row is stamped with CacheFromDate = FromDate. The window check above
                    // reads this stamp on the next call.
                    oEmplLeaves = _repoEmpCalendar.GetWithFilter(TenantCode, CurrentUser, expression).Select(m => new EmployeeLeave()
                    {
                        Company = m.Company,
                        EmployeeCode = m.EmployeeCode,
                        LeaveFrom = m.FromDate,
                        LeaveTo = m.ToDate,
                        LeaveType = m.Type,
                        ServiceCenter = m.ServiceCenter,
                        FDFirstHalf = m.FDFirstHalf,
                        FDSecHalf = m.FDSecHalf,
                        TDFirstHalf = m.TDFirstHalf,
                        TDSecHalf = m.TDSecHalf,
                        CacheFromDate = FromDate
                    }).ToList();
                    // The whole projected list is cached under the tenant and company key,
                    // replacing any earlier window.
                    _distributedCache.SetString("EmpLeaves" + TenantCode + Company, JsonConvert.SerializeObject(oEmplLeaves));
                }
                if (isTrace)
                {
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return oEmplLeaves;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(TenantCode, "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), Company, FromDate, TenantCode, CurrentUser);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, CurrentUser, "", "", "");
                    NLogger.AddLogDetails(TenantCode, CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                throw;
            }
        }
        #endregion

        #region Method For Loading Legends
        /// <summary>
        /// Loads every active legend from the local repository and copies it into the Legend model
        /// returned to the caller. It needs the keys TenantCode and CurrentUser. It returns an
        /// empty list when no active legend exists.
        /// </summary>
        public List<Legend> LoadLegends(Dictionary<string, string> dictionary)
        {
            List<Legend> lstLegends = new List<Legend>();
            List<MstLegend> lstMasterLegends = new List<MstLegend>();
            try
            {
                var isTrace = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }

                System.Linq.Expressions.Expression<Func<LocalModel.MstLegend, bool>> expression = c => true;
                // Only IsActive rows are kept. The list is not sorted here; DisplayOrder is copied
                // so the caller can order it.
                expression = PredicateBuilder.And(PredicateBuilder.True<LocalModel.MstLegend>(), x => x.IsActive);
                lstMasterLegends = _repoLegend.GetWithFilter(dictionary["TenantCode"], dictionary["CurrentUser"], expression).ToList();
                if (lstMasterLegends != null && lstMasterLegends.Count > 0)
                {
                    lstMasterLegends.ForEach(x => {
                        Legend l = new Legend()
                        {
                            LegendCode = x.LegendCode,
                            LegendInfo = x.LegendInfo,
                            IconPath = x.IconPath,
                            DisplayOrder = x.DisplayOrder,
                            Type = x.Type
                        };
                        lstLegends.Add(l);
                    });
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return lstLegends;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                throw;
            }
        }
        #endregion

        #region Assign Task
        /// <summary>
        /// Returns the count reported by the task-started procedure for the given order, segment,
        /// line and engineer. It asks the technician database first and falls back to the ERP
        /// database only when that count is 0. A nonzero result from the first database is returned
        /// without querying the second.
        /// </summary>
        public int CheckStartedTask(InsertSOSReq req)
        {
            try
            {
                var isTrace = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, this.source, this.methodInput, "", "", "", "");
                }
                // This assigns the class-level tenantHelper rather than a local, so the instance
                // keeps this helper after the call.
                tenantHelper = new TenantHelper();
                TenantData tenant = tenantHelper.GetTenantData(req.TenantCode);
                DBHelper dbh = new DBHelper(tenant, DBHelper.DatabaseType.eservicetech);
                // The same employee code is passed as both old and new engineer, and the
                // assignment duration is 0. The call only checks state and requests no
                // reassignment.
                List<DbParameter> param = new List<DbParameter>() {
                        dbh.GetParameter(DBParameter.CompanyName, req.Company),
                        dbh.GetParameter(DBParameter.ServiceOrder, req.SONo),
                        dbh.GetParameter(DBParameter.ServiceSegment, req.SOSNo),
                        dbh.GetParameter(DBParameter.LineNumber, req.LineNo),
                        dbh.GetParameter(DBParameter.OldServiceEngineer, req.EmpCode),
                        dbh.GetParameter(DBParameter.NewServiceEngineer,req.EmpCode),
                        dbh.GetParameter(DBParameter.PlannedStartTime,req.SDate),
                        dbh.GetParameter(DBParameter.PlannedFinishTime,req.EDate),
                        dbh.GetParameter(DBParameter.AssignmentDuration,0),
                    };
                // The scalar result is converted to int. A count of 0 from the technician database
                // is what triggers the ERP query below.
                int count = Convert.ToInt32(dbh.ExecuteScalar(DBProperty.eServiceTech_CheckTaskStarted, param));
                if (count == 0)
                {
                    // A new helper switches to the tenant's ERP database. The parameter list is
                    // rebuilt through that helper, so the parameters come from the same helper
                    // that runs the command.
                    dbh = new DBHelper(tenant, DBHelper.DatabaseType.ERP);
                    param = new List<DbParameter>() 
                    {
                        dbh.GetParameter(DBParameter.CompanyName, req.Company),
                        dbh.GetParameter(DBParameter.ServiceOrder, req.SONo),
                        dbh.GetParameter(DBParameter.ServiceSegment, req.SOSNo),
                        dbh.GetParameter(DBParameter.LineNumber, req.LineNo),
                        dbh.GetParameter(DBParameter.OldServiceEngineer, req.EmpCode),
                        dbh.GetParameter(DBParameter.NewServiceEngineer,req.EmpCode),
                        dbh.GetParameter(DBParameter.PlannedStartTime,req.SDate),
                        dbh.GetParameter(DBParameter.PlannedFinishTime,req.EDate),
                        dbh.GetParameter(DBParameter.AssignmentDuration,0),
                    };
                    // Runs the same procedure name against ERP. Its count is what gets returned,
                    // so a 0 here means neither database reported the task as started.
                    count = Convert.ToInt32(dbh.ExecuteScalar(DBProperty.eServiceTech_CheckTaskStarted, param));
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, this.source, "", "", "", "", "");
                }
                return count;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (this.methodInput == string.Empty)
                    {
                        this.methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string inputLog = NLogger.GetSerializedData(ex, req.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, (MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, this.source, this.methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputLog);
                }
                throw;
            }
        }
        #endregion
        #endregion
    }
}
