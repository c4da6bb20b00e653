/*
 * Reads schedule data for one tenant from its ERP database through stored procedures: a list of
 * EmpAssignment rows for a company and date window, and a single IsEnableExecutingSC setting for a
 * company. Both methods follow the same sequence: optional start trace, resolve the tenant's ERP
 * connection, run the procedure, map rows, optional end trace. On any exception they log it when
 * tenant exception logging is on, then rethrow. They share the class members methodInput and
 * source, which are not declared here.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Transaction;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Returns an empty list when the procedure yields no rows, otherwise one EmpAssignment per
        /// row in reader order; days is passed to the procedure as a string, unparsed.
        /// </summary>
        public List<EmpAssignment> GetEmpAssignments(string company, DateTime fromDate, string empCode, string days, string tenantCode, string currentUser)
        {
            List<EmpAssignment> respEmpAssignments = new List<EmpAssignment>();

            try
            {
                // Tracing needs both tenant API logging and per-user tracing; because of the
                // short-circuit, the user check runs only when API logging is on.
                bool isEnable = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isEnable)
                {
                    // methodInput is an instance member rather than a local, so the catch block
                    // below can reuse the captured parameters instead of serialising them again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, company, fromDate, empCode, days, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                TenantHelper objTenantHelper = new TenantHelper();
                // GetTenantData supplies the tenant's connection details, and DatabaseType.ERP
                // selects the ERP database rather than the local one.
                DBHelper objHelper = new DBHelper(objTenantHelper.GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);

                List<DbParameter> lstParams = new List<DbParameter>
                {
                    objHelper.GetParameter(DBParameter.Company, company),
                    objHelper.GetParameter(DBParameter.EmpCode, empCode),
                    objHelper.GetParameter(DBParameter.FromDate, fromDate),
                    objHelper.GetParameter(DBParameter.Days, days)
                };

                using DbDataReader reader = objHelper.GetDataReader(DBProperty.GetTechnicianAssignments, lstParams, CommandType.StoredProcedure);
                
                // A null reader or an empty result skips mapping, so the caller receives the empty
                // list rather than null.
                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Text columns go through ToString, so a database NULL becomes an empty
                        // string; the Convert calls on numeric and date columns throw on NULL, and
                        // that exception reaches the catch block.
                        EmpAssignment scheduleData = new EmpAssignment
                        {
                            EmpCode = reader["EmpCode"].ToString()!,
                            EmpName = reader["EmpName"].ToString()!,
                            SONo = reader["SONo"].ToString()!,
                            SOSNo = Convert.ToInt32(reader["SOSNo"]),
                            LineNo = Convert.ToInt32(reader["LineNo"]),
                            ActHours = Convert.ToDouble(reader["ActHours"]),
                            SDate = Convert.ToDateTime(reader["SDate"]),
                            EDate = Convert.ToDateTime(reader["EDate"]),
                            CustName = reader["CustName"].ToString()!,
                            BOParts = reader["BOParts"].ToString()!
                        };
                        respEmpAssignments.Add(scheduleData);
                    }
                }

                // Reuses the same flag as the start entry, so every end entry is paired with a
                // start entry.
                if (isEnable)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch and does not depend on the user
                // trace check, so failures can be logged even when tracing is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, company, fromDate, empCode, days, tenantCode, currentUser);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // A bare throw keeps the original stack trace, and the caller gets no partial
                // list.
                throw;
            }
            return respEmpAssignments;
        }

        /// <summary>
        /// req must contain the keys TenantCode, CurrentUser and Company, otherwise the lookup
        /// throws KeyNotFoundException; the result is the procedure's IsEnableExecutingSC column as
        /// text, or an empty string when no row comes back.
        /// </summary>
        public string IsEnableExecutingSC(Dictionary<string, string> req)
        {

            string resp = string.Empty;

            try
            {
                bool isEnable = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isEnable)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<List<string>> lstParams = new List<List<string>>();
                TenantHelper objTenantHelper = new TenantHelper();
                DBHelper objHelper = new DBHelper(objTenantHelper.GetTenantData(req["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                LocalRepository objLocalRepo = new LocalRepository(cs.SetContext(req["TenantCode"]));


                // The procedure is filtered only by company; the tenant is chosen by the
                // connection, not by a parameter.
                List<DbParameter> lstContraint = new List<DbParameter>
                {
                    objHelper.GetParameter(DBParameter.Company, req["Company"].ToString())
                };

                using DbDataReader reader = objHelper.GetDataReader(DBProperty.IsEnableExecutingSC, lstContraint, CommandType.StoredProcedure);
                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each row overwrites resp, so with several rows the last one read is
                        // returned.
                        resp = reader["IsEnableExecutingSC"].ToString()!;

                    }
                }

                if (isEnable)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                // Returning inside the try means the end trace is written only on success, before
                // the reader is disposed.
                return resp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // The exception is logged only when enabled, then always propagates unchanged to
                // the caller.
                throw;
            }
        }
    }
}
