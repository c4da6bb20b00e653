/*
 * Exposes scheduling operations as JSON POST endpoints under api/Scheduling, and each one hands
 * its request to the injected SchedulingManager and returns that manager's result. Every action
 * has the same shape: it reads a tenant code and a user from the request and decides once whether
 * to write trace entries. It then logs a start entry with the serialized parameters, calls the
 * manager, logs an end entry and returns. Any exception is logged under a separate exception check
 * and then rethrown unchanged. Requests arrive as typed models, as flat string dictionaries, or as
 * dictionaries whose single value is a JSON document parsed with Newtonsoft.Json.
 */
using eService.Data.Common;
using eService.Model.Common;
using eService.Model.Request;
using eService.Logging;
using eService.Scheduling;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace eService.WebAPI.Controllers
{

    /// <summary>
    /// Produces makes JSON the response content type for every action here. The route prefix joins
    /// each HttpPost template, so GetAllServiceOrderSegments answers POST
    /// api/Scheduling/getAllServiceOrderSegments and GetDefAdvSetUp answers POST
    /// api/Scheduling/GetDefAdvSetUp.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Scheduling")]
    public class SchedulingController : Controller
    {
        /// <summary>
        /// Supplied by dependency injection. Every action delegates its work to this manager, and
        /// the two service order segment queries also pass it the staging manager.
        /// </summary>
        private SchedulingManager _schedulingManager;
        /// <summary>
        /// The controller never calls this manager itself. It only forwards it as an argument to
        /// GetAllServiceOrderSegments and ManualAllocGetAllSOS on the scheduling manager.
        /// </summary>
        private StagingManager _stagingManager;
        /// <summary>
        /// Kept so the constructor can hand the cache to the NLogger it creates.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized action parameters for logging. ASP.NET Core creates a controller
        /// for each request by default, so the field starts empty on every call. A start entry
        /// fills it, and each catch block compares it with string.Empty to decide whether it still
        /// has to serialize the parameters itself.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry written in this controller, so all of
        /// them carry the same origin value.
        /// </summary>
        private string source = "API";
        /// <summary>
        /// The ASP.NET Core container resolves these parameters, and IOptions&lt;DefaultSetting&gt;
        /// carries the settings bound from configuration.
        /// </summary>
        public SchedulingController(IOptions<DefaultSetting> defaultSetting, SchedulingManager schedulingManager, StagingManager stagingManager, IDistributedCache distributedCache)
        {
            // This instance lives only in a local variable, so anything it contributes happens
            // inside its constructor, which receives the configured settings.
            DefaultConfig dc = new DefaultConfig(defaultSetting);
            _schedulingManager = schedulingManager;
            _stagingManager = stagingManager;
            _distributedCache = distributedCache;
            // This instance is also kept only in a local after it receives the distributed cache.
            // The actions below reach logging only through NLogger's static methods.
            NLogger nLog = new NLogger(_distributedCache);
        }


        /// <summary>
        /// Returns service order segments wrapped in a 200 OK result. The body is a string
        /// dictionary whose "SORequest" entry holds an SORequest serialized as JSON, not the model
        /// itself.
        /// </summary>
        [Authorize]
        [HttpPost("getAllServiceOrderSegments")]
        public IActionResult GetAllServiceOrderSegments([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Parsing runs before the try block. A missing "SORequest" key, a null value or
            // malformed JSON therefore reaches the caller without an exception log entry, because
            // the catch needs the parsed request for its tenant and user.
            SORequest _sorequest = JsonConvert.DeserializeObject<SORequest>(reqDictionary["SORequest"].ToString());
            try
            {
                // A call is traced only when API logging is on for the tenant and user tracing is
                // on under the scheduler caller constant. The && skips the user check when the
                // tenant check is false. Computing the flag once keeps start and end entries
                // paired: a call logs both or neither, unless the manager throws between them.
                bool _isEnableNlog = NLogger.CheckEnableNLog(_sorequest.TenantCode, "api") && NLogger.CheckUserTraceNLog(_sorequest.TenantCode, _sorequest.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    // Parameters are serialized only when tracing is on. The result is stored in
                    // the field so the catch block can reuse it instead of serializing again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _sorequest);
                    // The logged name comes from reflection, for example
                    // "SchedulingController.GetAllServiceOrderSegments", so renaming the action
                    // changes the name that appears in the log.
                    NLogger.AddLogDetails(_sorequest.TenantCode, _sorequest.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The staging manager travels with the request, and Ok turns whatever the manager
                // returns into a 200 response body.
                var response = Ok(_schedulingManager.GetAllServiceOrderSegments(_sorequest, _stagingManager));
                if (_isEnableNlog)
                {
                    // This entry is written only after the manager returns. A failing call
                    // therefore leaves a start entry followed by an exception entry and no end
                    // entry.
                    NLogger.AddLogDetails(_sorequest.TenantCode, _sorequest.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant check, separate from the trace flag.
                // Failures can therefore be recorded even when tracing is off for the tenant or
                // the user.
                if (NLogger.CheckExceptionNLog(_sorequest.TenantCode, "api"))
                {
                    // When tracing was off, no start entry filled methodInput, so the parameters
                    // are serialized here. When tracing was on, the stored text is reused.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _sorequest);
                    }
                    // The exception and the current user are serialized together into
                    // exceptionData. That text is logged next to the message and stack trace.
                    string exceptionData = NLogger.GetSerializedData(ex, _sorequest.CurrentUser);
                    NLogger.AddLogDetails(_sorequest.TenantCode, _sorequest.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                // A bare throw rethrows the same exception object with its original stack trace,
                // so after logging the framework handles the failure as if it had not been caught
                // here.
                throw;
            }
        }

        /// <summary>
        /// Runs the same flow for manual allocation, but the body binds straight to an SORequest.
        /// Because this is a plain Controller, a body that cannot be bound leaves req null, and the
        /// first req.TenantCode read then throws inside the try. The catch reads req again, so that
        /// second NullReferenceException is the one that propagates.
        /// </summary>
        [Authorize]
        [HttpPost("manualAllocGetAllSOS")]
        public IActionResult ManualAllocGetAllSOS([FromBody] SORequest req)
        {
            try
            {
                // TenantCode and CurrentUser come straight from the bound model, and these same
                // two values key every log call in this action.
                bool _isEnableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Like the segment query, this action passes the staging manager and wraps the
                // result in Ok. The actions that follow return their models directly instead of an
                // IActionResult.
                var response = Ok(_schedulingManager.ManualAllocGetAllSOS(req, _stagingManager));
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the manager's EmployeeScheduling model directly for a TechRequest bound from the
        /// body. ASP.NET Core serializes the returned object with the JSON formatter that Produces
        /// selects.
        /// </summary>
        [Authorize]
        [HttpPost("getAllTechnicianAssignments")]
        public eService.Model.Transaction.EmployeeScheduling GetAllTechnicianAssignments([FromBody] TechRequest req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    // The serialized parameters here describe the TechRequest object, read through
                    // the reflection info of the running action.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Only the request goes to the manager, with no staging manager involved.
                var response = _schedulingManager.GetAllTechnicianAssignments(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                // The catch is reached for failures in the manager and also for failures in the
                // logging calls inside the try. A throwing start entry therefore skips the manager
                // call entirely.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the technician list for a TechRequest. The manager's list is serialized as a
        /// JSON array, and a null list comes back as an empty 204 response under ASP.NET Core's
        /// default null handling.
        /// </summary>
        [Authorize]
        [HttpPost("getAllTechnicians")]
        public List<eService.Model.Transaction.Employee> GetAllTechnicians([FromBody] TechRequest req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager receives the same TechRequest that GetAllTechnicianAssignments
                // receives, but the result here is a flat list of employees rather than a
                // scheduling model.
                var response = _schedulingManager.GetAllTechnicians(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Creates service order segment assignments. As in the segment query, the body is a
        /// dictionary whose "InsertSOSReqList" entry holds the request as JSON. That entry is
        /// parsed before the try block, so parse failures skip exception logging.
        /// </summary>
        [Authorize]
        [HttpPost("insertSOSAssignment")]
        public eService.Model.Transaction.InsertSOSRes InsertSOSAssignment([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The outer dictionary uses the default ordinal comparer, so the key must be spelled
            // "InsertSOSReqList" with exactly this casing.
            InsertSOSReqList _req = JsonConvert.DeserializeObject<InsertSOSReqList>(reqDictionary["InsertSOSReqList"].ToString());
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(_req.TenantCode, "api") && NLogger.CheckUserTraceNLog(_req.TenantCode, _req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    // The logged parameters are the parsed InsertSOSReqList, not the raw
                    // dictionary, so trace entries show the deserialized request.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The InsertSOSRes comes back unchanged. The controller maps no status of its own,
                // so the HTTP status is 200 unless the manager throws or returns null.
                var response = _schedulingManager.InsertSOSAssignment(_req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(_req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, _req.CurrentUser);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                } throw;
            }
        }

        /// <summary>
        /// The route InsertManualSOSAssignment maps to a method named
        /// InsertSOSAssignmentInDatabase. Log entries use the method name, so a search in the logs
        /// must use the C# name. The body carries a ManualAllocation as JSON under the
        /// "ManualAllocation" key.
        /// </summary>
        [Authorize]
        [HttpPost("InsertManualSOSAssignment")]
        public string InsertSOSAssignmentInDatabase([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Declared outside the try so it can be returned after the try. The catch ends in a
            // rethrow, so this empty starting value is never what the client receives.
            string employeeData = String.Empty;
            // Parsing happens outside the try, as in the other wrapped requests, so a missing key
            // or invalid JSON is not logged by the catch below.
            eService.Model.Transaction.ManualAllocation _manualAllocation = JsonConvert.DeserializeObject<eService.Model.Transaction.ManualAllocation>(reqDictionary["ManualAllocation"].ToString());
            try
            {
                // TenantCode and CurrentUser are properties of the parsed ManualAllocation. They
                // must therefore appear inside the JSON string, not as separate keys of the outer
                // dictionary.
                bool _isEnableNlog = NLogger.CheckEnableNLog(_manualAllocation.TenantCode, "api") && NLogger.CheckUserTraceNLog(_manualAllocation.TenantCode, _manualAllocation.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _manualAllocation);
                    NLogger.AddLogDetails(_manualAllocation.TenantCode, _manualAllocation.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager's string is captured here and returned after the try block rather
                // than from inside it.
                employeeData = _schedulingManager.InsertManualSOSAssignment(_manualAllocation);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(_manualAllocation.TenantCode, _manualAllocation.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // If the manager threw, employeeData still holds its empty starting value, but the
                // rethrow below keeps that value from reaching the client.
                if (NLogger.CheckExceptionNLog(_manualAllocation.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _manualAllocation);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, _manualAllocation.CurrentUser);
                    NLogger.AddLogDetails(_manualAllocation.TenantCode, _manualAllocation.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
            // Reached only when the try completes, because this action's catch block rethrows.
            return employeeData;
        }

        /// <summary>
        /// Updates assignments. Unlike the insert, this body binds straight to an InsertSOSReqList,
        /// so the two endpoints take the same model in different envelopes: wrapped under
        /// "InsertSOSReqList" for insert and bare for update.
        /// </summary>
        [Authorize]
        [HttpPost("updateSOSAssignment")]
        public eService.Model.Transaction.InsertSOSRes UpdateSOSAssignment([FromBody] InsertSOSReqList req)
        {
            try
            {
                // With direct binding, the tenant and user come from the bound list model's own
                // properties, not from dictionary keys.
                bool _isEnableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Returns the same InsertSOSRes type as the insert action, taken unchanged from
                // the manager.
                var response = _schedulingManager.UpdateSOSAssignment(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Deallocates using a single InsertSOSReq, not the list type, wrapped under the
        /// "InsertSOSReq" key. CheckStartedTask and CheckTaskStartStopOrders use the same envelope.
        /// </summary>
        [Authorize]
        [HttpPost("deallocateSOS")]
        public int DeallocateSOS([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The JSON under the key must match the single-request shape of InsertSOSReq. It is
            // parsed before logging begins.
            InsertSOSReq _req = JsonConvert.DeserializeObject<InsertSOSReq>(reqDictionary["InsertSOSReq"].ToString());
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(_req.TenantCode, "api") && NLogger.CheckUserTraceNLog(_req.TenantCode, _req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager's int becomes the JSON body as is.
                var response = _schedulingManager.DeallocateSOS(_req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(_req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, _req.CurrentUser);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Serves the service order map view. The body is a flat string dictionary: "TenantCode"
        /// and "CurrentUser" drive logging, and the whole dictionary goes to the manager unchanged.
        /// </summary>
        [Authorize]
        [HttpPost("getSOSDetailsMapView")]
        public List<eService.Model.Transaction.SOSMapView> GetSOSDetailsMapView([FromBody] Dictionary<string, string> req)
        {
            try
            {
                // The indexer throws KeyNotFoundException when "TenantCode" is absent. The catch
                // indexes the same key, which throws again, so the request fails with no exception
                // entry. A missing "CurrentUser" matters only when the tenant check returns true,
                // because otherwise && skips that lookup and the call proceeds.
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    // The serialized parameters are the raw dictionary, so trace entries show
                    // every key the client sent.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager receives the dictionary itself, not a typed model.
                var response = _schedulingManager.GetSOSDetailsMapView(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    // Exception data is tied to the "CurrentUser" value, which must be present
                    // here whenever the exception check passes.
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Serves the technician map view under the same dictionary contract as the service order
        /// map view. "TenantCode" is always required, and "CurrentUser" is required whenever the
        /// tenant checks pass.
        /// </summary>
        [Authorize]
        [HttpPost("getTechnicianDetailsMapView")]
        public List<eService.Model.Transaction.EmployeeMapView> GetTechnicianDetailsMapView([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The dictionary is forwarded as is, and the manager's EmployeeMapView list is
                // returned without change.
                var response = _schedulingManager.GetTechnicianDetailsMapView(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns Equipment records for the map view. The element type matches
        /// GetOtherEquipmentDetailsMapView, which calls a different manager method with the same
        /// input.
        /// </summary>
        [Authorize]
        [HttpPost("getEquipmentDetailsMapView")]
        public List<eService.Model.Transaction.Equipment> GetEquipmentDetailsMapView([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager alone decides which equipment appears. The controller adds only
                // logging around the call.
                var response = _schedulingManager.GetEquipmentDetailsMapView(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Takes the same inputs and returns the same output type as GetEquipmentDetailsMapView.
        /// Only the manager method it calls differs.
        /// </summary>
        [Authorize]
        [HttpPost("getOtherEquipmentDetailsMapView")]
        public List<eService.Model.Transaction.Equipment> GetOtherEquipmentDetailsMapView([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var response = _schedulingManager.GetOtherEquipmentDetailsMapView(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Looks up a service center address. Its user trace check passes CALL_FROM_COMMON instead
        /// of CALL_FROM_ESCHTR, so its tracing is decided under a different caller constant than
        /// the scheduler actions.
        /// </summary>
        [Authorize]
        [HttpPost("getServiceCenterAddress")]
        public ServiceCenter GetServiceCenterAddress([FromBody] Dictionary<string, string> req)
        {
            try
            {
                // Only the caller constant differs from the other dictionary actions. Exception
                // logging below still uses the same "api" tenant check.
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Returns a single ServiceCenter from the manager, serialized as a JSON object.
                var response = _schedulingManager.GetServiceCenterAddress(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns autocomplete data as a list of string lists. Like the service center lookup, it
        /// traces under CALL_FROM_COMMON.
        /// </summary>
        [Authorize]
        [HttpPost("GetAutoCompleteDetails")]
        public List<List<string>> GetAutoCompleteDetails([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The full dictionary is forwarded, so any search terms the client sends reach the
                // manager untouched.
                var response = _schedulingManager.GetAutoCompleteDetails(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Uses the same request and response shapes as GetAutoCompleteDetails, but calls the
        /// manager's GetAutoCompleteDetailsFromERP. The name in the logs is the action name,
        /// GetAutoCompleteDetailsERP, not the manager's.
        /// </summary>
        [Authorize]
        [HttpPost("GetAutoCompleteDetailsERP")]
        public List<List<string>> GetAutoCompleteDetailsERP([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var response = _schedulingManager.GetAutoCompleteDetailsFromERP(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
        /// <summary>
        /// Reads the default advance setup. The three DefAdvSetUp actions take the user from the
        /// "UserName" key, not "CurrentUser", so a client sending only "CurrentUser" fails with
        /// KeyNotFoundException whenever the tenant check passes.
        /// </summary>
        [Authorize]
        [HttpPost("GetDefAdvSetUp")]
        public string GetDefAdvSetUp([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager receives the full dictionary and returns a string, which becomes the
                // response body.
                var response = _schedulingManager.GetDefAdvSetUp(reqDictionary);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // The catch also reads "UserName", so exception entries name the same user as
                    // the trace entries.
                    string exceptionData = NLogger.GetSerializedData(ex, reqDictionary["UserName"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Stores a default advance setup from the same "TenantCode" and "UserName" dictionary and
        /// returns the manager's string.
        /// </summary>
        [Authorize]
        [HttpPost("InsertDefAdvSetUp")]
        public string InsertDefAdvSetUp([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Any fields of the setup being stored travel in the same flat dictionary as the
                // logging keys.
                var response = _schedulingManager.InsertDefAdvSetUp(reqDictionary);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, reqDictionary["UserName"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Deletes a default advance setup under the same contract as the get and insert actions,
        /// including the "UserName" key.
        /// </summary>
        [Authorize]
        [HttpPost("DeleteDefAdvSetUp")]
        public string DeleteDefAdvSetUp([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager's string result is returned unchanged.
                var response = _schedulingManager.DeleteDefAdvSetUp(reqDictionary);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, reqDictionary["UserName"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
        /// <summary>
        /// Returns the technician's actual execution records for a TechRequest. The route name
        /// differs from the manager method it calls, GetAcutalExecutionFromServiceTech.
        /// </summary>
        [Authorize]
        [HttpPost("GetTechnicianServiceOrders")]
        public List<eService.Model.Transaction.ActualExecution> GetTechnicianServiceOrders([FromBody] TechRequest request)
        {
            try
            {
                // The TechRequest's TenantCode and CurrentUser key logging, as in the other
                // technician queries.
                bool _isEnableNlog = NLogger.CheckEnableNLog(request.TenantCode, "api") && NLogger.CheckUserTraceNLog(request.TenantCode, request.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var response = _schedulingManager.GetAcutalExecutionFromServiceTech(request);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(request.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, request.CurrentUser);
                    NLogger.AddLogDetails(request.TenantCode, request.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }


        /// <summary>
        /// Returns the labor rate time unit as a string, using the standard "TenantCode" and
        /// "CurrentUser" dictionary and the scheduler caller constant.
        /// </summary>
        [Authorize]
        [HttpPost("GetLaborRateTimeUnit")]
        public string GetLaborRateTimeUnit([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The whole dictionary reaches the manager, which produces the string returned
                // here.
                var response = _schedulingManager.GetLaborRateTimeUnit(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
        /// <summary>
        /// Passes the InsertSOSReq parsed from the "InsertSOSReq" entry to the manager's
        /// CheckStartedTask and returns its int. As in DeallocateSOS, parsing happens before the
        /// try block.
        /// </summary>
        [HttpPost("CheckStartedTask")]
        public int CheckStartedTask([FromBody] Dictionary<string, string> reqDictionary)
        {
            InsertSOSReq _req = JsonConvert.DeserializeObject<InsertSOSReq>(reqDictionary["InsertSOSReq"].ToString());
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(_req.TenantCode, "api") && NLogger.CheckUserTraceNLog(_req.TenantCode, _req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The int result is returned unchanged as the response body.
                var response = _schedulingManager.CheckStartedTask(_req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(_req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, _req.CurrentUser);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
        /// <summary>
        /// Loads legend entries and returns a list of Legend models from the Common model namespace
        /// rather than the Transaction namespace.
        /// </summary>
        [HttpPost("LoadLegends")]
        public List<eService.Model.Common.Legend> LoadLegends([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The dictionary is forwarded to the manager, and its list comes back without
                // filtering.
                var response = _schedulingManager.LoadLegends(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns a string dictionary from the manager for an InsertSOSReq sent in the usual
        /// "InsertSOSReq" envelope.
        /// </summary>
        [HttpPost("CheckTaskStartStopOrders")]
        public Dictionary<string, string> CheckTaskStartStopOrders([FromBody] Dictionary<string, string> reqDictionary)
        {
            InsertSOSReq _req = JsonConvert.DeserializeObject<InsertSOSReq>(reqDictionary["InsertSOSReq"].ToString());
            // This empty dictionary is overwritten by the manager's result before the return
            // inside the try. The catch rethrows, so the initial value is never sent.
            Dictionary<string, string> response = new Dictionary<string, string>();
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(_req.TenantCode, "api") && NLogger.CheckUserTraceNLog(_req.TenantCode, _req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The assignment replaces the starting dictionary, so a null from the manager
                // would be returned as null.
                response = _schedulingManager.CheckTaskStartStopOrders(_req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(_req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), _req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, _req.CurrentUser);
                    NLogger.AddLogDetails(_req.TenantCode, _req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }
        /// <summary>
        /// Inserts assignments from an AssignmentRequest. Logging takes its user from the CreatedBy
        /// property rather than CurrentUser, so the trace check and every entry are keyed by the
        /// creator.
        /// </summary>
        [Authorize]
        [HttpPost("InsertAssignments")]
        public List<eService.Model.Transaction.AssignmentResponse> InsertAssignments([FromBody] eService.Model.Transaction.AssignmentRequest req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CreatedBy, LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The manager returns one AssignmentResponse list, which is sent unchanged.
                var response = _schedulingManager.InsertAssignments(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    // CreatedBy is also the user passed when exception data is serialized, keeping
                    // exception entries consistent with the trace entries.
                    string exceptionData = NLogger.GetSerializedData(ex, req.CreatedBy);
                    NLogger.AddLogDetails(req.TenantCode, req.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the manager's string for IsEnableExecutingSC under the standard dictionary
        /// contract with "TenantCode" and "CurrentUser".
        /// </summary>
        [Authorize]
        [HttpPost("IsEnableExecutingSC")]
        public string IsEnableExecutingSC([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool _isEnableNlog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (_isEnableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The whole dictionary reaches the manager, and its string becomes the response
                // body.
                var response = _schedulingManager.IsEnableExecutingSC(req);
                if (_isEnableNlog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return response;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string exceptionData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionData);
                }
                throw;
            }
        }

    }
}
