/*
 * Exposes authorized POST endpoints over authorized apps records: listing, Add, Save, Edit,
 * Update, Delete and user name lookup. Each one forwards the request to the injected
 * AuthorizedAppsManager and returns its result as JSON. Every action follows the same steps: read
 * TenantCode and CurrentUser from the body, write a start entry when API logging and user tracing
 * are both on, call the manager, and write an end entry. On an exception it writes an exception
 * entry when exception logging is on, then rethrows. Save and Update first deserialize an
 * AuthorizedApps object from the AuthorizedApps entry; the other actions pass the dictionary
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using eService.Core;
using eService.Model.Master;
using eService.Master;
using eService.Model.Common;
using eService.Data.Common;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Authorization;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using eService.Logging;
using eService.ErrorHandling;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using System.IO.Compression;

        namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/AuthorizedApps")]
    public class AuthorizedAppsController : Controller
    {

        /// <summary>
        /// Set once by the constructor and used by every action.
        /// </summary>
        private AuthorizedAppsManager _objAuthorizedAppsManager = null;

        /// <summary>
        /// Shared by the actions of this instance. The trace path fills it with the serialized
        /// request, and the catch block reuses that value, building it only when the field is still
        /// empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry this controller writes.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// Receives the manager through dependency injection with no null check, so a null argument
        /// would show up as a NullReferenceException at the first action call.
        /// </summary>
        public AuthorizedAppsController(AuthorizedAppsManager objAuthorizedAppsManager)
        {
            _objAuthorizedAppsManager = objAuthorizedAppsManager;
        }

        /// <summary>
        /// The body is typed with object values, so TenantCode and CurrentUser are converted with
        /// ToString; a null value for either key throws NullReferenceException.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAuthorizedAppsList")]
        public List<AuthorizedApps> GetAuthorizedAppsList([FromBody] Dictionary<string, object> reqDictionary)
        {
            List<AuthorizedApps> objAuthorizedApps;
            try
            {
                // Because && short-circuits, the per-user trace check is evaluated only when API
                // logging is enabled for the tenant.
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    // Stores the serialized request in the field so that a later exception entry
                    // can reuse it instead of serializing the request again.
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    // The method name is built by reflection from the declaring type and the
                    // method, giving AuthorizedAppsController.GetAuthorizedAppsList here.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The method returns whatever list the manager produces; this layer adds no
                // filtering and no empty-list handling.
                objAuthorizedApps = _objAuthorizedAppsManager.GetAuthorizedAppsList(reqDictionary);

                // Reuses the flag computed before the call instead of checking again, so a
                // settings change during the call cannot produce an end entry without a matching
                // start entry.
                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                // TenantCode is read again here. If the original exception came from a missing
                // TenantCode key, this read throws a new KeyNotFoundException that replaces it.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"].ToString(), "api"))
                {
                    // The field is empty when the trace path did not run for this call, so the
                    // request is serialized here for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    // Serializes the exception object, which is passed as the last argument of the
                    // exception entry.
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                // The bare throw keeps the original stack trace; the log entry is only a side
                // effect, and the framework's error handling decides the HTTP response.
                throw;
            }

            return objAuthorizedApps;
        }

        /// <summary>
        /// Passes the string fields of the body to the manager, which reads the fields it needs and
        /// returns an AuthorizedApps.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Add")]
        public AuthorizedApps Add([FromBody] Dictionary<string, string> reqDictionary)
        {
            AuthorizedApps newAuthorizedApps;
            try
            {
                // The first check passes the raw string and the second calls ToString on it; for a
                // string dictionary both give the same value.
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                newAuthorizedApps = _objAuthorizedAppsManager.Add(reqDictionary);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }
            // Reached only when the manager call completed without an exception, since the
            // assignment inside the try is the only way out of it.
            return newAuthorizedApps;
        }

        /// <summary>
        /// Expects an AuthorizedApps key whose value is a JSON string, plus TenantCode and
        /// CurrentUser for logging.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Save")]
        public AuthorizedApps Save([FromBody] Dictionary<string, string> reqDictionary)
        {
            // This runs before the try block, so a missing AuthorizedApps key or malformed JSON
            // throws without an exception log entry. If the value is the JSON text null, the
            // result is null, and that null is passed on to the manager.
            var authorizedApps = JsonConvert.DeserializeObject<AuthorizedApps>(reqDictionary["AuthorizedApps"].ToString());
            AuthorizedApps newAuthorizedApps;
            try
            {
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Only the deserialized object reaches the manager; in this method TenantCode and
                // CurrentUser serve only the logging calls.
                newAuthorizedApps = _objAuthorizedAppsManager.Save(authorizedApps);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                // The catch checks only tenant exception logging, not user tracing, so an
                // exception can be logged even when no start or end entry was written.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }
            return newAuthorizedApps;
        }

        /// <summary>
        /// Unlike Save and Update, nothing is deserialized here; the whole string dictionary goes
        /// to the manager, which returns an AuthorizedApps.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public AuthorizedApps Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            AuthorizedApps newAuthorizedApps;
            try
            {
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The manager receives every key of the body, including TenantCode and
                // CurrentUser.
                newAuthorizedApps = _objAuthorizedAppsManager.Edit(reqDictionary);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }
            return newAuthorizedApps;
        }

        /// <summary>
        /// Follows the same steps as Save, with the same rules for the AuthorizedApps key and its
        /// JSON, but calls the manager's Update.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Update")]
        public AuthorizedApps Update([FromBody] Dictionary<string, string> reqDictionary)
        {
            // This also runs outside the try block, so deserialization failures are not logged by
            // the catch below.
            var authorizedApps = JsonConvert.DeserializeObject<AuthorizedApps>(reqDictionary["AuthorizedApps"].ToString());
            AuthorizedApps newAuthorizedApps;
            try
            {
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                newAuthorizedApps = _objAuthorizedAppsManager.Update(authorizedApps);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }
            return newAuthorizedApps;
        }

        /// <summary>
        /// Returns nothing, so a successful call yields an empty response; the manager receives the
        /// whole dictionary.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public void Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // No result is checked; only an exception from the manager tells the caller that
                // the delete failed.
                _objAuthorizedAppsManager.Delete(reqDictionary);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }

        }


        /// <summary>
        /// Returns the AuthorizedAppsUsers list the manager builds from the dictionary.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetUserNames")]
        public List<AuthorizedAppsUsers> GetUserNames([FromBody] Dictionary<string, string> reqDictionary)
        {
            // On success this empty list is replaced by the manager's result, and on failure the
            // method rethrows, so the empty list itself is never returned.
            List<AuthorizedAppsUsers> objAuthorizedAppsUsers = new  List<AuthorizedAppsUsers>();
            try
            {
                bool isTraceEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);

                if (isTraceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    // The start entry passes an empty string as the user, while the end entry and
                    // the exception entry pass CurrentUser.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The manager gets the full dictionary; this action itself reads no key beyond
                // TenantCode and CurrentUser.
                objAuthorizedAppsUsers = _objAuthorizedAppsManager.GetUserNames(reqDictionary);

                if (isTraceEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception x)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string reqObjectContent = NLogger.GetSerializedData(x);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(x.Message), Convert.ToString(x.StackTrace), reqObjectContent);
                }
                throw;
            }

            // Reached only after the manager call succeeded, so the value returned is always the
            // manager's list.
            return objAuthorizedAppsUsers;
        }
    }
}
