/*
 * Exposes two authorized POST endpoints that pass a JSON request body to OTPUserManager and return
 * its result unchanged. Each action wraps the manager call in the same NLogger pattern. It writes
 * a start entry and an end entry when tenant API logging and per-user tracing both allow it. On
 * failure it writes an exception entry, under a separate check, then rethrows. The methodInput
 * field carries the serialized parameters from the start entry to the exception entry, so they are
 * built at most once per request.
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
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/OTPUser")]
    public class OTPUserController : Controller
    {
        private OTPUserManager _OTPUserManager;
        /// <summary>
        /// methodInput starts empty, and the catch blocks treat empty as "parameters not yet
        /// serialized". source is the origin tag written into every log entry.
        /// </summary>
        private string methodInput = string.Empty; string source = "API";
        public OTPUserController(IOptions<DefaultSetting> defaultSetting, OTPUserManager OTPUserManager, RoleAuthorizationManager roleAuthManager)
        {
            try
            {
                // The DefaultConfig instance stays in a local and is not kept by the controller.
                var defaultConfig = new DefaultConfig(defaultSetting);
                this._OTPUserManager = OTPUserManager;
            }
            catch (Exception)
            {
                // throw; passes the original exception and its stack trace on to whatever resolves
                // the controller.
                throw;
            }
        }

        /// <summary>
        /// Returns the manager's OTP user list for the TenantCode and CurrentUser in the body. A
        /// missing key throws KeyNotFoundException, and the catch block indexes the same keys.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAllOTPUser")]
        public List<OTPUserDetails> GetAllOTPUser([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                #region added for logging
                // && short-circuits, so the per-user trace check runs only when API logging is on
                // for the tenant. The flag is computed once and gates both the start entry and the
                // end entry.
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name is built by reflection, for example
                    // "OTPUserController.GetAllOTPUser". The start entry carries the serialized
                    // input, and its last four text fields are blank.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                var result = this._OTPUserManager.GetOTPUsers(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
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
                // Exception logging has its own tenant check, independent of canTrace, so failures
                // are recorded even when tracing is off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Empty means the trace path did not run, so the parameters are serialized
                    // here.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                // throw; rethrows the same exception with its stack trace intact.
                throw;
            }
        }
        /// <summary>
        /// Values are objects, so each logging key is turned into text with ToString(), and a null
        /// value there throws NullReferenceException. Logging identifies the user by UserName
        /// rather than CurrentUser.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UpdateOTPUsers")]
        public string UpdateOTPUsers([FromBody] Dictionary<string, object> reqDictionary)
        {
            try
            {
                #region added for logging
                bool canTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"].ToString(), reqDictionary["UserName"].ToString(), LoggingConstants.CALL_FROM_AD);
                if (canTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["UserName"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                #endregion
                // The whole dictionary is handed over, so the manager decides which other keys are
                // required.
                var result = _OTPUserManager.UpdateOTPUsers(reqDictionary);
                #region added for logging
                if (canTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["UserName"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                #endregion                
                return result;
            }
            catch (Exception ex)
            {
                #region added for logging
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["UserName"].ToString(), "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["UserName"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                throw;
            }
        }
    }
}
