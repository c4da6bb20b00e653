/*
 * Exposes two authorized endpoints under api/Common that list the companies for a tenant and user,
 * and the service centers for a request dictionary, by delegating to CommonManager. Each wraps the
 * manager call in the same tracing: start and end entries when tenant API logging and user tracing
 * under CALL_FROM_COMMON are both on, and an exception entry followed by a rethrow when the
 * tenant's exception logging is on. The company list reads tenant and user from the URL path,
 * while the service center list reads TenantCode and CurrentUser keys from the JSON body.
 */
using System;
using System.Collections.Generic;
using eService.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

using eService.Model;
using Microsoft.AspNetCore.Authorization;
using eService.Logging;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Data.Common;

namespace eService.WebAPI.Controllers
{
    [Produces("application/json")]
    [Route("api/Common")]
    public class CommonController : Controller
    {
        /// <summary>
        /// Injected manager that produces both lists; results pass through unchanged.
        /// </summary>
        eService.Core.CommonManager _commonManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized parameters, set by a start entry and reused by the exception entry so they
        /// are built only when still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "API";
        public CommonController(eService.Core.CommonManager commonManager, IDistributedCache distributedCache)
        {
            _commonManager = commonManager;
            _distributedCache = distributedCache;
            NLogger log = new NLogger(_distributedCache);
        }

        [Authorize]
        [HttpGet]
        [Route("getCompanyList/{tenantCode}/{currentUser}")]
        public List<Model.Common.Company> GetCompanyList([FromRoute] string tenantCode, [FromRoute] string currentUser)
        {
            List<Model.Common.Company> companyList;
            try
            {
                // Computed once so start and end entries pair up; user tracing is checked only
                // when tenant API logging is on.
                bool logEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (logEnabled)
                {
                    // Passes the two route values separately, so the logged parameters list each
                    // one.
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                companyList = _commonManager.GetCompanyList(tenantCode, currentUser);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Uses the route tenant, so this check cannot fail for a missing key the way the
                // body-based actions can.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Empty means no start entry ran, so the parameters are serialized here for
                    // the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    string objSerialized = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                // Rethrows the original exception with its stack trace after logging.
                throw;
            }

            return companyList;
        }

        [Authorize]
        [HttpPost]
        [Route("getServiceCenterList")]
        public List<Model.Common.ServiceCenter> GetServiceCenterList([FromBody] Dictionary<string, string> reqDictionary)
        {
            // Starts as null, but the catch always rethrows, so a null from here never reaches the
            // caller.
            List<Model.Common.ServiceCenter> conCompList = null;
            try
            {
                // Reads the user from the CurrentUser key, not UserName; a body without
                // CurrentUser or TenantCode throws KeyNotFoundException here.
                bool logEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (logEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The whole body dictionary goes to the manager, which decides which other keys it
                // needs.
                conCompList = _commonManager.GetServiceCenterList(reqDictionary);

                if (logEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging is gated only by the tenant switch, not by user tracing.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), reqDictionary);
                    }
                    string objSerialized = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), objSerialized);
                }
                // Rethrown after logging so the failure still reaches the caller.
                throw;
            }
            return conCompList;
        }
    }
}
