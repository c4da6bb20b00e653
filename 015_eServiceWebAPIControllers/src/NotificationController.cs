/*
 * Exposes notification operations as authorized JSON POST endpoints that read named values from a
 * string dictionary body and call the injected NotificationManager. Every action writes a start
 * trace entry when both the tenant's API logging and the user's trace switch are on.
 * SendNotification also writes an end entry, converts several values to numbers, and forwards them
 * as separate arguments. On failure each action logs the exception when the tenant's exception
 * logging is on. TestSMSNotification and TestPushNotification then return their empty default
 * dictionary, while the other actions rethrow. The methodInput field carries serialized parameters
 * from a start entry to the exception entry.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Model.Common;
using eService.Notification;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Responses are JSON; each action route is appended to api/Notification, so SendNotification
    /// is reached by a POST to api/Notification/SendNotification.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Notification")]
    public class NotificationController : Controller
    {
        /// <summary>
        /// Receives already-extracted, typed values from each action rather than the raw
        /// dictionary.
        /// </summary>
        private NotificationManager _notifManager;
        private readonly IDistributedCache _distributedCache;
        private ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Set by a start entry and reused by the catch blocks; string.Empty means the parameters
        /// have not been serialized yet.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Written as the source argument of every log entry from this controller.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// The notification manager and distributed cache come from dependency injection; the cache
        /// is also handed to an NLogger created here.
        /// </summary>
        public NotificationController(NotificationManager notifManager, IDistributedCache distributedCache)
        {
            _notifManager = notifManager;
            _distributedCache = distributedCache;
            eService.Logging.NLogger nLogger = new Logging.NLogger(_distributedCache);
        }

        #region Notification

        [Authorize]
        [HttpPost]
        [Route("SendNotification")]
        public void SendNotification([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                // The user trace check uses CALL_FROM_COMMON here, while the other actions in this
                // controller pass CALL_FROM_AD.
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Each value is read by exact key, and a missing key throws KeyNotFoundException
                // before the manager is called. UserId, FunctionalPoints and SendTo go through
                // Convert.ToInt32, which turns null into 0 and throws FormatException on text such
                // as "abc". Module goes through Convert.ToInt16, so "40000" throws
                // OverflowException because it exceeds 32767. Convert.ToString on string values
                // returns them unchanged.
                _notifManager.SendNotifFrmAdmin(Convert.ToInt32(reqDictionary["UserId"]), Convert.ToString(reqDictionary["UserName"]), Convert.ToString(reqDictionary["TenantCode"]), Convert.ToString(reqDictionary["Company"]), Convert.ToString(reqDictionary["ServiceCenter"]), Convert.ToInt32(reqDictionary["FunctionalPoints"]), Convert.ToInt16(reqDictionary["Module"]), Convert.ToInt32(reqDictionary["SendTo"]), Convert.ToString(reqDictionary["Culture"]), Convert.ToString(reqDictionary["link"]), Convert.ToString(reqDictionary["toAddr"]), Convert.ToString(reqDictionary["ccAddr"]), Convert.ToString(reqDictionary["callFor"]), Convert.ToString(reqDictionary["CurrentUser"]));

                // An end entry is written only when the start entry was, because both use the same
                // flag.
                if (logTrace)
                {
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                // Rethrows the original exception, so a failed send reaches the caller as an
                // error.
                throw;
            }
        }

        [Authorize]
        [HttpPost]
        [Route("TestSMSNotification")]
        public Dictionary<string, string> TestSMSNotification([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Stays empty unless the manager call succeeds, so a caller that gets an empty
            // dictionary back cannot tell a failure from an empty result.
            Dictionary<string, string> dc = new Dictionary<string, string>();

            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Needs the keys ContactNumber, Company, ServCntr and Culture besides TenantCode
                // and CurrentUser. ToString on a null value throws NullReferenceException, which
                // is then caught below.
                dc = _notifManager.SendTestSMSNotification(reqDictionary["ContactNumber"].ToString(),
                                                    reqDictionary["TenantCode"].ToString(),
                                                    reqDictionary["CurrentUser"].ToString(),
                                                    reqDictionary["Company"].ToString(),
                                                    reqDictionary["ServCntr"].ToString(),
                                                    reqDictionary["Culture"].ToString());
            }
            catch (Exception ex)
            {
                // The catch logs but does not rethrow, so the method goes on to return dc.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
            }
            return dc;
        }

        [Authorize]
        [HttpPost]
        [Route("TestPushNotification")]
        public Dictionary<string, string> TestPushNotification([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Returned as is when any step before the manager call throws, because the catch below
            // does not rethrow.
            Dictionary<string, string> dc = new Dictionary<string, string>();

            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The string == comparison is ordinal and case-sensitive, so only "android" takes
                // this branch. "Android", "ios" or any other value goes to TestIOSPush.
                if (reqDictionary["DeviceType"] == "android")
                {
                    // The Android path does not read UseFCM, so that key is required only when the
                    // iOS branch runs.
                    dc = _notifManager.TestAndroidPush(reqDictionary["Empid"],
                                                    reqDictionary["Company"],
                                                    reqDictionary["DeviceToken"],
                                                    reqDictionary["TenantCode"],
                                                    reqDictionary["CurrentUser"],
                                                    reqDictionary["DeviceType"],
                                                    reqDictionary["ServCntr"],
                                                    reqDictionary["Culture"]);
                }
                else
                {
                    // The iOS path also reads the UseFCM key; a body without it throws
                    // KeyNotFoundException, which is caught and logged, and an empty dictionary is
                    // returned.
                    dc = _notifManager.TestIOSPush(reqDictionary["Empid"],
                                                    reqDictionary["Company"],
                                                    reqDictionary["DeviceToken"],
                                                    reqDictionary["TenantCode"],
                                                    reqDictionary["CurrentUser"],
                                                    reqDictionary["DeviceType"],
                                                    reqDictionary["UseFCM"],
                                                    reqDictionary["ServCntr"],
                                                    reqDictionary["Culture"]);
                }
            }
            catch (Exception ex)
            {
                // As in TestSMSNotification, an exception is logged and swallowed, and the caller
                // receives the empty dc.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
            }
            return dc;
        }

        [Authorize]
        [HttpPost]
        [Route("GetDeviceToken")]
        public EmployeeDeviceDetails GetDeviceToken([FromBody]Dictionary<string, string> reqDictionary)
        {

            // Left unassigned until the manager returns. The compiler allows the final return
            // because the catch always rethrows.
            EmployeeDeviceDetails edd;
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Needs Company and EmpCode in addition to TenantCode and CurrentUser; the values
                // are passed in the order Company, EmpCode, TenantCode, CurrentUser.
                edd = _notifManager.GetDevice(reqDictionary["Company"].ToString(), reqDictionary["EmpCode"].ToString(), reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString());
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                // Unlike the two test endpoints, a lookup failure is rethrown to the caller.
                throw;
            }
            return edd;
        }


        [Authorize]
        [HttpPost]
        [Route("GetResponseDetails")]
        public string GetResponseDetails([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Starts empty, but only a successful call reaches the return, because the catch
            // rethrows.
            string res = string.Empty;
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The argument order is EmpCode then Company, the reverse of GetDeviceToken's
                // call, so the key-to-argument mapping must be kept when editing.
                res = _notifManager.GetResponseDetails(reqDictionary["EmpCode"].ToString(), reqDictionary["Company"].ToString(), reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString());
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                throw;
            }
            return res;
        }

        [Authorize]
        [HttpPost]
        [Route("GetDeviceType")]
        public List<SelectListItem> GetDeviceType([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Assigned only by the manager call; every failure leaves through the rethrow, so the
            // return never sees it unset.
            List<SelectListItem> returnData;
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The manager needs only the tenant and the current user; the resulting list is
                // serialized as JSON for the caller.
                returnData = _notifManager.GetDeviceType(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                throw;
            }
            return returnData;
        }

        [Authorize]
        [HttpPost]
        [Route("GetUseFCMValue")]
        public string GetUseFCMValue([FromBody]Dictionary<string, string> reqDictionary)
        {
            // Replaced by the manager's value on success; the empty start value is never returned,
            // because failures rethrow.
            string returnData = string.Empty;
            try
            {
                bool logTrace = eService.Logging.NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (logTrace)
                {
                    //// Log Parameter details
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Reads only TenantCode and CurrentUser, so the body needs no other keys.
                returnData = _notifManager.GetuseFCMValue(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
            }

            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        //// Log Parameter details
                        methodInput = eService.Logging.NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string exception = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);
                }
                // Rethrows after the optional exception entry, so the caller sees the failure
                // instead of the empty string.
                throw;
            }
            return returnData;
        }
        #endregion Notification
    }
}
