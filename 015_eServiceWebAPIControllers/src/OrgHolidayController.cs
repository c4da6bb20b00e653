/*
 * Exposes authorized POST endpoints for organization holidays: fetch one for edit, list holiday
 * years, a paged list, a date-range existence check, and insert, update and delete. Every action
 * reads its arguments from a JSON body of string pairs, calls OrgHolidayManager and returns its
 * result as is. Each call is wrapped in the same NLogger pattern: start and end entries when
 * tenant logging and user tracing allow, and a separately gated exception entry before the
 * rethrow. TenantCode and CurrentUser must be in every body, because both the main path and the
 * catch block index them.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using eService.Model.Master;
using eService.WebAPI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Reflection;


namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/OrgHoliday")]
    public class OrgHolidayController : Controller
    {
        private OrgHolidayManager _orgHolidayManager;
        /// <summary>
        /// Injected only so it can be handed to the NLogger constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Starts empty. The catch blocks treat empty as "parameters not yet serialized" and fill
        /// it before logging the exception.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Origin tag written into every log entry.
        /// </summary>
        string source = "API";
        /// <summary>
        /// There is no try block here, so any exception raised while building the controller
        /// propagates to whatever resolves it.
        /// </summary>
        public OrgHolidayController(IOptions<DefaultSetting> defaultSetting, OrgHolidayManager orgHolidayManager, IDistributedCache distributedCache)
        {
            // The DefaultConfig instance stays in a local and is not kept by the controller.
            DefaultConfig defaultConfig = new DefaultConfig(defaultSetting);
            this._orgHolidayManager = orgHolidayManager;
            this._distributedCache = distributedCache;
            // The logger is created after _distributedCache is assigned, so it receives the
            // injected cache and not null. The instance itself is not stored.
            NLogger logger = new NLogger(_distributedCache);
        }
        /// <summary>
        /// Returns the holiday with the given OrgHolidayId for the tenant and user, wrapped in a
        /// list.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetOrgHolidayForEdit")]
        public List<OrgHoliday> GetOrgHolidayForEdit([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                // && short-circuits, so the per-user trace check runs only when API logging is on
                // for the tenant. The single flag gates both the start entry and the end entry, so
                // an end entry never appears without its start.
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name comes from reflection, for example
                    // "OrgHolidayController.GetOrgHolidayForEdit". The start entry carries the
                    // serialized input, and its last four text fields are blank.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // Convert.ToInt32 turns the string id into a number: "42" gives 42 and a null
                // value gives 0. Text that is not a whole number throws FormatException, which the
                // catch block logs and rethrows.
                var result= _orgHolidayManager.GetOrgHolidayForEdit(Convert.ToInt32(reqDictionary["OrgHolidayId"]), reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                #region added for logging
                if (canTrace)
                {
                    // The end entry holds only the method name and the end message, with no input
                    // and no result.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging

                // This check does not depend on canTrace, so exceptions are logged even when
                // tracing is off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Empty means the trace path was skipped, so the parameters are serialized
                    // only now.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // GetSerializedData receives the exception and the current user, and the three
                    // blank strings fill its remaining parameters.
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                // throw; keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Reads only TenantCode and CurrentUser and returns the manager's holiday-year list for
        /// them.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetHolidayYear")]
        public List<OrgHoliday> GetHolidayYear([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // No other body keys are read, so extra entries in the request are ignored here.
                var result = _orgHolidayManager.GetHolidayYear(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging

                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }

        /// <summary>
        /// Passes the full dictionary to the manager's Insert and returns its int result.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("InsertOrgHoliday")]
        public int InsertOrgHoliday([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // Apart from TenantCode and CurrentUser, which keys are required is decided by the
                // manager.
                var result = _orgHolidayManager.Insert(reqDictionary);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging 
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }

        /// <summary>
        /// Has the same shape as InsertOrgHoliday but delegates to UpdateOrgHoliday with the full
        /// dictionary.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UpdateOrgHoliday")]
        public int UpdateOrgHoliday([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // The manager reads the holiday fields from the dictionary, and its int result is
                // returned unchanged.
                var result = _orgHolidayManager.UpdateOrgHoliday(reqDictionary);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging 
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {

                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }

        /// <summary>
        /// Deletes by OrgHolidayId for the tenant and user.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public int Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // The id is converted as in GetOrgHolidayForEdit, so a null value reaches the
                // manager as 0 and non-numeric text throws before the manager is called.
                var result = _orgHolidayManager.Delete(Convert.ToInt32(reqDictionary["OrgHolidayId"]), reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging 
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {

                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }
        /// <summary>
        /// The route is GetOrgHolidayList, but the method name is GetOrgHolidaysList. Log entries
        /// therefore read "OrgHolidayController.GetOrgHolidaysList".
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetOrgHolidayList")]
        public List<OrgHoliday> GetOrgHolidaysList([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // Eleven keys are forwarded as raw strings in the manager's parameter order. Year,
                // paging, sorting and type are not parsed here, so any format checks happen in the
                // manager. Each key must exist in the body or indexing throws
                // KeyNotFoundException, which is logged and rethrown.
                var result = _orgHolidayManager.GetOrgHolidays(reqDictionary["UserId"], reqDictionary["TenantCode"], reqDictionary["Year"],
                    reqDictionary["Company"], reqDictionary["ServiceCenterList"],
                    reqDictionary["PageIndex"], reqDictionary["PageSize"], reqDictionary["SortBy"], reqDictionary["OrderBy"], reqDictionary["Type"], reqDictionary["CurrentUser"]);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                // The list is returned as built by the manager, with paging already applied there.
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging

                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }

        /// <summary>
        /// Returns the manager's IsHolidayExist answer for the tenant, the company and the
        /// FromDate–ToDate pair.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("IsHolidayExist")]
        public bool IsHolidayExist([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // Both dates are forwarded as strings without parsing, so their format is whatever
                // the manager accepts.
                var result = _orgHolidayManager.IsHolidayExist(reqDictionary["TenantCode"],reqDictionary["FromDate"], reqDictionary["ToDate"],
                    reqDictionary["Company"], reqDictionary["CurrentUser"]);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging

                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                // throw; rethrows the original exception after the optional exception entry.
                throw;
            }
        }


    }
}
