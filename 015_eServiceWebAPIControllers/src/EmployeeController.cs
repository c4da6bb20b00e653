/*
 * Exposes employee, technician, skill, shift and timesheet lookups as POST endpoints under
 * api/Employee. Each one is a thin wrapper that hands request values to the injected
 * EmployeeManager and returns its result as JSON. Most actions read named keys from a string
 * dictionary in the body; GetTechTimesheets binds a TechRequest directly, and
 * GetTechnicianWorkSummary deserializes one from a JSON string held in the dictionary. Every
 * action runs the same sequence: decide whether tracing is on, log a start entry, call the
 * manager, log an end entry, and on an exception log details if enabled before rethrowing. The
 * field methodInput carries formatted parameters from the start-trace step to the exception step.
 */
using eService.Core;
using eService.Logging;
using eService.Model;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
using eService.Model.Response;
using eService.Model.Transaction;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// The class-level Authorize applies to every action below, so each endpoint needs an
    /// authenticated caller. The route prefix combines with each action's own Route; for example,
    /// api/Employee plus GetShifts gives POST api/Employee/GetShifts.
    /// </summary>
    [Authorize]
    [Produces("application/json")]
    [Route("api/Employee")]
    public class EmployeeController : Controller
    {
        /// <summary>
        /// Injected manager that does the data work for every action; the controller only unpacks
        /// request values and forwards them.
        /// </summary>
        EmployeeManager _employeeManager;
        /// <summary>
        /// Distributed cache supplied by dependency injection and passed to the NLogger
        /// constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the text that NLogger.GetMethodParameters produced for the current action. It is
        /// filled when a start trace is written, and the catch blocks build it only while it is
        /// still empty, so parameters are formatted once when both tracing and exception logging
        /// run. As an instance field, it keeps its value across actions called on the same
        /// controller instance.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every AddLogDetails call, so entries from these
        /// endpoints carry the value API.
        /// </summary>
        string source = "API";

        /// <summary>
        /// Both dependencies come from the ASP.NET Core service container when a request is routed
        /// to this controller.
        /// </summary>
        public EmployeeController(EmployeeManager employeeManager, IDistributedCache distributedCache)
        {
            _employeeManager = employeeManager;
            _distributedCache = distributedCache;
            NLogger logger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Returns one page of employees. The required keys are TenantCode, CurrentUser,
        /// PageNumber, PageSize, Filter, Sorting, Company and ServiceCenterList; if any key is
        /// missing, the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        [HttpPost]
        [Route("GetAllEmployees")]
        public List<EmployeeMain> GetAllEmployees([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Assigned only inside the try. If the manager throws, the catch rethrows, so the
            // unassigned variable is never returned.
            List<EmployeeMain> employeeList;

            try
            {
                // Tracing needs both the tenant switch checked with the "api" argument and the
                // per-user trace check. Because && short-circuits, CheckUserTraceNLog is not
                // called when the tenant switch is off. The third argument (here CALL_FROM_ESCHTR)
                // differs between actions and is passed through unchanged.
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    // Formats the incoming parameters once and keeps them in methodInput, so the
                    // start entry can record them and the catch block can reuse them.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged method name is built by reflection from the declaring type and
                    // the C# method, giving EmployeeController.GetAllEmployees here. It follows
                    // the method name, not the route.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // PageNumber and PageSize go through Convert.ToInt32: "3" and "20" become 3 and
                // 20, a null value becomes 0, and non-numeric text throws FormatException, which
                // reaches the catch below. The string keys pass through Convert.ToString
                // unchanged, and the last argument is always an empty string.
                employeeList = _employeeManager.GetAllEmployees(
                                    Convert.ToString(reqDictionary["TenantCode"]),
                                    Convert.ToInt32(reqDictionary["PageNumber"]),
                                    Convert.ToInt32(reqDictionary["PageSize"]),
                                    Convert.ToString(reqDictionary["Filter"]),
                                    Convert.ToString(reqDictionary["Sorting"]),
                                    Convert.ToString(reqDictionary["Company"]),
                                    Convert.ToString(reqDictionary["ServiceCenterList"]),
                                    reqDictionary["CurrentUser"],
                                    string.Empty);

                // The end entry is written only on success and only when the start entry was,
                // reusing traceEnabled rather than checking the switches again, so start and end
                // entries stay paired.
                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of tracing, so failures
                // can be recorded even when no start entry was written.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Empty means the start trace did not run, so the parameters are formatted
                    // here; otherwise the text built before the manager call is reused.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // Serializes the exception together with the current user. The result becomes
                    // the last argument of the exception entry, alongside the message and stack
                    // trace.
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still sees the failure after it is logged.
                throw;
            }

            // Reached only when the manager call succeeded; the list is passed back as the manager
            // returned it.
            return employeeList;
        }

        /// <summary>
        /// Passes the whole request dictionary to the manager, so EmployeeManager.GetEmpCode
        /// decides which keys beyond TenantCode and CurrentUser are needed.
        /// </summary>
        [HttpPost]
        [Route("GetEmpCode")]
        public List<EmployeeDetails> GetEmpCode([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Starts as null, unlike the result variables in the other actions. Either way, the
            // value returned is whatever the manager produced on success.
            List<EmployeeDetails> employee = null;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Same trace-and-forward pattern as GetAllEmployees; log entries here carry the
                // name EmployeeController.GetEmpCode.
                employee = _employeeManager.GetEmpCode(reqDictionary);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return employee;
        }

        /// <summary>
        /// Looks up employee details from TenantCode, EmployeeCode, CompName and CurrentUser. All
        /// four keys must be present, or the indexer throws.
        /// </summary>
        [HttpPost]
        [Route("GetEmployeeDetails")]
        public List<EmployeeDetails> GetEmployeeDetails([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<EmployeeDetails> employee;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // This action reads the company from the key CompName rather than Company, which
                // the other actions use, so callers must send that key name here.
                employee = _employeeManager.GetEmployeeDetails(Convert.ToString(reqDictionary["TenantCode"]), Convert.ToString(reqDictionary["EmployeeCode"]), Convert.ToString(reqDictionary["CompName"]), reqDictionary["CurrentUser"]);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return employee;
        }

        /// <summary>
        /// Forwards the whole dictionary to EmployeeManager.GetShifts and logs under
        /// EmployeeController.GetShifts.
        /// </summary>
        [HttpPost]
        [Route("GetShifts")]
        public List<Shifts> GetShifts([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<Shifts> shifts;

            try
            {
                // The user trace check here passes CALL_FROM_COMMON instead of CALL_FROM_ESCHTR,
                // so for the same user, whether this action is traced can differ from the employee
                // lookups.
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The manager receives the full dictionary, including TenantCode and CurrentUser;
                // the controller does not pick out shift-specific keys.
                shifts = _employeeManager.GetShifts(reqDictionary);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return shifts;
        }

        /// <summary>
        /// Served at the route GetEmployeeSkills but logged as EmployeeController.GetSkills,
        /// because the log name comes from the C# method. It needs TenantCode, TechnicianCode,
        /// Company and CurrentUser.
        /// </summary>
        [HttpPost]
        [Route("GetEmployeeSkills")]
        public List<EmployeeSkills> GetSkills([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<EmployeeSkills> skills;

            try
            {
                // Uses CALL_FROM_BOTH in the user trace check, as GetAllSkills and
                // GetServiceCenterShiftTimings also do.
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Dictionary values are passed as strings without conversion; any parsing is left
                // to the manager.
                skills = _employeeManager.GetSkills(reqDictionary["TenantCode"], reqDictionary["TechnicianCode"], reqDictionary["Company"], reqDictionary["CurrentUser"]);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return skills;
        }

        /// <summary>
        /// Served at GetEmployeeAllSkills. It reads the same keys as GetSkills except
        /// TechnicianCode, so the manager receives only TenantCode, Company and CurrentUser.
        /// </summary>
        [HttpPost]
        [Route("GetEmployeeAllSkills")]
        public List<EmployeeSkills> GetAllSkills([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<EmployeeSkills> skills;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Three values are forwarded, in the order TenantCode, Company, CurrentUser.
                skills = _employeeManager.GetAllSkills(reqDictionary["TenantCode"], reqDictionary["Company"], reqDictionary["CurrentUser"]);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return skills;
        }

        /// <summary>
        /// Routed as GetEmployeeAssignments; log entries carry the method name
        /// EmployeeController.GetServicceAssignments as spelled.
        /// </summary>
        [HttpPost]
        [Route("GetEmployeeAssignments")]
        public List<EmpAssignmentBase> GetServicceAssignments([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<EmpAssignmentBase> appointments;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Days and FromDate are forwarded as raw strings, leaving their format and any
                // range checks to EmployeeManager.GetAssignments. Missing keys throw
                // KeyNotFoundException inside the try.
                appointments = _employeeManager.GetAssignments(reqDictionary["TenantCode"], reqDictionary["TechnicianCode"], reqDictionary["Company"], reqDictionary["Days"], reqDictionary["FromDate"], reqDictionary["CurrentUser"]);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return appointments;
        }

        /// <summary>
        /// This method-level Authorize repeats the requirement already set on the class, so the
        /// access rule for this action matches the others.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetTechnicianDetails")]
        public Technician GetTechnicianDetails([FromBody] Dictionary<string, string> reqDictionary)
        {
            Technician technician;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The manager reads what it needs from the dictionary; the controller itself reads
                // only TenantCode and CurrentUser here, for logging.
                technician = _employeeManager.GetTechnicianDetails(reqDictionary);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return technician;
        }

        /// <summary>
        /// Returns a single TechnicianStoryline rather than a list. It reads eight keys:
        /// TenantCode, TechnicianCode, Company, ServiceCenter, UserTimeZone, FromDate, CurrentUser
        /// and LoggedInEmp. Here the logged-in employee comes from the body, unlike
        /// GetTechnicianWorkSummary.
        /// </summary>
        [HttpPost]
        [Route("GetTechLaborTaskDetails")]
        public TechnicianStoryline GetTechLaborTaskDetails([FromBody] Dictionary<string, string> reqDictionary)
        {
            TechnicianStoryline result;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // UserTimeZone and FromDate are passed as strings, so
                // EmployeeManager.GetTechnicianWorkDetails handles any date or time zone
                // interpretation.
                result = _employeeManager.GetTechnicianWorkDetails(reqDictionary["TenantCode"], reqDictionary["TechnicianCode"], reqDictionary["Company"], reqDictionary["ServiceCenter"], reqDictionary["UserTimeZone"], reqDictionary["FromDate"], reqDictionary["CurrentUser"], reqDictionary["LoggedInEmp"]);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// Binds the body straight to a TechRequest instead of a dictionary. Tenant and user come
        /// from its TenantCode and CurrentUser properties, and a field absent from the JSON arrives
        /// as its default value rather than causing KeyNotFoundException.
        /// </summary>
        [HttpPost]
        [Route("GetTechnicianTimeSheet")]
        public List<TechnicianTimesheet> GetTechTimesheets([FromBody] TechRequest request)
        {
            List<TechnicianTimesheet> result;

            try
            {
                // Tracing is decided the same way as in the dictionary actions, using the request
                // object's properties.
                bool traceEnabled = NLogger.CheckEnableNLog(request.TenantCode, "api") && (NLogger.CheckUserTraceNLog(request.TenantCode, request.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    // GetMethodParameters here receives the TechRequest object rather than a
                    // dictionary.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The TenantData argument is passed as null; the cast gives the null literal the
                // static type TenantData for the manager call.
                result = _employeeManager.GetTechnicianTimesheet(request, (TenantData)null);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(request.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    // Exception serialization uses request.CurrentUser, the same user value used
                    // for tracing.
                    var output = NLogger.GetSerializedData(ex, request.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// Expects the body dictionary to hold a TechRequest serialized as a JSON string under the
        /// key TechRequest. loggedInEmp is not marked FromBody, so MVC binds it from other request
        /// values such as the query string.
        /// </summary>
        [HttpPost]
        [Route("GetTechnicianWorkSummary")]
        public List<WorkSummary> GetTechnicianWorkSummary([FromBody] Dictionary<string, string> reqDictionary, string loggedInEmp)
        {
            // Deserialization runs before the try, so a missing TechRequest key or malformed JSON
            // throws here without an exception log entry. The tenant and user needed for logging
            // are known only after this step.
            TechRequest request = JsonConvert.DeserializeObject<TechRequest>(reqDictionary["TechRequest"].ToString());
            List<WorkSummary> result;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(request.TenantCode, "api") && (NLogger.CheckUserTraceNLog(request.TenantCode, request.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // loggedInEmp is forwarded unchanged, and TenantData is passed as null, as in
                // GetTechTimesheets.
                result = _employeeManager.GetWorkSummary(request, (TenantData)null, loggedInEmp);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(request.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    var output = NLogger.GetSerializedData(ex, request.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// Forwards the whole dictionary to EmployeeManager.GetServiceCenterShiftTimings and
        /// returns shifts like GetShifts. Unlike GetShifts, which uses CALL_FROM_COMMON, it uses
        /// CALL_FROM_BOTH for the user trace check.
        /// </summary>
        [HttpPost]
        [Route("GetServiceCenterShiftTimings")]
        public List<Shifts> GetServiceCenterShiftTimings([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<Shifts> result;

            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && (NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH));
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                result = _employeeManager.GetServiceCenterShiftTimings(reqDictionary);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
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
                    var output = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), output);
                }
                // Rethrown after the optional exception entry, as in every action, so the caller
                // gets the exception instead of a result.
                throw;
            }

            return result;
        }
    }
}
