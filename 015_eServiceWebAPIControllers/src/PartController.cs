/*
 * Exposes three POST endpoints under api/Part. Each takes a JSON string dictionary, passes its
 * values to the injected PartManager and returns the manager's result as JSON. Every action wraps
 * that call in the same logging sequence. It checks the tenant and user trace switches through
 * static NLogger calls, writes a start entry with the serialized inputs, calls the manager and
 * writes an end entry. On any exception it writes an exception entry, if exception logging is on
 * for the tenant, and then rethrows. The methodInput field carries the serialized inputs from the
 * start entry into the catch block.
 */
using eService.Logging;
using eService.Model.Common;
using eService.Model.Part;
using eService.Part;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/Part")]
    public class PartController : Controller
    {
        /// <summary>
        /// Business layer that every action hands its data work to; the controller itself only
        /// reads request keys and logs.
        /// </summary>
        private PartManager _partManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized request once a start entry has been written, so the catch block can
        /// reuse it; it stays empty when tracing was off, and the catch block then serializes the
        /// request itself.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Origin label passed to every log entry this controller writes.
        /// </summary>
        private string source = "API";

        #region Constructor
        public PartController(PartManager partManager, IDistributedCache distributedCache)
        {
            _partManager = partManager;
            _distributedCache = distributedCache;
            // Builds an NLogger from the injected cache; the actions themselves call only static
            // NLogger members.
            NLogger nLogger = new NLogger(_distributedCache);
        }
        #endregion Constructor

        #region Actions
        /// <summary>
        /// Expects the keys TenantCode, Company, PartCode and CurrentUser; the dictionary indexer
        /// throws KeyNotFoundException for a missing key, and that exception lands in the catch
        /// block below.
        /// </summary>
        [HttpPost]
        [Route("GetInventories")]
        public List<Inventory> GetInventories([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Start and end entries are written only when API logging is enabled for the
                // tenant and tracing is enabled for the user; && skips the user check when the
                // tenant check fails, and the flag is computed once so both entries are written as
                // a pair or not at all.
                bool isNlogFileExists = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                // Values are passed by position, so their order has to match
                // PartManager.GetInventories' parameters.
                List<Inventory> listResult = _partManager.GetInventories(reqDictionary["TenantCode"], reqDictionary["Company"], reqDictionary["PartCode"], reqDictionary["CurrentUser"]);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return listResult;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of the trace flag, so
                // failures can be recorded even when start and end entries were not.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    string exceptionDetail = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // framework's error handling still receives it after logging.
                throw;
            }
        }

        /// <summary>
        /// Same logging pattern as GetInventories, with an extra WarehouseCode key passed to the
        /// manager between PartCode and CurrentUser.
        /// </summary>
        [HttpPost]
        [Route("GetInventoriesByLocation")]
        public List<InventoryByLocation> GetInventoriesByLocation([FromBody] Dictionary<string, string> request)
        {
            try
            {
                bool isNlogFileExists = NLogger.CheckEnableNLog(request["TenantCode"], "api") && NLogger.CheckUserTraceNLog(request["TenantCode"], request["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                        "", "", "", "");
                }

                List<InventoryByLocation> listResult = _partManager.GetInventoriesByLocation(request["TenantCode"], request["Company"], request["PartCode"], request["WarehouseCode"], request["CurrentUser"]);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return listResult;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(request["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), request);
                    string exceptionDetail = NLogger.GetSerializedData(ex, request["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }

        /// <summary>
        /// Same logging pattern, but the whole dictionary goes to the manager, so any keys it needs
        /// beyond TenantCode and CurrentUser are read there.
        /// </summary>
        [HttpPost]
        [Route("GetServiceOrderParts")]
        public SegmentDetailsList GetServiceOrderParts([FromBody] Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Passes CALL_FROM_ESCHTR to the user trace check where the inventory actions pass
                // CALL_FROM_BOTH, so this endpoint's tracing is decided against that constant
                // instead.
                bool isNlogFileExists = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);

                if (isNlogFileExists)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput,
                                      "", "", "", "");
                }

                SegmentDetailsList result = _partManager.GetServiceOrderParts(reqDictionary);

                if (isNlogFileExists)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "",
                                                    "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    string exceptionDetail = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput,
                                                  "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
        }
        #endregion Actions
    }
}
