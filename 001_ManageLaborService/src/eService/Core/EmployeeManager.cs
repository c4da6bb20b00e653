/*
 * Serves employee and technician data by running tenant-specific stored procedures and by calling
 * a remote labor web service. Each data method resolves the tenant's database or service endpoint,
 * runs one query or call, maps the rows or response onto model objects and returns them. The
 * storyline methods then combine those results per technician and day: GetTechnicianWorkDetails
 * and GetWorkSummary build on GetLaborTaskDetails, and GetTechnicianTimesheet builds on
 * GetEmployeeDetails. The logging code in all of these methods shares the instance field
 * methodInput. Most methods rethrow failures, but GetAcutalExecutionFromServiceTech and
 * GetTechnicianTimesheet log the failure and return null.
 */
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
using eService.Model.Response;
using eService.Model.Transaction;
using AuthenticationService;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using static eService.Data.ERP.DBProperty;
using static ManageLaborService.ServiceOrderClient;
using eService.Common;
using ERP = eService.Data.ERP;

namespace eService.Core
{
    /// <summary>
    /// Method contains Employee related business logics
    /// </summary>
    public class EmployeeManager
    {
        /// <summary>
        /// Set only by the constructor that takes a cache. The parameterless constructor leaves it
        /// null, and no data method below reads it.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized arguments of whichever method last set it on this instance. Catch
        /// blocks fill it only while it is still empty, so an exception log can carry arguments
        /// saved by an earlier call on the same instance.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed as the source argument to every log entry this class writes.
        /// </summary>
        private string source = "BAL";

        /// <summary>
        /// Builds an instance with no cache. The data methods use only static NLogger members and
        /// never read _distributedCache, so they behave the same whichever constructor was used.
        /// </summary>
        public EmployeeManager()
        {
        }
        public EmployeeManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            // The logger is created with the injected cache and kept only in this local. The
            // methods below call NLogger's static members directly.
            eService.Logging.NLogger nlog = new eService.Logging.NLogger(_distributedCache);

        }

