/*
 * Reads dashboard data for a user's default company and service center from the tenant's ERP
 * database through stored procedures: a list of work order assignments and a count of work orders
 * per status. Each public method follows the same path: decide whether tracing is on, log a start
 * entry, build a DBHelper from the tenant's data, pass parameters to a stored procedure, map each
 * reader row into a model object, log an end entry and return the list. Failures are logged when
 * exception logging is enabled for the tenant and then rethrown. The instance fields tenantHelper
 * and methodInput are shared by both methods and overwritten on each call.
 */
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using eService.Data;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Dashboard;
using eService.Model.Master;

namespace eService.Dashboard
{
    public class DashboardManager
    {
        /// <summary>
        /// Replaced with a new TenantHelper at the start of every call, so no tenant state carries
        /// over between calls.
        /// </summary>
        TenantHelper tenantHelper;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized method parameters captured at start. The catch blocks reuse it when
        /// it is already non-empty instead of serializing again.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Written into each log entry as the source label.
        /// </summary>
        string source = "BAL";

        public DashboardManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            NLogger nLogger = new NLogger(_distributedCache);

        }

        public List<WorkorderSchedule> GetWorkorderSchedule(User user)
        {
            try
            {
                // Tracing needs tenant-level "api" logging and the per-user trace flag both on.
                // The && skips the user check when the tenant check fails. The result is kept so
                // the start and end entries are written under the same condition.
                bool IsEnabled = NLogger.CheckEnableNLog(user.TenantCode, "api") && NLogger.CheckUserTraceNLog(user.TenantCode, user.UserName, LoggingConstants.CALL_FROM_BOTH);
                if (IsEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                tenantHelper = new TenantHelper();

                // Connection details come from the tenant code, so each tenant's request queries
                // its own ERP database.
                DBHelper dbHelper = new DBHelper(tenantHelper.GetTenantData(user.TenantCode), DBHelper.DatabaseType.ERP);
                List<WorkorderSchedule> workorderSchedules = new List<WorkorderSchedule>();

                List<DbParameter> dbParameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, user.DefaultCompany),
                    dbHelper.GetParameter(DBParameter.ServCntrList, user.DefaultServCenter),
                    dbHelper.GetParameter(DBParameter.UtcTime, Convert.ToDateTime(user.UtcTime).ToString("yyyy-MM-dd HH:mm:ss"))

                };


                // A null reader or one with no rows leaves the list empty, so the caller gets an
                // empty list rather than null.
                using (DbDataReader dr = dbHelper.GetDataReader(DBProperty.GetWorkorderSchedule, dbParameters, CommandType.StoredProcedure))
                {
                    if (dr != null)
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Direct string casts need non-null text columns. A DBNull value
                                // throws InvalidCastException, which is logged and rethrown.
                                WorkorderSchedule workorderSchedule = new WorkorderSchedule
                                {
                                    WorkOrderNumber = (string)dr["WorkorderNo"],
                                    Status = (string)dr["Status"],
                                    AssignmentDateTime = (string)dr["AssignedOn"],
                                    TechnicianName = (string)dr["TechnicianName"]
                                };

                                workorderSchedules.Add(workorderSchedule);
                            }
                        }

                    }
                }


                if (IsEnabled)
                {
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return workorderSchedules;
            }
            catch (Exception ex)
            {
                // Exception logging uses its own tenant check and ignores the user trace flag, so
                // failures can be recorded even when tracing is off.
                if (NLogger.CheckExceptionNLog(user.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    }
                    string serializedObject = NLogger.GetSerializedData(ex, user.UserName, "", "", "");
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        public List<WorkorderStatus> GetWorkorderStatusCount(User user)
        {
            try
            {
                bool IsEnabled = NLogger.CheckEnableNLog(user.TenantCode, "api") && NLogger.CheckUserTraceNLog(user.TenantCode, user.UserName, LoggingConstants.CALL_FROM_BOTH);
                if (IsEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                tenantHelper = new TenantHelper();

                DBHelper dbHelper = new DBHelper(tenantHelper.GetTenantData(user.TenantCode), DBHelper.DatabaseType.ERP);
                List<WorkorderStatus> workorderStatuses = new List<WorkorderStatus>();

                List<DbParameter> dbParameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, user.DefaultCompany),
                    dbHelper.GetParameter(DBParameter.ServCntr, user.DefaultServCenter)

                };


                using (DbDataReader dr = dbHelper.GetDataReader(DBProperty.GetWorkorderStatusCount, dbParameters, CommandType.StoredProcedure))
                {
                    if (dr != null)
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                WorkorderStatus workorderStatus = new WorkorderStatus
                                {
                                    Status = (string)dr["Status"],
                                    StatusCount = (int)dr["Status Count"]
                                  
                                };

                                workorderStatuses.Add(workorderStatus);
                            }
                        }

                    }
                }


                if (IsEnabled)
                {
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return workorderStatuses;
            }
            catch (Exception ex)
            {
                // Mirrors the schedule method: parameters are serialized only if the start trace
                // did not already capture them, then the error is logged and rethrown.
                if (NLogger.CheckExceptionNLog(user.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    }
                    string serializedObject = NLogger.GetSerializedData(ex, user.UserName, "", "", "");
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                throw;
            }
        }
    }
}
