/*
 * Serves four authorized POST endpoints that hand a string dictionary from the request body to
 * ComServCentrManager. They return companies, service centers, or a single default company and
 * service center view model. Each action first decides once whether tracing is on for the tenant
 * and user, then writes a start entry with the serialized input, calls the manager and writes an
 * end entry. On any exception it writes an exception entry and rethrows. Every request body must
 * carry TenantCode and CurrentUser, because both the try and the catch blocks index those keys
 * directly.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using eService.Master;
using eService.Data.Common;
using eService.Logging;
using M = eService.Model.Master;
using System.Reflection;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using eService.Model.Common;
using Mo = eService.Model.Common;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// The class derives from no base type. ASP.NET Core still treats it as a controller because of
    /// its Controller name suffix, but the Controller base helpers are not available to its
    /// actions.
    /// </summary>
    [Produces("application/json")]
    [Route("api/ComServCentr")]
    public class CompAndServCentrDetailController
    {
        /// <summary>
        /// The single manager behind all four actions; each action forwards the whole dictionary to
        /// it unchanged.
        /// </summary>
        private ComServCentrManager _comServCentrManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Shared by every action on the instance. It stays empty unless a start entry or an
        /// exception path fills it, and the catch blocks test for empty so the input is not
        /// serialized twice.
        /// </summary>
        string methodInput = string.Empty;
        string source = "API";

        public CompAndServCentrDetailController(IOptions<DefaultSetting> defaultSetting, ComServCentrManager compServCentrManager,
            IDistributedCache distributedCache)
        {
            // The DefaultConfig object built here is not stored, so any effect it has comes from
            // its constructor running before this instance serves an action.
            new DefaultConfig(defaultSetting);            
            _comServCentrManager = compServCentrManager;
            _distributedCache = distributedCache;
            // The NLogger instance is discarded as well; the actions reach logging only through
            // static NLogger members.
            new NLogger(_distributedCache);
        }

        [Authorize]     
        [HttpPost]
        [Route("GetCompanyByUser")]
        public List<Mo.Company> GetCompanyByUser([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                // && short-circuits, so when API logging is off for the tenant, the per-user trace
                // check never runs and status stays false for both the start and end entries.
                var status = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);                
                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // The logged name joins the declaring type name and the method name, giving
                    // CompAndServCentrDetailController.GetCompanyByUser.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // If the manager throws, no end entry is written and the exception entry stands in
                // its place.
                var method = _comServCentrManager.GetCompanyByUser(reqDictionary);
                if (status)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex) 
            {
                // Exception logging is checked on its own rather than through status. Failures are
                // therefore recorded even when start and end tracing is off for this user.
                if(NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // An empty value here means tracing was off and the start entry never
                    // serialized the input. With tracing on, the value from the try block is
                    // reused.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // Rethrows with the original stack trace, so the logging above never swallows the
                // failure.
                throw;
            }
        }
    

        [Authorize]       
        [HttpPost]
        [Route("GetServiceCentersByUser")]
        public List<Mo.ServiceCenter> GetServiceCentersByUser([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Same tracing decision as GetCompanyByUser; only the manager call and the return
                // type differ.
                var status = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);                
                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The list goes to the response as returned; nothing is filtered or sorted in the
                // controller.
                var method = _comServCentrManager.GetServiceCentersByUser(reqDictionary);
                if (status)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                // Only the tenant-level exception setting is checked here; the user trace check is
                // not repeated.
                if(NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    // The entry carries the serialized input, the exception message, the stack
                    // trace, and NLogger's serialized form of the exception built from ex and
                    // CurrentUser.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                throw;
            }
        }
    


        [Authorize]        
        [HttpPost]
        [Route("GetServiceCenterList")]
        public List<Mo.ServiceCenter> GetServiceCenterList([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Evaluated before the manager call, so a change in logging settings during the
                // call cannot split the start and end entries.
                var status = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // GetServiceCenterList and GetServiceCentersByUser return the same ServiceCenter
                // type, but they call different manager methods with the same dictionary.
                var method = _comServCentrManager.GetServiceCenterList(reqDictionary);
                if (status)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                if(NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    // The exception entry leaves the fourth detail argument empty, just as the
                    // start and end entries do.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                throw;
            }
        }
    

        [Authorize]        
        [HttpPost]
        [Route("GetDefaultCompSerCenterUser")]
        public M.CompSCAppConViewModel GetDefaultCompSerCenterUser([FromBody]Dictionary<string, string> reqDictionary)
        {
            try
            {
                var status = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                                if (status)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Any extra keys the manager reads come from the same request body as TenantCode
                // and CurrentUser, because the dictionary is passed through untouched.
                var method = _comServCentrManager.GetDefaultCompSerCenterUser(reqDictionary);
                if (status)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return method;
            }
            catch (Exception ex)
            {
                if(NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serilizedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizedData);
                }
                // The caller receives the manager's original exception once the log entry has been
                // attempted.
                throw;
            }
        }
    
  }
}
