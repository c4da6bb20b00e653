/*
 * Reads lookup lists from a tenant's ERP database: company ids, and the service centers for one
 * company. Each method builds a new TenantHelper to resolve the tenant, opens a DBHelper on the
 * ERP database, runs a stored procedure and maps each row into a model object. Tracing follows the
 * same pattern in both methods. Start and end entries are written only when module logging and
 * user trace are both on. An exception is logged when exception logging is enabled for the tenant
 * and is then rethrown. The methodInput field is shared by every call on the same instance.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace eService.Core
{
    public class CommonManager
    {
        /// <summary>
        /// Replaced by a new TenantHelper on every call, so it only ever holds the one from the
        /// latest call.
        /// </summary>
        TenantHelper tenantHelper;
        readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Never reset to empty, so the exception branch recomputes it only while no earlier traced
        /// call on this instance has set it.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry written by this class.
        /// </summary>
        string source = "BAL";

        /// <summary>
        /// Leaves _distributedCache null and creates no NLogger; the methods still reach NLogger
        /// only through its static members.
        /// </summary>
        public CommonManager()
        {
        }

        public CommonManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            // The NLogger instance is not stored; both methods below call only NLogger's static
            // members.
            NLogger nLogger = new(_distributedCache); //---added for NLog Logging   
        }

        public List<Company> GetCompanyList(string tenantCode, string currentUser)
        {
            try
            {
                //---Start--Added for NLog Logging     
                bool isModuleControlOn = NLogger.CheckEnableNLog(tenantCode, "api");
                // The && stops early, so the per-user trace check runs only when module logging is
                // on.
                bool isUserTraceON = isModuleControlOn && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isModuleControlOn && isUserTraceON)
                {
                    // Method parameters are serialized only when tracing is on, so untraced calls
                    // skip that cost.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //---End--Added for NLog Logging        
                tenantHelper = new TenantHelper();
                // The tenant data returned for tenantCode, together with the ERP database type,
                // selects the database the stored procedure runs against.
                DBHelper dbConn = new(tenantHelper.GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<Company> lstCompany = new();
                //----Start----Added for fetching data from tenant schema database
                using (DbDataReader dr = dbConn.GetDataReader(DBProperty.GetCompanyList, null, CommandType.StoredProcedure))
                //----End----Added for fetching data from tenant schema database
                {
                    // A null reader or an empty result returns an empty list, never null.
                    if (dr != null && dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Only the Company column is read; a DBNull value becomes an empty
                            // string through ToString.
                            Company objCompany = new()
                            {
                                CompanyId = dr["Company"].ToString()
                            };
                            lstCompany.Add(objCompany);
                        }
                    }
                }
                //---Start--Added for NLog Logging    
                if (isModuleControlOn && isUserTraceON)
                {
                    // The end entry is written only on success; an exception skips straight to the
                    // catch block.
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                //----End--Added for NLog Logging    
                return lstCompany;
            }
            catch (Exception ex)
            {
                //---Start--Added for NLog Logging     
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Parameters captured at method start are reused here, so they are serialized
                    // at most once per call.
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    // This runs whether or not user trace is on; the bare throw afterwards keeps
                    // the original stack trace for callers.
                    string callStack = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), callStack);
                }
                //----End--Added for NLog Logging
                throw;
            }
        }

        /// <summary>
        /// reqDictionary must hold the keys TenantCode, CurrentUser, Company and ServiceCenterList.
        /// A missing key throws KeyNotFoundException inside the try, and the catch block reads
        /// TenantCode and CurrentUser again.
        /// </summary>
        public List<ServiceCenter> GetServiceCenterList(Dictionary<string, string> reqDictionary)
        {
            try
            {
                //---Start--Added for NLog Logging
                bool isModuleControlOn = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api");
                bool isUserTraceON = isModuleControlOn && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isModuleControlOn && isUserTraceON)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //---End--Added for NLog Logging   
                tenantHelper = new TenantHelper();
                DBHelper dbConn = new(tenantHelper.GetTenantData(reqDictionary["TenantCode"]), DBHelper.DatabaseType.ERP);
                List<ServiceCenter> lstServicecenter = new();
                // Company and ServiceCenterList are passed to the stored procedure unchanged; any
                // filtering by the list happens in the procedure.
                List<DbParameter> parameters = new()
                {

                    dbConn.GetParameter(DBParameter.Company, reqDictionary["Company"]),
                    dbConn.GetParameter(DBParameter.ServCntrList, reqDictionary["ServiceCenterList"])
                };
                //----Start----Added for fetching data from tenant schema database
                using (DbDataReader dr = dbConn.GetDataReader(DBProperty.GetServiceCenter, parameters, CommandType.StoredProcedure))
                //----End----Added for fetching data from tenant schema database
                {
                    if (dr != null && dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Trim removes padding, so a stored "SC01  " becomes "SC01". Company
                            // comes from the request rather than from the row, so every item
                            // carries the requested company.
                            ServiceCenter objServiceCenter = new()
                            {
                                ServCntr = dr["ServCntr"].ToString().Trim(),
                                ServCntrDesc = dr["ServCntrDesc"].ToString().Trim(),
                                Company = reqDictionary["Company"]
                            };
                            lstServicecenter.Add(objServiceCenter);
                        }
                    }
                }
                //---Start--Added for NLog Logging    
                if (isModuleControlOn && isUserTraceON)
                {
                    // Reached only when no exception occurred, which pairs each end entry with its
                    // start entry.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                //----End--Added for NLog Logging    
                return lstServicecenter;
            }
            catch (Exception ex)
            {
                //---Start--Added for NLog Logging     
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Uses the same dictionary-based overload as the start entry, so traced and
                    // exception entries show the parameters in the same form.
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    string callStack = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), callStack);
                }
                //----End--Added for NLog Logging
                throw;
            }
        }
    }
}
