/*
 * Exposes the warranty lookup for equipment. The POST body is read as a string dictionary and
 * passed whole to EquipmentManager.GetWarranty, whose SegmentDetailsList result is returned as
 * JSON. Start, end and exception logging surround the call, keyed by the body's TenantCode and
 * CurrentUser, and any exception is rethrown after logging.
 */
using eService.Common;
using eService.Equipment;
using eService.Model.Common;
using eService.Logging;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/Equipment")]

    public class EquipmentController : Controller
    {
        private EquipmentManager _EquipManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the dictionary serialized in the trace step, so the catch block can reuse it
        /// instead of serializing it again.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public EquipmentController(EquipmentManager EquipManager, IDistributedCache distributedCache)
        {
            _EquipManager = EquipManager;
            _distributedCache = distributedCache;
            NLogger nlogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Only TenantCode and CurrentUser are read here, and both must be present. Every other key
        /// is left for the manager to interpret.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetWarranty")]
        public SegmentDetailsList GetWarranty([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                // The user trace check passes CALL_FROM_BOTH. Tracing needs both the tenant API
                // switch and the user switch to be on.
                bool trace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                var model = _EquipManager.GetWarranty(reqDictionary);
                if(trace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch(Exception ex)
            {
                // Exceptions are logged when the tenant's exception logging is enabled, whether or
                // not tracing was on, and are then rethrown unchanged.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }
    }
}
