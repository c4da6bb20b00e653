/*
 * Runs company migration steps through a single stored procedure and reshapes its first result
 * table for callers. Each public method takes TenantCode, CurrentUser and Company from the request
 * and writes start and end log entries when tracing is on. It then calls RunMigration with its
 * step name, which is sent as the CallFrom parameter. MigrateControl turns the first row into a
 * column-name-to-text map, ExportEmployees and GetEditonsOfUsers map all rows through ToEmployees,
 * and DisableMigraton ignores the result. Any exception is logged when the tenant's exception
 * logging is on and then rethrown.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Migration;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace eService.Migration
{
    /// <summary>
    /// The migration from eScheduler: each step is done by eScheduler's procedure
    /// eScheduler_eServicePlusMigration, told by CallFrom which one (Migrate, ExportEmployees,
    /// GetEditonsOfUsers, DisableMigraton). Keys of every request: TenantCode, CurrentUser, Company.
    /// </summary>
    public class MigrationManager
    {
        /// <summary>
        /// Handed only to NLogger in the constructor; nothing else in this class reads it.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized arguments of the call, set by the tracing branch of each public method; a
        /// catch block builds it only when it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every AddLogDetails call in this class.
        /// </summary>
        private string source = "BAL";

        public MigrationManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            // The created NLogger is not kept; every later logging call in this class goes through
            // static NLogger members.
            new NLogger(_distributedCache);
        }

        /// <summary>Migrates the company's eScheduler users; the reply row of the procedure, column by column.</summary>
        public Dictionary<string, string> MigrateControl(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Start and end entries need both the tenant's API logging switch and the user's
                // trace switch; && skips the user check when the tenant check fails.
                bool isTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    // Captured before the work so the catch block can log these same arguments
                    // without rebuilding them.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                Dictionary<string, string> result = new Dictionary<string, string>();
                // "Migrate" is sent as CallFrom; RunMigration gives back the first result table or
                // null.
                DataTable table = RunMigration(reqDictionary, "Migrate");
                // A null or empty table leaves the map empty instead of failing, and only row 0 is
                // read. Example: columns Status and Count with a first row (OK, 12) give Status →
                // "OK" and Count → "12"; a DBNull cell becomes an empty string through
                // Convert.ToString.
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        result[column.ColumnName] = Convert.ToString(table.Rows[0][column]);
                    }
                }
                if (isTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, separate from tracing, so a failure
                // can be recorded even when start and end entries were not.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Built here only when the tracing branch did not already fill it.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw passes the original exception and stack trace on to the caller.
                throw;
            }
        }

        /// <summary>The company's eScheduler employees, for the employee sheet.</summary>
        public List<EmployeeExcelModel> ExportEmployees(Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Every row of the procedure's first table becomes one entry; a null table yields
                // an empty list rather than null.
                List<EmployeeExcelModel> employees = ToEmployees(RunMigration(reqDictionary, "ExportEmployees"));
                if (isTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return employees;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>The migrated users of the company with their editions.</summary>
        public List<EmployeeExcelModel> GetEditonsOfUsers(Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Same mapping as ExportEmployees; only the CallFrom step differs, so the
                // procedure alone decides which rows come back.
                List<EmployeeExcelModel> users = ToEmployees(RunMigration(reqDictionary, "GetEditonsOfUsers"));
                if (isTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return users;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Turns the migration of the company off; a later Migrate migrates nothing.</summary>
        public void DisableMigraton(Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Only the procedure's side of this step matters; any table it returns is
                // discarded.
                RunMigration(reqDictionary, "DisableMigraton");
                if (isTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Runs the step on eScheduler's database; its first result table, or null.</summary>
        private DataTable RunMigration(Dictionary<string, string> reqDictionary, string step)
        {
            // Connection data is looked up from the tenant code on every call, and a new DBHelper
            // is created for each step.
            DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"]), DBHelper.DatabaseType.escheduler);
            // The four parameters are the same for every step, with only CallFrom changing; a
            // request without a Company key throws from the dictionary indexer here.
            List<DbParameter> parameters = new List<DbParameter>
            {
                dbHelper.GetParameter(DBParameter.Company, reqDictionary["Company"]),
                dbHelper.GetParameter(DBParameter.TenantCode, reqDictionary["TenantCode"]),
                dbHelper.GetParameter(DBParameter.UserName, reqDictionary["CurrentUser"]),
                dbHelper.GetParameter(DBParameter.CallFrom, step)
            };
            // Only the first result table is returned; any further tables the procedure yields are
            // dropped.
            using (DataSet dSet = dbHelper.GetDataSet(DBProperty.eServicePlusMigration, parameters, CommandType.StoredProcedure))
            {
                return dSet != null && dSet.Tables.Count > 0 ? dSet.Tables[0] : null;
            }
        }

        /// <summary>The rows as employee sheet rows.</summary>
        private static List<EmployeeExcelModel> ToEmployees(DataTable table)
        {
            // Starts empty, so a null table gives an empty list to the callers.
            List<EmployeeExcelModel> employees = new List<EmployeeExcelModel>();
            if (table != null)
            {
                // Each row must carry all six named columns, or the row indexer throws
                // ArgumentException; DBNull cells turn into empty strings.
                foreach (DataRow row in table.Rows)
                {
                    employees.Add(new EmployeeExcelModel
                    {
                        Username = Convert.ToString(row["Username"]),
                        EmployeeName = Convert.ToString(row["EmployeeName"]),
                        EmployeeCode = Convert.ToString(row["EmployeeCode"]),
                        Company = Convert.ToString(row["Company"]),
                        Timezone = Convert.ToString(row["Timezone"]),
                        EditionCode = Convert.ToString(row["EditionCode"])
                    });
                }
            }
            return employees;
        }
    }
}
