/*
 * Exposes the error log over HTTP: searching logs, fetching logs by log id, resolving a custom
 * error for posted exception details, and a purge-archive operation. Each action hands its request
 * straight to ErrorLogManager and returns the result as JSON. Around that call it writes start and
 * end log entries when tracing is on for the tenant and user. On failure it writes an exception
 * entry, if the tenant allows it, and then rethrows. The field that names the user differs by
 * action: SearchCriteria.CreatedBy, the CurrentUser key, the CreatedBy property, or
 * SearchCriteria.CurrentUser.
 */
using eService.ErrorHandling;
using eService.Common;
using eService.Data.Common;
using eService.Model.Common;
using eService.Model.Master;
using eService.Logging;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/ErrorHandling")]
    public class ErrorHandlingController : Controller
    {
        /// <summary>
        /// The manager does all the work; the controller adds only logging around it.
        /// </summary>
        private ErrorLogManager _errorLogManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized request, shared between the trace step and the catch block of whichever
        /// action is running.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        /// <summary>
        /// Takes the DefaultSetting options and builds a DefaultConfig from them, then keeps the
        /// manager and cache. An NLogger is constructed from the cache before any action runs.
        /// </summary>
        public ErrorHandlingController(IOptions<DefaultSetting> defaultSetting,ErrorLogManager errorLogManager, IDistributedCache distributedCache)
        {
            var config = new DefaultConfig(defaultSetting);
            _errorLogManager = errorLogManager;
            _distributedCache = distributedCache;
            NLogger nlogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Searches error logs. SearchCriteria must be non-null, because its TenantCode and
        /// CreatedBy are read for logging before the manager is called. CreatedBy stands in as the
        /// user for the trace check and the log entries.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("getErrorLogs")]
        public ErrorHandlingResponse GetErrorLogs([FromBody]ErrorHandlingRequest req)
        {
            try
            {
                // CALL_FROM_COMMON is passed to the user trace check. Because of the &&, that
                // check runs only when tenant API logging is on.
                bool trace = NLogger.CheckEnableNLog(req.SearchCriteria.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.SearchCriteria.TenantCode, req.SearchCriteria.CreatedBy, LoggingConstants.CALL_FROM_COMMON);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // The whole request, not just SearchCriteria, goes to the manager.
                var model = _errorLogManager.GetErrorLog(req);
                if(trace)
                {
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.SearchCriteria.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, req.SearchCriteria.CreatedBy, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Fetches error logs from a string dictionary. TenantCode and CurrentUser must be present,
        /// and the dictionary is passed whole to the manager for the rest of its keys.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("getErrorLogsByLogId")]
        public ErrorHandlingResponse GetErrorLogsByLogId([FromBody]Dictionary<string, string> dictionary)
        {
            try
            {
                bool trace = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                var model = _errorLogManager.GetErrorLogsByLogId(dictionary);
                if(trace)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, dictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Resolves a custom error for the posted exception details. Unlike the other three actions
        /// here, it carries no [Authorize] attribute. TenantCode and CreatedBy from the body drive
        /// the logging.
        /// </summary>
        [HttpPost]
        [Route("GetCustomError")]
        public CustomError GetCustomError([FromBody] ExceptionHandling exc)
        {
            try
            {
                bool trace = NLogger.CheckEnableNLog(exc.TenantCode, "api") && NLogger.CheckUserTraceNLog(exc.TenantCode, exc.CreatedBy, LoggingConstants.CALL_FROM_COMMON);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), exc);
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                var model = _errorLogManager.GetCustomError(exc);
                if(trace)
                {
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                // exc.TenantCode decides both whether the call is traced and whether its failure
                // is logged.
                if (NLogger.CheckExceptionNLog(exc.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), exc);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, exc.CreatedBy, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                // Rethrows the original exception after logging, so the caller receives the same
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Hands the request to ErrorLogManager.PurgeArchiveErrorLogs and returns its integer
        /// result. Unlike GetErrorLogs, this action takes the user for logging from
        /// SearchCriteria.CurrentUser, not CreatedBy.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("PurgeArchiveErrorLogs")]
        public int PurgeArchiveErrorLogs([FromBody] ErrorHandlingRequest req)
        {
            try
            {
                // The user trace check here passes CALL_FROM_ESCHTR, a different constant from the
                // other actions in this controller.
                bool trace = NLogger.CheckEnableNLog(req.SearchCriteria.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.SearchCriteria.TenantCode, req.SearchCriteria.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // The integer returned by the manager goes to the response unchanged.
                var model = _errorLogManager.PurgeArchiveErrorLogs(req);
                if(trace)
                {
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                // The tenant's exception logging setting alone gates this entry. methodInput is
                // filled here if the trace step left it empty.
                if (NLogger.CheckExceptionNLog(req.SearchCriteria.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, req.SearchCriteria.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req.SearchCriteria.TenantCode, req.SearchCriteria.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }

    }
}
