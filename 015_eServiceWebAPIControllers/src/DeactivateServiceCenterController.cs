/*
 * Exposes two authorized POST endpoints that take a string dictionary from the JSON body and pass
 * it unchanged to DeactivateServiceCenterManager, returning the manager's result as JSON. Each
 * action wraps the manager call in the same NLogger pattern. A tenant check and a user check
 * decide whether start and end entries are written. A separate tenant check decides whether a
 * failure is logged before the exception is rethrown. The methodInput field carries the parameters
 * serialized for the start entry into the catch block, so they are serialized at most once per
 * call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using eService.Data;
using eService.Model;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using eService.Logging;
using System.Reflection;
using Microsoft.AspNetCore.Authorization;

using eService.Master;


namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// The class route and the action route combine into paths such as
    /// api/DeactivateServiceCenter/GetMappedEmployees, and Produces makes the responses JSON.
    /// </summary>
    [Produces("application/json")]
    [Route("api/DeactivateServiceCenter")]
    public class DeactivateServiceCenterController: Controller
    {
        private DeactivateServiceCenterManager _Manager;
        private readonly IDistributedCache _distributedCache;

        //****Logger implementation******//
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source of every log entry these actions write.
        /// </summary>
        private string source = "API";

        public DeactivateServiceCenterController(DeactivateServiceCenterManager Manager, IDistributedCache distributedCache)
        {
            _Manager = Manager;
            _distributedCache = distributedCache;

            //Added for logger
            NLogger eventcache = new NLogger(_distributedCache);
        }

        [Authorize]
        [HttpPost]
        [Route("GetMappedEmployees")]
        public List<EmployeeSCDetails> GetMappedEmployees([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<EmployeeSCDetails> List;
            try
            {
                // Start and end entries need API logging on for the tenant and tracing on for
                // CurrentUser under CALL_FROM_AD. The && skips the user check when the tenant
                // check fails. The request must carry TenantCode and CurrentUser keys, or the
                // indexer throws KeyNotFoundException.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                    LoggingConstants.CALL_FROM_AD);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name is DeclaringType.Name plus the method name, e.g.
                    // DeactivateServiceCenterController.GetMappedEmployees.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name+"."+MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                List = _Manager.GetMappedEmployeeList(reqDictionary);
                if (isEnableLogging)
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, otherInfo: "");
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of user tracing, so a
                // failure can be logged even when no start entry was written.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // An empty methodInput means the start entry was skipped, so the parameters
                    // still have to be serialized here.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    var serviceException = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serviceException);
                }

                // A bare throw keeps the original stack trace for the caller. Because the catch
                // always rethrows, List is assigned whenever the return is reached.
                throw;
            }
            
            return List;
        }

        [Authorize]
        [HttpPost]
        [Route("DeactivateServiceCenter")]
        public int DeactivateServiceCenter([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The initial 0 is never returned on its own: the manager call either assigns result
            // or throws.
            int result = 0;

            try
            {
                // This is the same gate as in GetMappedEmployees but with CALL_FROM_BOTH as the
                // trace scope, so the set of traced users can differ between the two actions.
                var isEnableLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"],
                    LoggingConstants.CALL_FROM_BOTH);
                if (isEnableLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                result = _Manager.DeactivateServiceCenter(reqDictionary);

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

    }
}