        /// <summary>
        /// Method to Get all Technicians
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="pageNumber">int</param>
        /// <param name="pageSize">int</param>
        /// <param name="filter">string</param>
        /// <param name="sorting">string</param>
        /// <param name="company">string</param>
        /// <param name="serviceCenterList">string</param>
        /// <param name="currentUser">string</param>
        /// <param name="searchType">string</param>
        /// <returns>List<EmployeeMain>/returns>
        public List<EmployeeMain> GetAllEmployees(string tenantCode, int pageNumber, int pageSize, string filter, string sorting, string company, string serviceCenterList, string currentUser, string
            searchType)
        {
            // Every failure in the block below goes to the catch. That includes database errors
            // and cast errors from Field<T>. The catch may log the failure, and it then rethrows
            // it unchanged.
            try
            {
                // Start and end entries need two things: API logging enabled for the tenant, and
                // tracing enabled for this user under the ESCHTR call-from value. Exception
                // logging in the catch is checked on its own, so errors can be logged while
                // tracing is off.
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    // The arguments are serialized once here, while tracing is on, so the catch
                    // block can reuse the text instead of building it again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, sorting, company, serviceCenterList, currentUser, searchType);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                List<EmployeeMain> technicianTimesheet = new List<EmployeeMain>();
                // The ERP connection is resolved from the tenant code on every call. Nothing is
                // cached between calls.
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                // Company and the service center list are always sent. The list is wrapped in
                // single quotes, so "SC1,SC2" reaches the procedure as "'SC1,SC2'".
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                {
                    db.GetParameter(ERP.DBParameter.Company, company),
                    db.GetParameter(ERP.DBParameter.ServCntrList, "'" + serviceCenterList + "'"),
                };
                // Optional criteria are left out of the call when they are absent. Null or empty
                // strings are skipped, and so are numeric arguments equal to zero.
                if (!string.IsNullOrEmpty(filter))
                {
                    spParam.Add(db.GetParameter(ERP.DBParameter.SearchCriteria, filter));
                }
                // Zero means the caller gave no page. For example, pageNumber 0 sends no page
                // index at all, while any nonzero value, including a negative one, is passed
                // through.
                if (pageNumber != 0)
                {
                    spParam.Add(db.GetParameter(ERP.DBParameter.PageIndex, pageNumber));
                }
                if (pageSize != 0)
                {
                    spParam.Add(db.GetParameter(ERP.DBParameter.PageSize, pageSize));
                }
                if (!string.IsNullOrEmpty(sorting))
                {
                    spParam.Add(db.GetParameter(ERP.DBParameter.Sorting, sorting));
                }
                if (!string.IsNullOrEmpty(searchType))
                {
                    spParam.Add(db.GetParameter(ERP.DBParameter.SearchType, searchType));
                }
                // The using block disposes the DataSet once the rows have been copied into model
                // objects.
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetAllEmployees, spParam, CommandType.StoredProcedure))
                {
                    // When no table is returned, or the first table has no rows, the method
                    // returns an empty list, never null.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Field<int> and Field<DateTime> throw InvalidCastException when the
                            // column holds DBNull, while the string fields simply become null. A
                            // null StartDate, EndDate or TotalCount therefore fails the whole
                            // call. TotalCount is copied onto every row as the procedure returns
                            // it.
                            technicianTimesheet.Add(new EmployeeMain
                            {
                                EmployeeCode = dr.Field<string>("EmployeeCode"),
                                EmployeeName = dr.Field<string>("EmployeeName"),
                                ServiceCenter = dr.Field<string>("ServiceCenter"),
                                TotalCount = dr.Field<int>("TotalCount"),
                                EndDate = dr.Field<DateTime>("EndDate"),
                                StartDate = dr.Field<DateTime>("StartDate"),
                                ExtendStatus= dr.Field<string>("ExtendStatus")
                            });
                        }
                    }
                }
                // Reached only when the query and the mapping succeeded, so the end entry marks a
                // normal completion.
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
                return technicianTimesheet;
            }
            catch (System.Exception ex)
            {
                // Exception logging has its own tenant switch, separate from tracing.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // An empty methodInput means that tracing was off for this call and that no
                    // earlier call on this instance had filled the field. If either is false, the
                    // stored text is kept.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, sorting, company, serviceCenterList, currentUser);
                    }
                    // The exception and the user are serialized into an extra payload that goes
                    // into the log entry alongside the message and the stack trace.
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                // A bare throw rethrows the same exception with its original stack trace intact.
                throw;
            }
        }

        #region Common 

        /// <summary>
        /// Method to get EmployeeData
        /// </summary>
        /// <param name="request">Dictionary<string,string></param>
        /// <returns>List<EmployeeDetails></returns>
        public List<EmployeeDetails> GetEmpCode(Dictionary<string, string> request)
        {
            // Every failure, including a missing dictionary key, ends in the catch below. There it
            // is optionally logged and then rethrown.
            try
            {
                // The request must contain TenantCode, CurrentUser, Company, Prefix, NonServiceEmp
                // and MaxRecords. The Dictionary indexer throws KeyNotFoundException for any key
                // that is missing.
                bool isLogEnabled = NLogger.CheckEnableNLog(request["TenantCode"], "api") && NLogger.CheckUserTraceNLog(request["TenantCode"], request["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                List<EmployeeDetails> EmployeeDetailsData = new List<EmployeeDetails>();
                // The employee search runs against the tenant's ERP database. The service center
                // list comes from the local database in the next step.
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(request["TenantCode"]), DBHelper.DatabaseType.ERP);
                string ServiceCenterList = "";
                // Looks up the service centers the current user is mapped to for this company in
                // the tenant's local database. The leading 0 is passed exactly as shown.
                var ServiceCenterData = new LocalRepository(new ConnectionSetting().SetContext(request["TenantCode"])).GetServiceCentersByUser(0, request["Company"], request["TenantCode"], request["CurrentUser"]);
                // When the user has no mapped service centers, the list stays "" and an empty
                // string is sent to the procedure.
                if (ServiceCenterData != null && ServiceCenterData.Count > 0)
                {
                    // Joins the codes with commas and no quotes. For example, SC1 and SC2 become
                    // "SC1,SC2", unlike the quoted list that GetAllEmployees sends.
                    ServiceCenterList = string.Join(",", ServiceCenterData.Select(x => x.ServCntr));
                }
                // Prefix, NonServiceEmp and MaxRecords are forwarded as the raw strings from the
                // request. Converting them is left to the procedure.
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                {
                    db.GetParameter(ERP.DBParameter.Company, request["Company"]),
                    db.GetParameter(ERP.DBParameter.Prefix, request["Prefix"]),
                    db.GetParameter(ERP.DBParameter.NonServiceEmp, request["NonServiceEmp"]),
                     db.GetParameter(ERP.DBParameter.ServCntrList, ServiceCenterList.Trim()),
                    db.GetParameter(ERP.DBParameter.MaxRecords, request["MaxRecords"]),
                };
                // This is the GetAllEmployee procedure, which is distinct from the GetAllEmployees
                // procedure used by the paged search above.
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetAllEmployee, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // Each pass assigns a projection of the whole first table. The result
                        // therefore holds one EmployeeDetails per returned row, in row order.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // NonSerEmp is read with Field<int>, so a DBNull in that column throws
                            // InvalidCastException. A null in one of the string columns comes
                            // through as null.
                            EmployeeDetailsData = ds.Tables[0].AsEnumerable().Select(dataRow => new EmployeeDetails
                            {
                                EmployeeCode = dataRow.Field<string>("EmpCode"),
                                EmployeeName = dataRow.Field<string>("EmpName"),
                                EmployeeEmail = dataRow.Field<string>("EmpMail"),
                                NonServiceEmployee = dataRow.Field<int>("NonSerEmp"),
                                ServiceCenter = dataRow.Field<string>("ServiceCenter")
                            }).ToList();
                        }

                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                     LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns an empty list when the procedure returns no rows.
                return EmployeeDetailsData;
            }
            catch (Exception ex)
            {
                // Reads TenantCode and CurrentUser from the same request dictionary as the try
                // block.
                if (NLogger.CheckExceptionNLog(request["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    var inputData = NLogger.GetSerializedData(ex, request["CurrentUser"]);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Method to get technician details
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="empCode">string</param>
        /// <param name="compName">string</param>
        /// <param name="currentUser">string</param>
        /// <returns>List<EmployeeDetails></returns>
        public List<EmployeeDetails> GetEmployeeDetails(string tenantCode, string empCode, string compName, string currentUser)
        {
            // Database and cast failures are caught below, where they may be logged, and then
            // rethrown.
            try
            {
                // Tracing uses the ESCHTR call-from value. Because GetTechnicianTimesheet calls
                // this method once per row, a traced timesheet writes one start and end pair per
                // row.
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, compName, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                List<EmployeeDetails> EmployeeDetailsData = new List<EmployeeDetails>();
                // The lookup goes to the tenant's ERP database and is resolved again on every
                // call.
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                // The lookup is keyed by company and employee code only.
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                {
                    db.GetParameter(ERP.DBParameter.Company, compName),
                    db.GetParameter(ERP.DBParameter.EmpCode, empCode)
                };
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetEmployeeDetails, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // The employee code itself is not mapped from the row.
                        // GetTechnicianTimesheet reads only EmployeeName from the first item.
                        // NonSerEmp is read with Field<int> and throws on DBNull.
                        EmployeeDetailsData = ds.Tables[0].AsEnumerable().Select(dataRow => new EmployeeDetails
                        {
                            EmployeeName = dataRow.Field<string>("EmpName"),
                            EmployeeEmail = dataRow.Field<string>("EmpEmailId"),
                            NonServiceEmployee = dataRow.Field<int>("NonSerEmp"),
                            EmpCulture = dataRow.Field<string>("EmpCulture"),
                            ForemanCode = dataRow.Field<string>("ForemanCode"),
                            ForemanName = dataRow.Field<string>("ForemanName"),
                            ForemanCulture = dataRow.Field<string>("ForemanCulture"),
                            ForemanEmailId = dataRow.Field<string>("ForemanEmailId"),
                            EmpMobile1 = dataRow.Field<string>("EmpMobile1"),
                            EmpMobile2 = dataRow.Field<string>("EmpMobile2"),
                            CountryCode = dataRow.Field<string>("CountryCode"),
                        }).ToList();
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns an empty list when the employee is not found, which makes FirstOrDefault
                // in GetTechnicianTimesheet yield a null name.
                return EmployeeDetailsData;
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, compName, currentUser);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Method to get Employee shift Timings
        /// </summary>
        /// <param name="reqDictionary">Dictionary<string,string></param>
        /// <returns> List<Shifts></returns>
        public List<Shifts> GetShifts(Dictionary<string, string> reqDictionary)
        {
            // Declared before the try so that the empty list is what gets returned when the
            // procedure returns no rows.
            List<Shifts> listShifts = new List<Shifts>();
            try
            {
                // This method traces under the COMMON call-from value, not ESCHTR, so it is
                // switched on and off separately from the technician methods.
                bool isLogEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The tenant's ERP connection is looked up fresh for this call.
                var db = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                // Needs the keys DefCompany, DefServiceCen and EmpCode. An EmpCode value of null
                // is sent as an empty string, but a missing EmpCode key still throws
                // KeyNotFoundException at the indexer.
                var sp_param = new List<System.Data.Common.DbParameter>
                        {
                             db.GetParameter(ERP.DBParameter.Company, reqDictionary["DefCompany"].ToString()),
                             db.GetParameter(ERP.DBParameter.ServCntr, reqDictionary["DefServiceCen"].ToString()),
                             db.GetParameter(ERP.DBParameter.EmpCode, reqDictionary["EmpCode"] != null ? reqDictionary["EmpCode"].ToString(): string.Empty),
                        };
                using (var ds = db.GetDataSet(ERP.DBProperty.GetShifts, sp_param, System.Data.CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Every row of the first table becomes a Shifts item carrying only
                            // ShiftID and ServiceCenter. A DBNull ShiftID throws
                            // InvalidCastException.
                            listShifts = ds.Tables[0].AsEnumerable().Select(dataRow => new Shifts
                            {
                                ShiftID = dataRow.Field<int>("ShiftID"),
                                ServiceCenter = dataRow.Field<string>("ServiceCenter"),
                            }).ToList();
                        }
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns one Shifts item per row, or an empty list when there are no rows.
                return listShifts;
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    var inputData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Method to Get al Employee Skills
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="empCode">string</param>
        /// <param name="company">string</param>
        /// <param name="currentUser">string</param>
        /// <returns></returns>
        public List<EmployeeSkills> GetSkills(string tenantCode, string empCode, string company, string currentUser)
        {
            try
            {
                // Traces under the BOTH call-from value, which is shared with GetAllSkills and
                // GetServiceCenterShiftTimings.
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, company, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                  LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Starts empty, so a missing or empty result table returns an empty list rather
                // than null.
                List<EmployeeSkills> _empSkills = new List<EmployeeSkills> { };
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                {
                    db.GetParameter(ERP.DBParameter.Company, company),
                     db.GetParameter(ERP.DBParameter.EmpCode, empCode)
                };
                // Fetches one employee's skills from the ERP database, keyed by company and
                // employee code.
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetEmployeeSkills, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Field<float> unboxes SkillFactor directly, so the column must arrive
                            // as System.Single. A double column, or a DBNull, throws
                            // InvalidCastException and is rethrown by the catch.
                            _empSkills.Add(new EmployeeSkills
                            {
                                EmployeeCode = dr.Field<string>("EmployeeCode"),
                                EmployeeName = dr.Field<string>("EmployeeName"),
                                Skill = dr.Field<string>("Skill"),
                                SkillDesc = dr.Field<string>("SkillDesc"),
                                ObjectGroup = dr.Field<string>("ObjectGroup"),
                                SkillFactor = dr.Field<float>("SkillFactor")
                            });
                        }
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                   LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns one item for each skill row of the employee.
                return _empSkills;
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, company, currentUser);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the company's skill catalogue. Each row yields an EmployeeSkills with only Skill
        /// and SkillDesc filled, empty strings for the employee fields and ObjectGroup, and a
        /// SkillFactor of 0, so the items have the same shape as those from GetSkills.
        /// </summary>
        public List<EmployeeSkills> GetAllSkills(string tenantCode, string company, string currentUser)
        {
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                  LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                List<EmployeeSkills> _empSkills = new List<EmployeeSkills> { };
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>();

                // Unlike most methods in this class, the company is sent under the CompanyName
                // parameter instead of Company.
                spParam.Add(db.GetParameter(ERP.DBParameter.CompanyName, company));
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetEmployeeAllSkills, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The catalogue columns are SkillCode and SkillDesc, not the Skill
                            // column that GetSkills reads.
                            _empSkills.Add(new EmployeeSkills
                            {
                                EmployeeCode = "",
                                EmployeeName = "",
                                Skill = dr.Field<string>("SkillCode"),
                                SkillDesc = dr.Field<string>("SkillDesc"),
                                ObjectGroup = "",
                                SkillFactor = 0
                            });
                        }
                    }
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                   LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns an empty list when the company has no skills.
                return _empSkills;
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, currentUser);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Method to get Technician Assignments
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="empCode">string</param>
        /// <param name="company">string</param>
        /// <param name="days">string</param>
        /// <param name="fromDate">string</param>
        /// <param name="currentUser">string</param>
        /// <returns>List<EmpAssignmentBase></returns>
        public List<EmpAssignmentBase> GetAssignments(string tenantCode, string empCode, string company, string days, string fromDate, string currentUser)
        {
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, company, days, fromDate, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The tenant's local database supplies the date format that the incoming fromDate
                // uses.
                LocalRepository _repository = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                // fromDate must match the tenant's ShortDateFormat value. A missing configuration
                // row would make the next line fail, and the catch would log and rethrow that
                // failure.
                MstApplicationConfiguration curFormat = _repository.GetAppConfigDetails("ShortDateFormat", tenantCode, currentUser);
                // Converts the caller's date into MM/dd/yyyy text for the procedure. With format
                // dd.MM.yyyy, for example, day 05 of month 03 becomes 03/05 followed by the year.
                // ParseExact throws FormatException on a mismatch, and the slashes are
                // current-culture date separators.
                var currentDateCompanyFormat = DateTime.ParseExact(fromDate, curFormat.Value, null).ToString("MM/dd/yyyy");
                List<EmpAssignmentBase> assignmentDetails = new List<EmpAssignmentBase>();
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                // days is passed as the string it arrived as. The date sent is the reformatted
                // one, not the raw fromDate.
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                {
                    db.GetParameter(ERP.DBParameter.Company, company),
                    db.GetParameter(ERP.DBParameter.EmpCode, empCode),
                    db.GetParameter(ERP.DBParameter.Days, days),
                    db.GetParameter(ERP.DBParameter.FromDate, currentDateCompanyFormat)
                };
                // Assignments come from the ERP database for one employee, starting at the given
                // date and covering the given number of days.
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetEmployeeAssignment, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Segment number, priority and both plan times are non-nullable Field
                            // reads, so a DBNull in any of them throws InvalidCastException and
                            // aborts the whole list.
                            assignmentDetails.Add(new EmpAssignmentBase
                            {
                                SONo = dr.Field<string>("ServiceOrderNo"),
                                SOSNo = dr.Field<int>("ServiceSegmentNo"),
                                SDate = dr.Field<DateTime>("PlanStartTime"),
                                EDate = dr.Field<DateTime>("PlanFinishTime"),
                                Priority = dr.Field<int>("ProblemPriority"),
                                SOSStatus = dr.Field<string>("SegmentStatus"),
                                MachineNo = dr.Field<string>("MachineNo"),
                                CustCode = dr.Field<string>("CustCode"),
                                CustName = dr.Field<string>("CustName")
                            });
                        }
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                     LoggingConstants.MSG_METHOD_END, source);
                }
                // ToList returns a new list with the same items.
                return assignmentDetails.ToList();
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, empCode, company, days, fromDate, currentUser);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }

        /// <summary>
        /// Method to Get Technician Details
        /// </summary>
        /// <param name="reqDictionary">Dictionary<string,string></param>
        /// <returns> Technician</returns>
        public Technician GetTechnicianDetails(Dictionary<string, string> reqDictionary)
        {
            // Stays null when the procedure returns no row, so callers must check for null. Both
            // the success path and the ArgumentException path return it.
            Technician technicianModel = null;
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The TechnicianCode key must exist. Its value is sent as the employee code and is
                // also copied onto the model as given.
                string empcode = reqDictionary["TechnicianCode"].ToString();
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                List<System.Data.Common.DbParameter> spParam = new List<System.Data.Common.DbParameter>
                        {
                            db.GetParameter(ERP.DBParameter.Company, reqDictionary["Company"].ToString()),
                            db.GetParameter(ERP.DBParameter.EmpCode, System.Convert.ToString(empcode)),
                        };
                // A single procedure call returns all of the technician's profile fields.
                using (DataSet ds = db.GetDataSet(ERP.DBProperty.GetTechnicianDetails, spParam, CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read. Any further rows are ignored.
                        DataRow dr = ds.Tables[0].Rows[0];
                        technicianModel = new Technician();
                        // The code is taken from the request rather than from the row, so it keeps
                        // whatever spacing or casing the caller used.
                        technicianModel.TechnicianCode = empcode;
                        // Each text column follows one rule: DBNull becomes an empty string, and
                        // any other value is converted to text and trimmed, so " ABC " becomes
                        // "ABC". The lines below apply the same rule to every field except
                        // MaxOverTime and Fax.
                        technicianModel.TechnicianName = dr["EmployeeName1"] != System.DBNull.Value ? dr["EmployeeName1"].ToString().Trim() : string.Empty;
                        technicianModel.EmailAddress = dr["EmailId"] != System.DBNull.Value ? dr["EmailId"].ToString().Trim() : string.Empty;
                        technicianModel.Telephone1 = dr["Telephone1"] != System.DBNull.Value ? dr["Telephone1"].ToString().Trim() : string.Empty;
                        technicianModel.Telephone2 = dr["Telephone2"] != System.DBNull.Value ? dr["Telephone2"].ToString().Trim() : string.Empty;
                        technicianModel.TechnicianLanguage = dr["TechLanguage"] != System.DBNull.Value ? dr["TechLanguage"].ToString().Trim() : string.Empty;
                        technicianModel.ForemanCode = dr["Foreman"] != System.DBNull.Value ? dr["Foreman"].ToString().Trim() : string.Empty;
                        technicianModel.ForemanName = dr["ForemanName"] != System.DBNull.Value ? dr["ForemanName"].ToString().Trim() : string.Empty;
                        technicianModel.DefaultPremiumCode = dr["DefaultPCode"] != System.DBNull.Value ? dr["DefaultPCode"].ToString().Trim() : string.Empty;
                        technicianModel.DefaultPremiumDescription = dr["DefaultPDesc"] != System.DBNull.Value ? dr["DefaultPDesc"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumCode2 = dr["P2Code"] != System.DBNull.Value ? dr["P2Code"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumDescription2 = dr["P2Desc"] != System.DBNull.Value ? dr["P2Desc"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumCode3 = dr["P3Code"] != System.DBNull.Value ? dr["P3Code"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumDescription3 = dr["P3Desc"] != System.DBNull.Value ? dr["P3Desc"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumCode4 = dr["P4Code"] != System.DBNull.Value ? dr["P4Code"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumDescription4 = dr["P4Desc"] != System.DBNull.Value ? dr["P4Desc"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumCode5 = dr["P5Code"] != System.DBNull.Value ? dr["P5Code"].ToString().Trim() : string.Empty;
                        technicianModel.PremiumDescription5 = dr["P5Desc"] != System.DBNull.Value ? dr["P5Desc"].ToString().Trim() : string.Empty;
                        technicianModel.CostingLaborCode = dr["CostingLaborCode"] != System.DBNull.Value ? dr["CostingLaborCode"].ToString().Trim() : string.Empty;
                        technicianModel.CostingLaborDescription = dr["CostingLaborDesc"] != System.DBNull.Value ? dr["CostingLaborDesc"].ToString().Trim() : string.Empty;
                        technicianModel.SellingLaborCode = dr["SellingLaborCode"] != System.DBNull.Value ? dr["SellingLaborCode"].ToString().Trim() : string.Empty;
                        technicianModel.SellingLaborDescription = dr["SellingLaborDesc"] != System.DBNull.Value ? dr["SellingLaborDesc"].ToString().Trim() : string.Empty;
                        technicianModel.Address1 = dr["Address1"] != System.DBNull.Value ? dr["Address1"].ToString().Trim() : string.Empty;
                        technicianModel.Address2 = dr["Address2"] != System.DBNull.Value ? dr["Address2"].ToString().Trim() : string.Empty;
                        technicianModel.ServiceArea = dr["ServiceArea"] != System.DBNull.Value ? dr["ServiceArea"].ToString().Trim() : string.Empty;
                        technicianModel.ServiceCar = dr["ServiceCar"] != System.DBNull.Value ? dr["ServiceCar"].ToString().Trim() : string.Empty;
                        technicianModel.LoginCode = dr["LoginCode"] != System.DBNull.Value ? dr["LoginCode"].ToString().Trim() : string.Empty;
                        technicianModel.ServiceCenterCode = dr["ServiceCenter"] != System.DBNull.Value ? dr["ServiceCenter"].ToString().Trim() : string.Empty;
                        technicianModel.ServiceCenterDescription = dr["ServiceCenterDesc"] != System.DBNull.Value ? dr["ServiceCenterDesc"].ToString().Trim() : string.Empty;
                        // DBNull gives 0. Otherwise Convert.ToInt32 rounds a fractional value to
                        // the nearest even integer, so 7.5 becomes 8 and 6.5 becomes 6.
                        // Non-numeric text throws FormatException, which is handled by the general
                        // catch.
                        technicianModel.MaxOverTime = dr["MaxOverTime"] != System.DBNull.Value ? Convert.ToInt32(dr["MaxOverTime"]) : 0;
                        // Unlike the other text fields, Fax is converted without trimming.
                        technicianModel.FaxNumber = dr["Fax"] != System.DBNull.Value ? System.Convert.ToString(dr["Fax"]) : string.Empty;
                    }
                }
                // Skipped when the ArgumentException handler runs, so that path leaves no end
                // entry.
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                     LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (ArgumentException ex)
            {
                // DataRow's string indexer throws ArgumentException when a column name is missing
                // from the result. Any ArgumentException raised in the try lands here and is
                // neither logged nor rethrown. The caller instead gets a model that carries only
                // the message and the exception.
                technicianModel = new Technician
                {
                    ExceptionMessage = "Some of the parameters of the dataset are not accessed correctly. Please check the underlying Stored Procedure.",
                    ModelException = ex
                };
            }
            catch (System.Exception ex)
            {
                // All other exceptions are optionally logged and then rethrown, so only
                // ArgumentException produces a returned error model.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    var inputData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
            // Returns null, a filled model, or the error model built by the ArgumentException
            // handler.
            return technicianModel;
        }

        #endregion

        #region Storyline

        /// <summary>
        /// Method to get Labor Task Details
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="technicianCode">string</param>
        /// <param name="company">string</param>
        /// <param name="serviceCenter">string</param>
        /// <param name="userTimeZone">string</param>
        /// <param name="enteredDate">string</param>
        /// <param name="currentUser">string</param>
        /// <param name="loggedInEmp">string</param>
        /// <returns>GetLaborTimeRecordsWithStartedTasksResponse/returns>
        public ManageLaborService.GetLaborTimeRecordsWithStartedTasksResponse GetLaborTaskDetails(string tenantCode, string technicianCode, string company, string serviceCenter, string userTimeZone, string enteredDate, string currentUser, string loggedInEmp)
        {
            // This initial instance is always replaced by the service result on success, because
            // any failure is rethrown.
            ManageLaborService.GetLaborTimeRecordsWithStartedTasksResponse lstLaborTask = new ManageLaborService.GetLaborTimeRecordsWithStartedTasksResponse();
            // Both clients are declared before the try so the finally block can close them. Each
            // stays null if a failure happens before it is created.
            ManageLaborService.ServiceOrderClient serviceOrder = null;
            AuthenticationService.AuthenticationClient authentication = null;
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, technicianCode, company, serviceCenter, userTimeZone, enteredDate, currentUser, loggedInEmp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var localDB = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                // The configuration value is the base address of the remote technician service.
                // Both service paths below are appended to it.
                MstApplicationConfiguration endpointMaster = localDB.GetAppConfigDetails("eServiceTechService", tenantCode, currentUser);
                // The entered date is parsed with this tenant format before it is sent to the
                // service.
                MstApplicationConfiguration curDateFormat = localDB.GetAppConfigDetails("ShortDateFormat", tenantCode, currentUser);
                // The client is created with its default binding and then pointed at the tenant's
                // host.
                serviceOrder = new ManageLaborService.ServiceOrderClient();
                // For a configured base <base>, the address becomes
                // <base>/ServiceManager/ServiceOrderService.svc.
                serviceOrder.Endpoint.Address = new EndpointAddress(endpointMaster.Value + "/ServiceManager/ServiceOrderService.svc");

                // Describes the technician to the service, with exactly one company and
                // service-center pair taken from the arguments.
                ManageLaborService.Employee emp = new ManageLaborService.Employee();
                emp.EmployeeNo = technicianCode;
                emp.Company = company;
                emp.ServiceCenter = serviceCenter;
                List<ManageLaborService.CompanyServiceCenterPair> lstCompSC = new List<ManageLaborService.CompanyServiceCenterPair>();
                lstCompSC.Add(new ManageLaborService.CompanyServiceCenterPair() { Company = company, ServiceCenter = serviceCenter });
                emp.MappedCompaniesServiceCenters = lstCompSC.ToArray();

                // The authentication client uses the same configured base with the
                // OrganisationManager path.
                authentication = new AuthenticationService.AuthenticationClient();
                authentication.Endpoint.Address = new EndpointAddress(endpointMaster.Value + "/OrganisationManager/AuthenticationService.svc");

                // A token is requested for the trimmed logged-in employee and company. Task.Run
                // plus Result blocks this thread until the reply arrives, and any fault surfaces
                // as an AggregateException that wraps the service error.
                var task = Task.Run(async () => await authentication.GenerateAccessTokenAsync(loggedInEmp.Trim(), company).ConfigureAwait(false));
                // The token text is passed to the labor-record call below as its first argument.
                string tokenfinal = task.Result.ToString();

                // The first date is today at local midnight. The second is the entered date,
                // parsed with the tenant's ShortDateFormat. ParseExact throws FormatException when
                // the text does not match that format, and the catch below logs and rethrows it.
                lstLaborTask = Task.Run(async () => await serviceOrder.GetLaborTimeRecordsWithStartedTasksAsync(tokenfinal, emp, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), DateTime.ParseExact(enteredDate, curDateFormat.Value, null), company, serviceCenter, loggedInEmp.Trim(), eService.Common.AppEnums.ApplicationName).ConfigureAwait(false)).Result;

                // Written only after both remote calls have returned.
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (System.Exception ex)
            {
                // Remote faults, format errors and AggregateException wrappers from the blocking
                // waits are all handled here.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, technicianCode, company, serviceCenter, userTimeZone, enteredDate, currentUser, loggedInEmp);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
            finally
            {
                // Runs on success and on failure alike. The service order client is closed first,
                // then the authentication client, and CloseClient skips either one if it is still
                // null.
                CloseClient(serviceOrder);
                CloseClient(authentication);
            }
            // Returns the service's response to the caller as received.
            return lstLaborTask;
        }

        /// <summary>
        /// Shuts down a WCF client without throwing. A null client is ignored, a faulted one is
        /// aborted, and any other client is closed gracefully, falling back to Abort if Close
        /// fails. Because it never throws, it cannot replace an exception already propagating from
        /// the caller's try block.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            // Null means the caller failed before creating this client.
            if (client == null)
            {
                return;
            }
            try
            {
                // Close throws on a faulted channel, so Abort is the only way to release it.
                if (client.State == CommunicationState.Faulted)
                {
                    client.Abort();
                }
                else
                {
                    // Close waits for the channel to shut down and can throw
                    // CommunicationException or TimeoutException.
                    client.Close();
                }
            }
            catch
            {
                // Any failure during Close is absorbed, and the channel is aborted so its
                // resources are still released.
                client.Abort();
            }
        }

        /// <summary>
        /// Method to Get Acutal Execution From ServiceTech
        /// </summary>
        /// <param name="req">TechRequest</param>
        /// <param name="tenantData">TenantData</param>
        /// <returns>List<ActualExecution>/returns>
        public List<ActualExecution> GetAcutalExecutionFromServiceTech(TechRequest req, TenantData tenantData)
        {
            // Failures are logged below and then swallowed, so this method reports errors by
            // returning null instead of throwing.
            try
            {
                // Only a start entry is written. This method has no end entry.
                if (NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR))
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // A caller may pass tenant data it already holds. When it passes null, the data is
                // loaded from the tenant code. If both are missing, DBHelper receives null.
                if (tenantData == null && !string.IsNullOrEmpty(req.TenantCode))
                {
                    tenantData = new TenantHelper().GetTenantData(req.TenantCode);
                }
                List<ActualExecution> lstactualExecution = new List<ActualExecution>();
                // This query runs against the technician-service database, not the ERP database.
                DBHelper db = new DBHelper(tenantData, DBHelper.DatabaseType.eservicetech);
                // Parameter names are literals here. The service center list is passed through
                // without added quotes, and CallFrom is fixed to "timeline".
                var parameters = new List<System.Data.Common.DbParameter>
                {
                            db.GetParameter("@CompanyName", req.Company),
                            db.GetParameter("@FromDate", req.FromDate),
                            db.GetParameter("@ServCntrlist", req.ServCntrlist),
                            db.GetParameter("@Technician", req.Technician),
                            db.GetParameter("@Days", req.Days),
                            db.GetParameter("@CallFrom", "timeline")
                };
                // The reader is disposed by the using block after all rows have been read.
                using (System.Data.Common.DbDataReader reader = db.GetDataReader(ERP.DBProperty.GetServiceActualExecution, parameters, CommandType.StoredProcedure))
                {
                    // No reader, or a reader without rows, yields an empty list.
                    if (reader != null && reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            ActualExecution actualExecution = new ActualExecution();
                            // ToString on a DBNull column gives an empty string, so the text
                            // fields never end up null.
                            actualExecution.ServiceOrder = reader["ServiceOrder"].ToString();
                            actualExecution.SOSegment = reader["SOSegment"].ToString();
                            // Convert.ToDateTime parses text using the current culture and throws
                            // InvalidCastException on DBNull. Either failure sends the call to the
                            // catch, which returns null.
                            actualExecution.TaskDate = Convert.ToDateTime(reader["TaskDate"]);
                            actualExecution.Technician = reader["Technician"].ToString();
                            actualExecution.TaskStartTime = Convert.ToDateTime(reader["TaskStartTime"]);
                            actualExecution.TaskEndTime = Convert.ToDateTime(reader["TaskEndTime"]);
                            actualExecution.TaskEstimatedStartTime = Convert.ToDateTime(reader["TaskEstimatedStartTime"]);
                            actualExecution.TaskEstimatedEndTime = Convert.ToDateTime(reader["TaskEstimatedEndTime"]);
                            actualExecution.TaskStatus = reader["TaskStatus"].ToString();
                            actualExecution.TaskCode = reader["Task"].ToString();
                            lstactualExecution.Add(actualExecution);
                        }
                    }
                }

                // Returns an empty list when there were no rows.
                return lstactualExecution;
            }
            catch (System.Exception ex)
            {
                // The exception is logged when enabled and is not rethrown.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    var inputData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
            }
            // Reached only after a failure. Callers must distinguish this null from an empty list,
            // which means no rows.
            return null;
        }

        /// <summary>
        /// Method to Get Technician Work Details
        /// </summary>
        /// <param name="tenantCode">string</param>
        /// <param name="technicianCode">string</param>
        /// <param name="company">string</param>
        /// <param name="serviceCenter">string</param>
        /// <param name="userTimeZone">string</param>
        /// <param name="enteredDate">string</param>
        /// <param name="currentUser">string</param>
        /// <param name="loggedInEmp">string</param>
        /// <returns>
        /// TechnicianStoryline</returns>
        public TechnicianStoryline GetTechnicianWorkDetails(string tenantCode, string technicianCode, string company, string serviceCenter, string userTimeZone, string enteredDate, string currentUser, string loggedInEmp)
        {
            // Returned as an empty storyline only if the labor data deserializes to a non-null
            // object that has no records.
            TechnicianStoryline technicianStoryline = new TechnicianStoryline();
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, technicianCode, company, serviceCenter, userTimeZone, enteredDate, currentUser, loggedInEmp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Fetches the labor records from the remote service and serializes them to JSON. A
                // failure inside GetLaborTaskDetails is logged there and then, when enabled,
                // logged a second time by this method's catch.
                var serializedData = JsonConvert.SerializeObject(GetLaborTaskDetails(tenantCode, technicianCode, company, serviceCenter, userTimeZone, enteredDate, currentUser, loggedInEmp)); //fetch data from eservice tech

                var localDB = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                MstApplicationConfiguration curDateFormat = localDB.GetAppConfigDetails("ShortDateFormat", tenantCode, currentUser);
                // The JSON round trip maps the service response onto TechnicianStoryline by
                // matching property names. Members that have no counterpart are dropped.
                if (serializedData != null)
                {
                    // Replaces the empty default with the mapped data.
                    technicianStoryline = JsonConvert.DeserializeObject<TechnicianStoryline>(serializedData);
                    if (technicianStoryline.GetLaborTimeRecordsWithStartedTasksResult != null)
                    {
                            // Records are put in time order by parsing startTime with
                            // Convert.ToDateTime, so 08:30 comes before 09:15. An unparsable value
                            // throws FormatException, which is rethrown.
                            technicianStoryline.GetLaborTimeRecordsWithStartedTasksResult = technicianStoryline.GetLaborTimeRecordsWithStartedTasksResult.OrderBy(a => Convert.ToDateTime(a.startTime)).ToList();
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                   LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (System.Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, technicianCode, company, serviceCenter, userTimeZone, enteredDate, currentUser, loggedInEmp);
                    }
                    var inputData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
            // Returns the records in ascending start time.
            return technicianStoryline;
        }

        /// <summary>
        /// Method to Get Technician Timesheet
        /// </summary>
        /// <param name="req">TechRequest</param>
        /// <param name="tenantData">TenantData</param>
        /// <returns>List<TechnicianTimesheet></returns>
        public List<TechnicianTimesheet> GetTechnicianTimesheet(TechRequest req, TenantData tenantData)
        {
            // Failures are logged and swallowed, so the caller gets null instead of an exception.
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, tenantData);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Tenant data is loaded only when the caller did not supply it, following the same
                // rule as GetAcutalExecutionFromServiceTech.
                if (tenantData == null && !string.IsNullOrEmpty(req.TenantCode))
                {
                    tenantData = new TenantHelper().GetTenantData(req.TenantCode);
                }
                List<TechnicianTimesheet> lstTechnician = new List<TechnicianTimesheet>();
                // The timesheet rows come from the technician-service database. Names are looked
                // up in ERP, one row at a time.
                DBHelper db = new DBHelper(tenantData, DBHelper.DatabaseType.eservicetech);
                // Unlike GetAcutalExecutionFromServiceTech, this method wraps the service center
                // list in single quotes, so "SC1,SC2" becomes "'SC1,SC2'".
                var parameters = new List<System.Data.Common.DbParameter>
                {
                            db.GetParameter("@CompanyName", req.Company),
                            db.GetParameter("@ServCntrlist", "'" + req.ServCntrlist + "'" ),
                            db.GetParameter("@Technician", req.Technician),
                            db.GetParameter("@FromDate", req.FromDate),
                            db.GetParameter("@Days", req.Days)
                };
                using (System.Data.Common.DbDataReader reader = db.GetDataReader(ERP.DBProperty.GetTechnicianTimesheet, parameters, CommandType.StoredProcedure))
                {
                    if (reader != null && reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // StartDate text must match MM/dd/yyyy exactly, or FormatException
                            // makes the method return null. Each row also triggers one
                            // GetEmployeeDetails call to fetch the name, and that call can
                            // overwrite methodInput while tracing is on.
                            var timesheet = new TechnicianTimesheet
                            {
                                Technician = reader["Technician"].ToString(),
                                Shift = reader["Shift"].ToString(),
                                Task = reader["Task"].ToString(),
                                StartDate =DateTime.ParseExact(reader["StartDate"].ToString(), "MM/dd/yyyy", null),
                                Days = Convert.ToInt32(reader["Days"].ToString()),
                                Hours = Convert.ToInt32(reader["Hours"].ToString()),
                                Minutes = Convert.ToInt32(reader["Minutes"].ToString()),
                                TechnicianName = GetEmployeeDetails(req.TenantCode, reader["Technician"].ToString(), req.Company, req.CurrentUser).Select(a => a.EmployeeName).FirstOrDefault(),
                            };
                            // A technician can appear in several rows, one for each shift or task
                            // the procedure returns.
                            lstTechnician.Add(timesheet);
                        }
                    }
                }
                // adding technicians if not moved
                foreach (string tech in req.Technician.Replace("'", "").Split(",").ToList())
                {
                    // The technician list is taken apart by removing quotes and then splitting on
                    // commas, so "'T1','T2'" yields T1 and T2. Entries are not trimmed, so a space
                    // after a comma stays part of the code being compared. A null list throws and
                    // makes the method return null.
                    var Records = lstTechnician.Where(a => a.Technician == tech).ToList();
                    // A technician with no rows gets one placeholder row, so every requested
                    // technician appears in the result.
                    if (Records == null || Records.Count() <= 0)
                    {
                        // The placeholder uses shift "1", an empty task and zero days, hours and
                        // minutes, and its name comes from the same ERP lookup.
                        var timesheet = new TechnicianTimesheet
                        {
                            Technician = tech.ToString(),
                            Shift = "1",
                            Task = string.Empty,
                            Days = 0,
                            Hours = 0,
                            Minutes = 0,
                            TechnicianName = GetEmployeeDetails(req.TenantCode, tech, req.Company, req.CurrentUser).Select(a => a.EmployeeName).FirstOrDefault(),
                        };
                        // Placeholders are appended after the real rows and are reordered by the
                        // sort below.
                        lstTechnician.Add(timesheet);
                    }
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }

                // Sorts by technician name with the default string comparer, which puts rows with
                // a null name first.
                return lstTechnician.OrderBy(a => a.TechnicianName).ToList();
            }
            catch (System.Exception ex)
            {
                // Failures are logged when enabled and are not rethrown.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, tenantData);
                    }
                    var inputData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
            }
            // Reached only after a failure, so null means the timesheet could not be built.
            return null;
        }

        /// <summary>
        /// Method to Get Work Summary
        /// </summary>
        /// <param name="req">TechRequest</param>
        /// <param name="tenantData">TenantData</param>
        /// <param name="loggedInEmp">string</param>
        /// <returns>List<WorkSummary></returns>
        public List<WorkSummary> GetWorkSummary(TechRequest req, TenantData tenantData, string loggedInEmp)
        {
            // Declared before the try so that it is returned with one entry per technician
            // processed.
            List<WorkSummary> lstWorkSummary = new List<WorkSummary>();
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, tenantData, loggedInEmp);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Tenant data is loaded when missing. It must end up non-null, because
                // tenantData.TenantCode is read a few lines below.
                if (tenantData == null && !string.IsNullOrEmpty(req.TenantCode))
                {
                    tenantData = new TenantHelper().GetTenantData(req.TenantCode);
                }
                var techListString = new List<string>();
                // A null or empty technician string leaves this list empty, so the method returns
                // an empty list.
                if (!string.IsNullOrEmpty(req.Technician))
                {
                    // Quotes are removed and the text is split on commas. Entries are not trimmed
                    // here; each one is trimmed when it is passed to GetLaborTaskDetails.
                    techListString = req.Technician.Replace("'", "").Split(",").ToList();
                }
                // The local repository is opened with the tenant code from tenantData, not the one
                // from the request.
                var localDB = new LocalRepository(new ConnectionSetting().SetContext(tenantData.TenantCode));
                MstApplicationConfiguration curDateFormat = localDB.GetAppConfigDetails("ShortDateFormat", tenantData.TenantCode, req.CurrentUser);
                // Builds one WorkSummary for each listed technician, in the order the technicians
                // were given.
                foreach (var tech in techListString)
                {
                    WorkSummary _summary = new WorkSummary();
                    double WorkHours = 0;
                    double Travel = 0;
                    // Makes one remote pass per day, starting at FromDate. With 3 technicians and
                    // 7 days that is 21 calls to GetLaborTaskDetails, each with its own token
                    // request. A Days value of 0 gives zero totals.
                    for (int i = 0; i < req.Days; i++)
                    {
                        // Day offsets run from 0 to Days minus 1, so a FromDate of the 5th with
                        // Days 3 covers the 5th, 6th and 7th.
                        DateTime _date = req.FromDate.AddDays(i);
                        // The date is formatted with the tenant format so that GetLaborTaskDetails
                        // can parse it back with the same format. The whole service center list is
                        // passed as the service center.
                        var labourDetails = GetLaborTaskDetails(tenantData.TenantCode, tech.Trim(), req.Company, req.ServCntrlist, req.UserTimezone, _date.ToString(curDateFormat.Value), req.CurrentUser, loggedInEmp);
                        if (labourDetails != null)
                        {
                            // Uses the same JSON round trip as GetTechnicianWorkDetails to read
                            // the response as a TechnicianStoryline.
                            var serializedData = JsonConvert.SerializeObject(labourDetails);
                            var laborData = new TechnicianStoryline();
                            laborData = JsonConvert.DeserializeObject<TechnicianStoryline>(serializedData);

                            if (laborData.GetLaborTimeRecordsWithStartedTasksResult != null && laborData.GetLaborTimeRecordsWithStartedTasksResult.Count() > 0)
                            {
                                foreach (var labor in laborData.GetLaborTimeRecordsWithStartedTasksResult)
                                {
                                    // Each record's duration is its end time minus its start time.
                                    // Both times are parsed with the current culture, and the
                                    // difference is negative if the end comes before the start.
                                    var minutes = Convert.ToDateTime(labor.endTime).Subtract(Convert.ToDateTime(labor.startTime));
                                    // The categories are checked independently and are not
                                    // exclusive. A record with task "idle" and segment type
                                    // "work", for example, adds to both IdleHours and WorkHours.
                                    // Comparisons ignore case, and a null taskCode or segmentType
                                    // throws.
                                    if (labor.taskCode.ToLower() == "idle")
                                    {
                                        _summary.IdleHours = (TimeSpan.FromHours(_summary.IdleHours).Add(minutes)).TotalHours;
                                    }
                                    if (labor.taskCode.ToLower() == "break")
                                    {
                                        _summary.BreakHours = (TimeSpan.FromHours(_summary.BreakHours).Add(minutes)).TotalHours;
                                    }
                                    // Counts as a paid break when the segment type mentions break
                                    // but the task is not the plain break task.
                                    if (labor.taskCode.ToLower() != "break" && labor.segmentType.ToLower().Contains("break"))
                                    {
                                        _summary.PaidBreakHours = (TimeSpan.FromHours(_summary.PaidBreakHours).Add(minutes)).TotalHours;
                                    }

                                    // A segment type that contains "work" counts as work. A "wip"
                                    // segment counts as work only when its task is "work".
                                    if (labor.segmentType.ToLower().Contains("work") || (labor.segmentType.ToLower() == "wip" && labor.taskCode.ToLower() == "work"))
                                    {
                                        WorkHours = (TimeSpan.FromHours(WorkHours).Add(minutes)).TotalHours;
                                    }
                                    // Travel accumulates in a local, like WorkHours, and reaches
                                    // the summary only through TotalHours.
                                    if (labor.taskCode.ToLower() == "tl")
                                    {
                                        Travel = (TimeSpan.FromHours(Travel).Add(minutes)).TotalHours;
                                    }
                                }
                            }
                        }
                    }
                    // The total is the sum of the five accumulators. For example, 0.5 idle, 0.25
                    // break, 0 paid break, 6 work and 1 travel give 7.75 hours. A record counted
                    // in two categories adds to the total twice.
                    _summary.TotalHours = TimeSpan.FromHours(_summary.IdleHours).Add(TimeSpan.FromHours(_summary.BreakHours)).Add(TimeSpan.FromHours(_summary.PaidBreakHours)).Add(TimeSpan.FromHours(WorkHours)).Add(TimeSpan.FromHours(Travel)).TotalHours;
                    // The technician code is stored untrimmed, exactly as it was split from the
                    // request.
                    _summary.Technician = tech;
                    lstWorkSummary.Add(_summary);
                }

                // The end entry is written after all technicians and days have been processed.
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including one from a single remote call, aborts the whole summary.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req, tenantData, loggedInEmp);
                    }
                    var inputData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                // Rethrows the failure, so partial summaries are never returned.
                throw;
            }

            // Returns one summary per technician in the requested order.
            return lstWorkSummary;
        }

        #endregion Storyline

        /// <summary>
        /// Method to Get Service Center Shift Timings based on Company,ServcieCenter.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns>List<Shifts> listShifts</returns>
        public List<Shifts> GetServiceCenterShiftTimings(Dictionary<string, string> reqDictionary)
        {
            // Starts as an empty list, which is what is returned when the procedure returns no
            // rows.
            List<Shifts> listShifts = new List<Shifts>();
            try
            {
                // Traces under the BOTH call-from value.
                bool isLogEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The shift times come from the tenant's ERP database.
                var db = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                // Needs the keys Company and SCList. The SCList value is sent as the ServCntr
                // parameter exactly as given.
                var sp_param = new List<System.Data.Common.DbParameter>
                        {
                             db.GetParameter(ERP.DBParameter.Company, reqDictionary["Company"].ToString()),
                             db.GetParameter(ERP.DBParameter.ServCntr, reqDictionary["SCList"].ToString()),
                        };
                using (var ds = db.GetDataSet(ERP.DBProperty.GetServiceCenterShiftTimings, sp_param, System.Data.CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // ShiftID is read from the ShiftName column as an int, so that column
                            // must hold integers, and a DBNull there throws. The start and end
                            // times are read as strings.
                            listShifts = ds.Tables[0].AsEnumerable().Select(dataRow => new Shifts
                            {
                                ShiftID = dataRow.Field<int>("ShiftName"),
                                ShiftStart = dataRow.Field<string>("ShiftStart"),
                                ShiftEnd = dataRow.Field<string>("ShiftEnd"),
                                ServCntrCode = dataRow.Field<string>("ServCntrCode"),
                                ServiceCenter = dataRow.Field<string>("ServiceCenter"),
                            }).ToList();
                        }
                    }
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source);
                }
                // Returns one Shifts item for each row the procedure returns.
                return listShifts;
            }
            catch (System.Exception ex)
            {
                // The failure is logged when enabled, then rethrown.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    var inputData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputData);
                }
                throw;
            }
        }
    }
}
