/*
 * Looks up an employee's time zone by running a stored procedure on the tenant's eservicetech
 * database, keyed by company, service center and employee code. It returns the EmployeeTimeZone
 * column of the first row. Start and end log entries are written only when both the tenant's API
 * log switch and the user trace switch are on. Exceptions are logged under a separate exception
 * switch and then rethrown. The class members methodInput and source carry the logged parameters
 * and log source.
 */
using Azure.Identity;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Graph;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using System.Web;
using static eService.Data.Common.DBHelper;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        #region Timezone
        /// <summary>
        /// Returns an empty string when no row comes back; a database null in the column also
        /// becomes empty through Convert.ToString.
        /// </summary>
        public string GetEmployeeTimeZone(string company, string serviceCenter, string empCode, string tenantCode, string currentUser)
        {
            string value = string.Empty;
            try
            {
                // The flag is computed once so the start and end entries are either both written
                // or both skipped.
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    // The captured parameters stay in methodInput, so the catch block rebuilds
                    // them only when still empty.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod());
                    NLogger.AddLogDetails(tenantCode, serviceCenter, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                               LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The en-US culture stays on the current thread after this method returns.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                TenantHelper tenantHelper = new TenantHelper();
                DBHelper dalHelper = new DBHelper(tenantHelper.GetTenantData(tenantCode), DatabaseType.eservicetech);
                List<DbParameter> args = new List<DbParameter>()
                    {
                        dalHelper.GetParameter(DBParameter.Company, company),
                        dalHelper.GetParameter(DBParameter.ServCntr, serviceCenter),
                        dalHelper.GetParameter(DBParameter.EmpCode, empCode),
                    };

                // Tables[0] is read directly, so a procedure that returns no result set throws
                // here and goes to the catch block.
                using (DataSet data = dalHelper.GetDataSet(DBProperty.GetEmployeeTimeZone, args, CommandType.StoredProcedure))
                {
                    if (data != null && data.Tables[0].Rows.Count > 0)
                    {
                        value = Convert.ToString(data.Tables[0].Rows[0]["EmployeeTimeZone"]);
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                                    LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod());
                    }
                    string serializedData = NLogger.GetSerializedData(exp, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                                           LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(exp.Message),
                                            Convert.ToString(exp.StackTrace), serializedData);
                }
                // The bare throw keeps the original stack trace for callers after logging.
                throw;
            }
            return value;
        }
        #endregion
    }
}
