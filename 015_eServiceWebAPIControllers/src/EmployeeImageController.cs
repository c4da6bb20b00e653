/*
 * Exposes employee image operations over HTTP: listing a page of images, uploading images,
 * deleting one image by id, and fetching one employee's image. Each action reads its inputs from
 * the JSON body, hands them to the injected EmployeeImageManager and returns the manager's result
 * as JSON. Every action wraps that call in the same logging. When API logging is on for the tenant
 * and tracing is on for the user, it writes a start entry with the serialized arguments and an end
 * entry after success. On any exception it writes an exception entry if the tenant allows it, then
 * rethrows. The methodInput field carries the serialized arguments from the trace step into the
 * catch block.
 */
using eService.Common;
using eService.Data.Common;
using eService.Master;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Request;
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
    [Route("api/EmployeeImage")]
    public class EmployeeImageController : Controller
    {
        /// <summary>
        /// Injected by the container; every action delegates its actual work to this manager.
        /// </summary>
        private EmployeeImageManager _employeeImageManager;
        private IOptions<DefaultSetting> _defaultSetting;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized action arguments, filled on the trace path so the catch block can reuse them.
        /// When tracing was off it is still empty, and the catch block serializes the arguments
        /// itself. As an instance field, a value written by one action call stays visible to later
        /// calls on the same controller instance.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Source label written with every log entry from this controller.
        /// </summary>
        string source = "API";

        /// <summary>
        /// Dependencies come from ASP.NET Core dependency injection. An NLogger is constructed from
        /// the distributed cache before any action runs, and the actions then call only NLogger's
        /// static members.
        /// </summary>
        public EmployeeImageController(IOptions<DefaultSetting> defaultSetting, EmployeeImageManager employeeImageManager, IDistributedCache distributedCache)
        {
            var config = new DefaultConfig(defaultSetting);
            _defaultSetting = defaultSetting;
            _employeeImageManager = employeeImageManager;
            _distributedCache = distributedCache;
            NLogger nlogger = new NLogger(_distributedCache);
        }

        /// <summary>
        /// Returns one page of employee images. Every key read below must be present in the body,
        /// or the dictionary indexer throws KeyNotFoundException: TenantCode, CurrentUser,
        /// PageIndex, PageSize, SearchCriteria, Sorting, SortOrder, Company, ServiceCenter and
        /// SearchType.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetEmployeeImages")]
        public List<EmployeeImageView> GetEmployeeImages([FromBody] Dictionary<string, string> req)
        {
            try
            {
                // The && short-circuits, so the per-user trace check runs only when API logging is
                // on for the tenant. Both must be true for the start and end entries to be
                // written.
                bool trace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    // The logged method name is built by reflection as type name, a dot and method
                    // name, for example EmployeeImageController.GetEmployeeImages.
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // PageIndex and PageSize arrive as strings and go through Convert.ToInt32. "3"
                // becomes 3, a null value becomes 0, and text such as "abc" throws
                // FormatException, which lands in the catch block below.
                var model = _employeeImageManager.GetEmployeeImages(req["TenantCode"], Convert.ToInt32(req["PageIndex"]), Convert.ToInt32(req["PageSize"]),
                    req["SearchCriteria"], req["Sorting"], req["SortOrder"], req["Company"], req["ServiceCenter"], req["CurrentUser"], req["SearchType"]);
                // The end entry is written only on success; a failing call skips it and produces
                // an exception entry instead.
                if(trace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return model;
            }
            catch (Exception ex)
            {
                // Exception logging is gated only by the tenant setting, not by the per-user trace
                // check, so failures are recorded even when tracing was off.
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    // An empty methodInput means the trace step did not serialize the arguments,
                    // so they are serialized here to go with the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, req["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // still sees the failure after it is logged.
                throw;
            }
        }

        /// <summary>
        /// Uploads the images in the body and returns the integer the manager gives back. The route
        /// is UploadImages although the method is named AddImage.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("UploadImages")]
        public int AddImage([FromBody]ImageRequestModel model)
        {
            try
            {
                // The tenant and user for the log checks come from the request model's TenantCode
                // and CurrentUser properties rather than from dictionary keys.
                bool trace = NLogger.CheckEnableNLog(model.TenantCode, "api") && NLogger.CheckUserTraceNLog(model.TenantCode, model.CurrentUser, LoggingConstants.CALL_FROM_AD);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), model);
                    NLogger.AddLogDetails(model.TenantCode, model.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Passes the image list, the User value and the tenant and current-user pair from
                // the model. The returned integer becomes the response unchanged.
                var savedid = _employeeImageManager.UploadImage(model.EmployeeImages, model.User, model.TenantCode, model.CurrentUser);
                if (trace)
                {
                    NLogger.AddLogDetails(model.TenantCode, model.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return savedid;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(model.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), model);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, model.CurrentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(model.TenantCode, model.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Deletes one image through the route ClearImage. The body must contain the keys
        /// TenantCode, CurrentUser, ImageId and User.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("ClearImage")]
        public int DeleteImage([FromBody]Dictionary<string, string> deletemodel)
        {
            try
            {
                bool trace = NLogger.CheckEnableNLog(deletemodel["TenantCode"], "api") && NLogger.CheckUserTraceNLog(deletemodel["TenantCode"], deletemodel["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), deletemodel);
                    NLogger.AddLogDetails(deletemodel["TenantCode"], deletemodel["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // ImageId goes through Convert.ToInt32 before reaching the manager, so "42"
                // becomes 42 and a null value becomes 0.
                var savedid = _employeeImageManager.DeleteImage(Convert.ToInt32(deletemodel["ImageId"]), deletemodel["User"], deletemodel["TenantCode"], deletemodel["CurrentUser"]);
                if (trace)
                {
                    NLogger.AddLogDetails(deletemodel["TenantCode"], deletemodel["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return savedid;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(deletemodel["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), deletemodel);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, deletemodel["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(deletemodel["TenantCode"], deletemodel["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Fetches one employee's image. UserId, TenantCode, EmployeeCode and CurrentUser are
        /// required keys. Company and ServiceCenter are optional and are replaced by empty strings
        /// when absent.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetImageByEmployeeCode")]
        public EmployeeImageView GetImageByEmployeeCode([FromBody] Dictionary<string, string> req)
        {
            try
            {
                bool trace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (trace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                        source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                EmployeeImageView employeeImage = new EmployeeImageView();
                // Branches on which optional keys exist. With both Company and ServiceCenter, both
                // are passed; with only Company, ServiceCenter becomes empty; otherwise both are
                // empty. A body that holds ServiceCenter but no Company falls to the last branch,
                // so its ServiceCenter is not used. For example, {Company: "C1"} reaches the
                // manager as ("C1", "").
                if (req.ContainsKey("Company") && req.ContainsKey("ServiceCenter"))
                {
                    employeeImage = _employeeImageManager.GetEmployeeImage(req["UserId"], req["TenantCode"], req["EmployeeCode"], req["CurrentUser"], req["Company"], req["ServiceCenter"]);
                }
                else if (req.ContainsKey("Company"))
                {
                    employeeImage = _employeeImageManager.GetEmployeeImage(req["UserId"], req["TenantCode"], req["EmployeeCode"], req["CurrentUser"], req["Company"], string.Empty);
                }
                else
                {
                    employeeImage = _employeeImageManager.GetEmployeeImage(req["UserId"], req["TenantCode"], req["EmployeeCode"], req["CurrentUser"], string.Empty, string.Empty);
                }
                if (trace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                         source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return employeeImage;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string strSerialiedData = NLogger.GetSerializedData(ex, req["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerialiedData);
                }
                throw;
            }
        }
    }
}
