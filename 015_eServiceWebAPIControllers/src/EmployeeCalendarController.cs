/*
 * Exposes authorized POST endpoints for listing, saving, updating, editing, deleting and
 * duplicate-checking employee leave entries, and for listing leave types. Each endpoint delegates
 * to EmployeeCalendarManager and returns its result as JSON. Update deserializes an
 * EmployeeCalendarSetup from one dictionary entry and passes that object on; every other action
 * passes the body dictionary straight through. Every action wraps its call in the same NLogger
 * pattern: start and end entries when the tenant and user are traced, a failure entry when the
 * tenant logs exceptions, then a rethrow. The methodInput field lets the failure entry reuse
 * parameters already serialized for the start entry.
 */
using System;
using System.Collections.Generic;
using eService.Data.Common;
using eService.Model.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Logging;
using System.Reflection;
using Microsoft.AspNetCore.Authorization;
using eService.Master;
using eService.Model.Master;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Routes combine class and action parts, e.g. api/EmployeeCalendar/GetEmployeeLeaveList.
    /// </summary>
    [Produces("application/json")]
    [Route("api/EmployeeCalendar")]
    public class EmployeeCalendarController : Controller
    {
        private EmployeeCalendarManager _employeeCalendarManager;
        private readonly IDistributedCache _distributedCache;

        ////****Logger implementation******//
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source of each log entry these actions write.
        /// </summary>
        private string source = "API";

        public EmployeeCalendarController(Microsoft.Extensions.Options.IOptions<eService.Model.Common.DefaultSetting> defaultSetting, EmployeeCalendarManager employeeCalendarManager, IDistributedCache distributedCache)
        {
            DefaultConfig config = new DefaultConfig(defaultSetting);
            _employeeCalendarManager = employeeCalendarManager;
            _distributedCache = distributedCache;

            //Added for logger
            NLogger eventcache = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Requires TenantCode and CurrentUser in the body for logging. Any other keys are left for
        /// the manager to read.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetEmployeeLeaveList")]
        public ListEmployeeCalendar GetEmployeeLeaveList([FromBody] Dictionary<string, string> reqDictionary)
        {
            ListEmployeeCalendar EmployeeCalendarSetupList;
            try
            {
                // Start and end entries need API logging on for the tenant and tracing on for
                // CurrentUser under CALL_FROM_COMMON. The && skips the user lookup when the tenant
                // check fails. A missing TenantCode or CurrentUser key throws KeyNotFoundException
                // from the indexer.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                   LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    // The parameters are serialized once here and kept in methodInput, so the
                    // catch block need not serialize them again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name comes from reflection, e.g.
                    // EmployeeCalendarController.GetEmployeeLeaveList.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The whole dictionary is forwarded, and the manager decides which keys select the
                // leave entries.
                EmployeeCalendarSetupList = _employeeCalendarManager.getAllEmployeeLeaves(reqDictionary);
                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                // Exception logging depends only on the tenant switch, so failures are logged even
                // for users who are not traced. When the try failed before methodInput was set,
                // the inner check serializes the parameters now.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                // A bare throw keeps the original stack trace. Because the catch always rethrows,
                // EmployeeCalendarSetupList is read only after a successful manager call, which
                // satisfies definite assignment without an initial value.
                throw;
            }
            return EmployeeCalendarSetupList;
        }

        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public bool Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The false start value never reaches the client on its own: either the manager's
            // result replaces it or the exception propagates.
            bool result = false;

            try
            {
                // Unlike the other actions, Delete identifies the user by the ModifiedBy key. A
                // Delete request therefore needs TenantCode and ModifiedBy rather than
                // CurrentUser, or the lookup throws KeyNotFoundException.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"],
                   LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The bool from the manager is returned as is, and the controller adds no meaning
                // to it.
                result = _employeeCalendarManager.Delete(reqDictionary);

                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    // The serialized exception and the failure entry are attributed to ModifiedBy
                    // as well, matching the start and end entries.
                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["ModifiedBy"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                throw;
            }
            return result;
        }

        [Authorize]
        [HttpPost]
        [Route("Save")]
        public EmployeeCalendarSetup Save([FromBody] Dictionary<string, string> reqDictionary)
        {
            EmployeeCalendarSetup result;
            try
            {
                // Save uses the same CurrentUser and CALL_FROM_COMMON gate as the listing actions.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                  LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The dictionary goes to the manager unchanged, and the EmployeeCalendarSetup it
                // returns becomes the response body.
                result = _employeeCalendarManager.Save(reqDictionary);

                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput =  NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(),reqDictionary);
                    }

                    var serviceException =NLogger.GetSerializedData(ex,reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                throw;
            }

            return result;
        }

        [Authorize]
        [HttpPost]
        [Route("Update")]
        public EmployeeCalendarSetup Update([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Deserialization runs before the try, so a missing EmployeeCalendarSetup key or
            // malformed JSON throws straight to the caller with no failure log entry. The entry
            // must hold a JSON object string whose TenantData and ModifiedBy fields drive the
            // logging below.
            EmployeeCalendarSetup objEmployeeCalendarSetup = JsonConvert.DeserializeObject<EmployeeCalendarSetup>(reqDictionary["EmployeeCalendarSetup"].ToString());

            EmployeeCalendarSetup result;

            try
            {
                // Tenant and user come from the object's TenantData and ModifiedBy rather than
                // from dictionary keys, and tracing uses CALL_FROM_AD instead of CALL_FROM_COMMON.
                // A request can thus be traced here but not in the other actions of this
                // controller.
                var isEnableLogging = NLogger.CheckEnableNLog(objEmployeeCalendarSetup.TenantData, "api") && NLogger.CheckUserTraceNLog(objEmployeeCalendarSetup.TenantData, objEmployeeCalendarSetup.ModifiedBy,
                  LoggingConstants.CALL_FROM_AD);
                
                if (isEnableLogging)
                {
                    // The logged input is the deserialized object, not the raw dictionary, so the
                    // entry shows the setup's fields.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), objEmployeeCalendarSetup);
                    NLogger.AddLogDetails(objEmployeeCalendarSetup.TenantData, objEmployeeCalendarSetup.ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Only this action hands the manager a typed object rather than the dictionary.
                result = _employeeCalendarManager.Update(objEmployeeCalendarSetup);

                if (isEnableLogging)
                    NLogger.AddLogDetails(objEmployeeCalendarSetup.TenantData, objEmployeeCalendarSetup.ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                // The failure check also reads TenantData from the object, so it uses the same
                // tenant as the start entry.
                if (NLogger.CheckExceptionNLog(objEmployeeCalendarSetup.TenantData, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), objEmployeeCalendarSetup);
                    }

                    // Exceptions are attributed to ModifiedBy from the object, consistent with the
                    // start and end entries.
                    var serviceException = NLogger.GetSerializedData(ex, objEmployeeCalendarSetup.ModifiedBy);
                    NLogger.AddLogDetails(objEmployeeCalendarSetup.TenantData, objEmployeeCalendarSetup.ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                throw;
            }

            return result;
        }

        [Authorize]
        [HttpPost]
        [Route("CheckDuplicateLeave")]
        public bool CheckDuplicateLeave([FromBody] Dictionary<string, string> reqDictionary)
        {
            bool result;

            try
            {
                // This is the same gate as the other dictionary-based actions: TenantCode and
                // CurrentUser keys are required, and tracing is under CALL_FROM_COMMON.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                  LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Returns the manager's bool unchanged; which fields count toward a duplicate is
                // decided entirely in the manager.
                result = _employeeCalendarManager.CheckDuplicateLeave(reqDictionary);

                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                throw;
            }
            return result;
        }

        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public EmployeeCalendarSetup Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            EmployeeCalendarSetup result;

            try
            {
                // Edit requires TenantCode and CurrentUser like Save and is gated the same way.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                  LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Returns the EmployeeCalendarSetup the manager produces for the dictionary.
                result = _employeeCalendarManager.Edit(reqDictionary);

                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                throw;
            }
            return result;
        }

        /// <summary>
        /// The route GetLeaveTypes differs from the method name GetLeaveType. Clients call
        /// api/EmployeeCalendar/GetLeaveTypes, while log entries record
        /// EmployeeCalendarController.GetLeaveType because that name comes from reflection.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetLeaveTypes")]
        public List<SelectListItem> GetLeaveType([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<SelectListItem> sList;

            try
            {
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                  LoggingConstants.CALL_FROM_COMMON);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Each SelectListItem is serialized to JSON with its MVC properties, such as Text,
                // Value and Selected, so clients can use the list for a drop-down.
                sList = _employeeCalendarManager.GetLeaveType(reqDictionary);

                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                // The exception propagates after logging. sList is therefore only returned when
                // the manager call completed.
                throw;
            }
            return sList;
        }

    }
}
