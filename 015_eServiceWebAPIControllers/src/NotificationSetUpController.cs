/*
 * Exposes notification setup operations as authorized HTTP POST endpoints, each passing the
 * request to NotificationSetUpManager and returning its result as JSON. Every action follows one
 * pattern: decide whether tracing is on for the tenant and user, write a start entry with the
 * serialized arguments, call the manager, and write an end entry. On any exception it writes an
 * exception entry and rethrows. Most actions take the tenant and user from the "TenantCode" and
 * "CurrentUser" keys of the posted dictionary. Save and Update instead deserialize a
 * NotificationSetUp from the "NotificationSetUp" key and use its TenantCode and CreatedBy. The
 * methodInput field carries the serialized arguments from the start entry to the exception entry
 * so they can be reused there.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using eService.Logging;
using eService.Model.Common;
using eService.Master;
using Newtonsoft.Json;
using Microsoft.Extensions.Caching.Distributed;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Every action route below sits under this prefix, for example
    /// api/NotificationSetUp/GetNotifList, and return values are written as JSON.
    /// </summary>
    [Produces("application/json")]
    [Route("api/NotificationSetUp")]
    public class NotificationSetUpController : Controller
    {
        /// <summary>
        /// Supplied by dependency injection; every action hands its real work to this manager and
        /// adds only logging around the call.
        /// </summary>
        private NotificationSetUpManager _notifSetUpManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized action arguments. The start trace sets it, and the catch blocks
        /// build it only while it is still string.Empty. Because it is an instance field rather
        /// than a local, its value belongs to the controller instance, which ASP.NET Core normally
        /// creates once per request.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry written by these endpoints.
        /// </summary>
        string source = "API";
        /// <summary>
        /// Both dependencies come from the DI container; the cache is also handed to the NLogger
        /// built below.
        /// </summary>
        public NotificationSetUpController(NotificationSetUpManager notifSetUpManager, IDistributedCache distributedCache)
        {
            _notifSetUpManager = notifSetUpManager;
            _distributedCache = distributedCache;

            // Builds an NLogger over the distributed cache; the actions themselves call only
            // NLogger's static members.
            NLogger nlog = new NLogger(_distributedCache);

        }
        /// <summary>
        /// Returns the list the manager builds from the whole posted dictionary, including any keys
        /// beyond the two used for logging. "TenantCode" and "CurrentUser" must be present, because
        /// the dictionary indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetNotifList")]
        public List<NotificationSetUp> GetNotifList([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Assigned only inside the try; the catch always rethrows, so the return at the end is
            // reached only with a value from the manager.
            List<NotificationSetUp> records;
            // isStart is declared inside this try and is out of scope in the catch, which is why
            // the exception block makes its own CheckExceptionNLog decision.
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                // isStart is true only when logging is enabled for the tenant at the "api" level
                // and user trace is on for this user; the && skips the user check when the first
                // check fails.
                if (isStart)
                {
                    // Serializes the incoming dictionary against this method's parameter list and
                    // keeps it in methodInput for reuse by the exception entry.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    // The method name is built by reflection, giving
                    // "NotificationSetUpController.GetNotifList" here. The start entry carries the
                    // serialized input, and the trailing detail fields are left empty.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                records = _notifSetUpManager.GetNotifList(reqDictionary);
                //START TRACE LOG
                {
                    // Reached only when the manager returned normally; if it threw, no end entry
                    // is written and the catch logs instead. A start entry without an end entry
                    // therefore marks a failed call.
                    if (isStart)
                    {
                        // End entries carry no input or result, only the tenant, user, method name
                        // and end marker.
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    // Exception logging is decided separately from tracing, so an exception is
                    // still logged when isStart was false or never computed.
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        // Still empty means the start trace did not run, so the arguments have not
                        // been serialized yet.
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        // Combines the exception with the current user into a serialized payload
                        // that is stored alongside the message and stack trace.
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        // The exception entry is written before the bare throw below, which
                        // rethrows the original exception with its stack trace intact.
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            // Sent to the caller as a JSON array of NotificationSetUp objects.
            return records;
        }

        /// <summary>
        /// Hands the whole posted dictionary to the manager's Add and returns the single
        /// NotificationSetUp it produces.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Add")]
        public NotificationSetUp Add([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Stays unassigned if the manager throws, but that path never reaches the return.
            NotificationSetUp record;
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                // Uses the same two-step tracing decision as the other dictionary-driven actions,
                // keyed on "TenantCode" and "CurrentUser".
                if (isStart)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                record = _notifSetUpManager.Add(reqDictionary);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        // If tracing was on, methodInput already holds this dictionary's
                        // serialization from the start entry, so it is reused unchanged.
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            // Returned as one JSON object.
            return record;
        }

        /// <summary>
        /// Hands the posted dictionary to the manager's Edit and returns the record it produces;
        /// logging is keyed the same way as in Add.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public NotificationSetUp Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            NotificationSetUp record;
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isStart)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                record = _notifSetUpManager.Edit(reqDictionary);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    // Every exception raised anywhere in the try reaches this check, including
                    // ones from the logging checks, the start entry or the manager call.
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            return record;
        }

        /// <summary>
        /// Hands the posted dictionary to the manager's GetAction and returns one
        /// NotificationSetUp.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAction")]
        public NotificationSetUp GetAction([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Holds the single record from the manager; it is returned as one JSON object.
            NotificationSetUp record;
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isStart)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                record = _notifSetUpManager.GetAction(reqDictionary);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            return record;
        }

        /// <summary>
        /// The record arrives as JSON text in the "NotificationSetUp" key rather than as separate
        /// keys. The tenant and user for logging are the deserialized object's TenantCode and
        /// CreatedBy, not "CurrentUser".
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Save")]
        public NotificationSetUp Save([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Runs before the try, so a missing key or malformed JSON propagates to the caller
            // without an exception log entry.
            NotificationSetUp notifSetUp = JsonConvert.DeserializeObject<NotificationSetUp>(reqDictionary["NotificationSetUp"].ToString());
            NotificationSetUp record;
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(notifSetUp.TenantCode, "api") && NLogger.CheckUserTraceNLog(notifSetUp.TenantCode, notifSetUp.CreatedBy, LoggingConstants.CALL_FROM_AD);
                // Tracing is keyed on the posted object's TenantCode and CreatedBy.
                if (isStart)
                {
                    // Logs the deserialized object rather than the raw dictionary, so the entry
                    // shows the parsed field values.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { notifSetUp });
                    NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                record = _notifSetUpManager.Save(notifSetUp);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    // notifSetUp is assigned before the try, so it is still in scope here; the
                    // exception decision uses the same TenantCode as the tracing check.
                    if (NLogger.CheckExceptionNLog(notifSetUp.TenantCode, "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { notifSetUp });
                        }
                        // CreatedBy serves as the acting user in both the tracing and the
                        // exception entries.
                        string serializedData = NLogger.GetSerializedData(ex, notifSetUp.CreatedBy, "", "", "");
                        NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            // Returns the manager's result rather than the posted notifSetUp.
            return record;
        }

        /// <summary>
        /// Same shape as Save but calls the manager's Update; the user for logging is still the
        /// posted object's CreatedBy.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Update")]
        public NotificationSetUp Update([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Deserialization sits outside the try here as well, so its failures bypass the
            // exception log.
            NotificationSetUp notifSetUp = JsonConvert.DeserializeObject<NotificationSetUp>(reqDictionary["NotificationSetUp"].ToString());
            NotificationSetUp record;
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(notifSetUp.TenantCode, "api") && NLogger.CheckUserTraceNLog(notifSetUp.TenantCode, notifSetUp.CreatedBy, LoggingConstants.CALL_FROM_AD);
                if (isStart)
                {
                    // The object's serialization is stored in methodInput, so the catch below
                    // reuses it when tracing ran.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { notifSetUp });
                    NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                record = _notifSetUpManager.Update(notifSetUp);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    if (NLogger.CheckExceptionNLog(notifSetUp.TenantCode, "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { notifSetUp });
                        }
                        // The serialized payload is built with CreatedBy, matching the user passed
                        // to the log entry.
                        string serializedData = NLogger.GetSerializedData(ex, notifSetUp.CreatedBy, "", "", "");
                        NLogger.AddLogDetails(notifSetUp.TenantCode, notifSetUp.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
            return record;
        }

        /// <summary>
        /// Returns nothing, so a successful call answers with an empty body; failures surface only
        /// as the rethrown exception.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public void Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                // The tracing decision comes first, so the start entry precedes the manager's
                // Delete call.
                if (isStart)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                _notifSetUpManager.Delete(reqDictionary);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    // There is no result variable here, so the catch only logs and rethrows.
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
        }

        /// <summary>
        /// Hands the whole dictionary to the manager's CopyNotification; like Delete it returns no
        /// body.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("CopyNotification")]
        public void CopyNotification([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                //START TRACE LOG
                bool isStart = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                // With tracing on, the start and end entries bracket the copy, so a start entry
                // without an end entry marks a copy that threw.
                if (isStart)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                //END TRACE LOG

                _notifSetUpManager.CopyNotification(reqDictionary);
                //START TRACE LOG
                {
                    if (isStart)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }
                //END TRACE LOG

            }
            catch (Exception ex)
            {
                //START EXCEPTION LOG
                {
                    // The exception decision reads "TenantCode" again from the same dictionary
                    // used by the tracing check.
                    if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                        }
                        // The payload combines the exception with the "CurrentUser" value before
                        // the entry is written and the exception rethrown.
                        string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                    }
                }
                //END EXCEPTION LOG
                throw;
            }
        }
    }
}
