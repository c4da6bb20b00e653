/*
 * Exposes the tenant's localization data over HTTP: each POST action reads its arguments from a
 * JSON body parsed into a dictionary and hands them to LocalizationManager, which does the actual
 * lookup or save. Every action follows the same frame. It decides once whether tracing is on for
 * the tenant and user, logs a start entry, calls the manager and logs an end entry. On any
 * exception it logs through a separate exception check and rethrows. The methodInput field carries
 * the serialized arguments from the start entry to the exception entry, so it is not built twice.
 */
using eService.Model.Master;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AspNetCore.Mvc.Rendering;
using eService.Model.Common;
using eService.Master;
using eService.Logging;
using Microsoft.Extensions.Caching.Distributed;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Every action is reached as POST api/Localization/{route name}, and its return value is
    /// written as JSON.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Localization")]
    public class LocalizationController : Controller
    {

        /// <summary>
        /// Holds all business logic; the controller only unpacks dictionary keys and forwards them.
        /// </summary>
        private readonly LocalizationManager _locManager;
        private readonly IDistributedCache _distributedCache;

        /// <summary>
        /// Stays empty until an action serializes its arguments for logging; the catch blocks test
        /// for empty to know whether that already happened.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source tag on every log entry this controller writes.
        /// </summary>
        private string source = "API";

        public LocalizationController(
         LocalizationManager locManager,
         IDistributedCache distributedCache)
        {
            this._locManager = locManager;
            this._distributedCache = distributedCache;
            // The logging calls below all go through NLogger's static members, passing the tenant
            // code and current user on each call.
            NLogger nLogger = new NLogger(_distributedCache);
        }


        /// <summary>
        /// This action has no [Authorize] attribute of its own, unlike the other six. The whole
        /// request dictionary is passed to the manager, which picks its own keys.
        /// </summary>
        [HttpPost]
        [Route("GetLocalization")]
        public List<Model.Common.Localization> GetLocalization([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                // The && short-circuits, so the per-user trace check runs only when API logging is
                // enabled for the tenant. The result is computed once, so the start and end
                // entries are either both written or both skipped. A missing TenantCode or
                // CurrentUser key makes the indexer throw KeyNotFoundException, which lands in the
                // catch below.
                bool bEnableNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    // The arguments are serialized here only when tracing is on; otherwise
                    // methodInput keeps its empty value.
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    // The logged method name is built from reflection, for example
                    // "LocalizationController.GetLocalization". The four trailing empty strings
                    // fill the message, stack trace and detail slots that only the exception entry
                    // uses.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<Model.Common.Localization> retVal = _locManager.GetLocalization(reqDictionary);

                if (bEnableNLog)
                {
                    // The end entry omits the argument and error fields that the start and
                    // exception entries carry.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                // Exception logging has its own tenant switch and does not depend on bEnableNLog.
                // A failure can therefore be logged even when start and end tracing were off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // If tracing was off, the arguments were never serialized, so that happens
                    // here to give the exception entry its input.
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { reqDictionary }); }
                    // The exception, together with the current user, is serialized into a detail
                    // string that is logged next to the plain message and stack trace.
                    string exceptionDetails = NLogger.GetSerializedData(exp, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                // A bare throw rethrows the same exception with its original stack trace, so
                // logging never swallows the failure.
                throw;
            }

        }



        /// <summary>
        /// Returns a MultiLanguage object for one company within the tenant. Only the Company and
        /// TenantCode keys reach the manager, and CurrentUser is read for logging alone.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetLocalMasterData")]
        public MultiLanguage GetLocalMasterData([FromBody] Dictionary<string, string> dictionary)
        {
            try
            {
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The argument order is company first, then tenant code.
                MultiLanguage retVal = _locManager.GetLocalMasterData(dictionary["Company"], dictionary["TenantCode"]);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                throw;
            }

        }


        /// <summary>
        /// The body binds to object values, not strings, so each key used for logging has to be
        /// turned into text with ToString. A null value for TenantCode or CurrentUser would throw
        /// here instead of yielding text.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("SaveLocalizationList")]
        public string SaveLocalizationList([FromBody] Dictionary<string, object> dictionary)
        {
            string retVal = "";
            try
            {
                // Same tracing decision as in the string-keyed actions, applied to the ToString
                // form of each value.
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The whole object dictionary goes to the manager, which reads the list to save
                // from it. The returned string is passed back to the caller unchanged.
                retVal = _locManager.SaveLocalizationList(dictionary);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"].ToString(), "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                throw;
            }

        }


        /// <summary>
        /// Returns the localization columns as SelectListItem entries, ready to fill a drop-down
        /// list.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetLocalizationColumns")]
        public List<SelectListItem> GetLocalizationColumns([FromBody] Dictionary<string, string> dictionary)
        {
            try
            {
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }


                // Here CurrentUser is forwarded to the manager as well as being used for logging.
                List<SelectListItem> retVal = _locManager.GetLocalizationColumns(dictionary["TenantCode"], dictionary["CurrentUser"]);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                throw;
            }
        }


        /// <summary>
        /// Registers a new language for the tenant and returns the integer produced by the manager.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("AddNewLangauge")]
        public int AddNewLangauge([FromBody] Dictionary<string, string> dictionary)
        {
            // Declared before the try but only returned from it. A failure rethrows, so callers
            // never receive this initial zero from an error path.
            int retVal = 0;
            try
            {
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }


                // Six keys are required, and any one missing raises KeyNotFoundException before
                // the manager runs. UserName is the value handed to the manager, while CurrentUser
                // is used only for logging.
                retVal = _locManager.AddNewLangauge(dictionary["ERPLanguageCode"], dictionary["GMAPLanguageCode"], dictionary["LanguageCode"], dictionary["Description"], dictionary["UserName"], dictionary["TenantCode"]);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                throw;
            }
        }


        /// <summary>
        /// Unlike GetLocalMasterData, this action is scoped by tenant code alone, with no company
        /// key.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetAllLocalData")]
        public MultiLanguage GetAllLocalData([FromBody] Dictionary<string, string> dictionary)
        {
            try
            {
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }


                // Only TenantCode reaches the manager, and the other keys in the body serve
                // logging.
                MultiLanguage retVal = _locManager.GetAllLocalData(dictionary["TenantCode"]);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                throw;
            }
        }


        /// <summary>
        /// Mirrors SaveLocalizationList: an object-valued body, ToString on the logging keys and
        /// the full dictionary forwarded.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UpdateLangaugeKeys")]
        public string UpdateLangaugeKeys([FromBody] Dictionary<string, object> dictionary)
        {
            string retVal = "";
            try
            {
                bool bEnableNLog = NLogger.CheckEnableNLog(dictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_COMMON);
                if (bEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The manager extracts the language keys to update from the dictionary and reports
                // the outcome as a string, which is returned as-is.
                retVal = _locManager.UpdateLangaugeKeys(dictionary);

                if (bEnableNLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return retVal;
            }
            catch (Exception exp)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { dictionary }); }
                    string exceptionDetails = NLogger.GetSerializedData(exp, dictionary["CurrentUser"].ToString(), "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", System.Convert.ToString(exp.Message), System.Convert.ToString(exp.StackTrace), exceptionDetails);
                }
                // As in every action, the exception reaches the caller after logging, and the
                // framework turns it into the error response.
                throw;
            }

        }



    }
}
