/*
 * Exposes template set-up operations as authorized POST endpoints under api/TemplateSetUp; each
 * one passes its JSON body to TemplateSetUpManager and returns the manager's result. Every action
 * follows the same sequence: decide once whether tracing is on for the tenant and user, write a
 * start entry, call the manager, write an end entry, and on any exception write an exception entry
 * and rethrow. Six actions pass the flat string dictionary straight through. Save and Update first
 * deserialize a TemplateSetUp from the "TemplateSetUp" entry and take tenant and user from that
 * object. The methodInput field carries the serialized parameters from the start entry to the
 * exception entry.
 */
using System.Collections.Generic;
using System.Reflection;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Every action is a POST whose body binds to the parameter, so a call looks like POST
    /// api/TemplateSetUp/Add with a JSON object of string keys and string values.
    /// </summary>
    [Produces("application/json")]
    [Route("api/TemplateSetUp")]
    public class TemplateSetUpController : Controller
    {
        /// <summary>
        /// Injected by the container and only read after construction; all data work for the
        /// actions goes through this manager.
        /// </summary>
        private TemplateSetUpManager _templateManager = null;
        private readonly IDistributedCache _distributedCache = null;
        /// <summary>
        /// Holds the serialized method parameters between the start log entry and a possible
        /// exception entry in the same action, so the catch block only rebuilds them when the start
        /// entry was skipped.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry written by this controller.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// The NLogger created here is held only in a local variable; every later logging call in
        /// this class goes through static NLogger members.
        /// </summary>
        public TemplateSetUpController(TemplateSetUpManager templateManager, IDistributedCache distributedCache)
        {
            _templateManager = templateManager;
            _distributedCache = distributedCache;

            NLogger nLogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// All eight actions carry [Authorize] and [HttpPost], so each needs an authenticated
        /// caller and a request body.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetTemplatesList")]
        public List<TemplateSetUp> GetTemplatesList([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<TemplateSetUp> templatesList;
            try
            {
                // The body must contain "TenantCode" and "CurrentUser". A missing key throws
                // KeyNotFoundException, and the catch block indexes the same keys. Because &&
                // short-circuits, the user trace check runs only when the tenant-level check
                // returns true.
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                // The flag is computed once and reused for both the start and the end entry, so a
                // call never writes an end entry without its start entry.
                if (nLoggerFlag)
                {
                    // GetMethodParameters serializes the reflected method together with the
                    // dictionary, and the result is stored in the field so the catch block can
                    // reuse it.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged method name is built by reflection as declaring type plus method,
                    // for example "TemplateSetUpController.GetTemplatesList", so the same line
                    // pasted into another action logs that action's name.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The whole dictionary goes to the manager unchanged, so any keys beyond
                // TenantCode and CurrentUser are for the manager to interpret.
                templatesList = _templateManager.GetTemplatesList(reqDictionary);
                // The end entry is reached only if the manager call returned without throwing; a
                // failure goes to the catch block and produces an exception entry instead.
                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // Exception logging has its own check, separate from the trace flag, so an
                // exception can be recorded even when start and end entries were not written.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // An empty field means the start entry was skipped because tracing was off, so
                    // the parameters are serialized here for the first time.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // The exception is serialized with the current user for the detail column; the
                    // three empty strings fill parameters this controller does not use.
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    // The exception entry holds the parameters, the message, the stack trace and
                    // the serialized details in separate arguments.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // client sees the manager's failure rather than a logging wrapper.
                throw;
            }
            return templatesList;
        }

        /// <summary>
        /// Same logging sequence as GetTemplatesList; only the manager call and the return type
        /// differ.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Add")]
        public TemplateSetUp Add([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The dictionary is passed through unchanged; whatever TemplateSetUp the manager
                // builds is returned as the response body.
                templateSetUp = _templateManager.Add(reqDictionary);
                // Only reached after Add succeeds, so an end entry in the log shows that the
                // manager call completed.
                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return templateSetUp;
        }


        /// <summary>
        /// Same logging sequence as Add, routed to the manager's Edit.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public TemplateSetUp Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Returns whatever TemplateSetUp the manager produces for the given dictionary.
                templateSetUp = _templateManager.Edit(reqDictionary);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return templateSetUp;
        }

        /// <summary>
        /// Same logging sequence, routed to the manager's GetAction with the raw dictionary.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAction")]
        public TemplateSetUp GetAction([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The result goes to the client unchanged as JSON.
                templateSetUp = _templateManager.GetAction(reqDictionary);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return templateSetUp;
        }

        /// <summary>
        /// Same logging sequence, routed to the manager's GetTemplateAttributes.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetTemplateAttributes")]
        public TemplateSetUp GetTemplateAttributes([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The dictionary's keys are not checked here beyond TenantCode and CurrentUser,
                // which logging needs.
                templateSetUp = _templateManager.GetTemplateAttributes(reqDictionary);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
            return templateSetUp;
        }

        /// <summary>
        /// Unlike the dictionary actions, Save receives the template as a JSON string under the
        /// "TemplateSetUp" key, and the logging reads tenant and user from the deserialized object.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Save")]
        public TemplateSetUp Save([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            // This runs before the try block, so a missing "TemplateSetUp" key or malformed JSON
            // throws without producing an exception log entry.
            templateSetUp = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateSetUp>(reqDictionary["TemplateSetUp"].ToString());
            TemplateSetUp saveTemplate;

            try
            {
                // Tenant and user come from the deserialized properties rather than from top-level
                // dictionary keys, so the body needs only the "TemplateSetUp" entry for logging to
                // work.
                bool nLoggerFlag = NLogger.CheckEnableNLog(templateSetUp.TenantCode, "api") && NLogger.CheckUserTraceNLog(templateSetUp.TenantCode, templateSetUp.CurrentUser, LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    // The typed object, not the raw dictionary, is serialized as the method input,
                    // so the log shows the parsed template.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The manager receives the typed object, and the returned TemplateSetUp is sent
                // back, which can differ from the one that was posted.
                saveTemplate = _templateManager.Save(templateSetUp);
                if (nLoggerFlag)
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // Uses the tenant from the deserialized template, the same source as the trace
                // check above.
                if (NLogger.CheckExceptionNLog(templateSetUp.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, templateSetUp.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrows the original exception after logging, as the other actions do.
                throw;
            }
            return saveTemplate;

        }

        /// <summary>
        /// Same shape as Save: deserialize before the try block, log with the object's tenant and
        /// user, and call the manager's Update.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Update")]
        public TemplateSetUp Update([FromBody] Dictionary<string, string> reqDictionary)
        {
            TemplateSetUp templateSetUp;
            // A missing key or invalid JSON fails here, outside the try block, so no exception
            // entry is written for it.
            templateSetUp = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateSetUp>(reqDictionary["TemplateSetUp"].ToString());
            TemplateSetUp updateTemplate;
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(templateSetUp.TenantCode, "api") && NLogger.CheckUserTraceNLog(templateSetUp.TenantCode, templateSetUp.CurrentUser, LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The updated TemplateSetUp returned by the manager becomes the response body.
                updateTemplate = _templateManager.Update(templateSetUp);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(templateSetUp.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, templateSetUp.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(templateSetUp.TenantCode, templateSetUp.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }

            return updateTemplate;
        }

        /// <summary>
        /// Returns void, so a successful call gives an empty response; failures surface only
        /// through the rethrown exception.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public void Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool nLoggerFlag = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);

                if (nLoggerFlag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The manager's Delete returns nothing here, so success is signalled only by the
                // absence of an exception.
                _templateManager.Delete(reqDictionary);

                if (nLoggerFlag)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // The rethrow makes the framework turn the failure into an error response after
                // the exception entry is written.
                throw;
            }
        }
    }
}
