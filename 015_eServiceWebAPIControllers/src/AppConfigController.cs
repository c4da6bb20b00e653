/*
 * Exposes HTTP endpoints that read and change a tenant's application configuration, send a test
 * mail, manage configuration groups and clear cached data, handing each job to the injected
 * AppConfigManager. Every action wraps that call the same way. It decides once whether tracing is
 * on for the tenant and user, writes a start entry with the serialized parameters, calls the
 * manager and writes an end entry. On any exception it writes an exception entry, if exception
 * logging is on for the tenant, and then rethrows. The methodInput field links the try and catch
 * halves, so parameters already serialized for the start entry are reused rather than built again.
 */
using eService.Data.Common;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Every action is a POST except Delete, and all of them return the manager's result as JSON.
    /// The tenant code and acting user come from dictionary keys, route values or the first list
    /// element, depending on the action, and each action names its own key for the user.
    /// </summary>
    [Route("api/AppConfig")]
    [Produces("application/json")]
    public class AppConfigController : Controller
    {
        #region Private Members
        /// <summary>
        /// Injected by the container and assigned once in the constructor; all business work and
        /// data access go through it.
        /// </summary>
        private AppConfigManager _appConfigManager;
        /// <summary>
        /// Used directly only by ClearCache to remove cached entries, and also handed to the
        /// NLogger constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        #endregion
        #region Constructors
        /// <summary>
        /// Neither the DefaultConfig nor the NLogger built here is stored, so whatever setup they
        /// perform happens inside their constructors.
        /// </summary>
        public AppConfigController(IOptions<DefaultSetting> defaultSetting, AppConfigManager appConfigManager, IDistributedCache distributedCache)
        {
            eService.Data.Common.DefaultConfig DConfig = new DefaultConfig(defaultSetting);
            _appConfigManager = appConfigManager;
            _distributedCache = distributedCache;
            NLogger nlogger = new NLogger(_distributedCache);
        }
        #endregion
        #region String Constant Declaration Section
        /// <summary>
        /// Starts empty for each controller instance. In every action, the catch block treats an
        /// empty value as "parameters not yet serialized" and builds them itself; otherwise it
        /// reuses the string produced for the start entry.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry written by this controller.
        /// </summary>
        string source = "API";
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns all configuration entries for the tenant and user given by the TenantCode and
        /// CurrentUser keys. Both keys are required: a missing key throws KeyNotFoundException
        /// before the manager is called.
        /// </summary>
        [Authorize]
        [Route("GetAppConfig")]
        [HttpPost]
        public List<ApplicationConfiguration> GetAppConfig([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<ApplicationConfiguration> appConfigs;
            try
            {
                // && short-circuits, so the per-user trace check runs only when API logging is
                // enabled for the tenant. The result is computed once and reused for the end
                // entry, so both entries follow the same decision.
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);                
                if (isLoggingEnabled)
                {
                    // Serialization of the parameters happens only when tracing is on, which keeps
                    // the cost off untraced calls.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The list comes back unchanged; this action only adds logging around it.
                appConfigs = _appConfigManager.GetAllAppConfig(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant-level switch, separate from the trace
                // decision, so exceptions can be recorded even when start and end entries are not.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // An empty value means tracing was off, or the failure came before
                    // serialization, so the input is serialized here for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    // This overload takes no user, unlike the ones used by Edit, TestMail and the
                    // later actions.
                    string serializedData = NLogger.GetSerializedData(ex);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // A bare throw keeps the original stack trace, so the caller gets the same failure
                // after it has been logged.
                throw;
            }
            return appConfigs;
        }

        /// <summary>
        /// Same flow and required keys as GetAppConfig, but it calls the manager's login-time
        /// lookup. It has no Authorize attribute of its own.
        /// </summary>
        [Route("GetAppConfigOnLogin")]
        [HttpPost]
        public List<ApplicationConfiguration> GetAppConfigOnLogin([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<ApplicationConfiguration> appConfigs;
            try
            {
                // Like GetAppConfig, it passes CALL_FROM_COMMON to the trace check, while every
                // later action passes CALL_FROM_AD.
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The tenant and user are passed exactly as sent in the request body.
                appConfigs = _appConfigManager.GetAppConfigOnLogin(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return appConfigs;
        }
        /// <summary>
        /// Saves a batch of configuration entries and returns the list the manager produces. The
        /// first element supplies the tenant and user for the whole batch.
        /// </summary>
        [Authorize]
        [Route("Edit")]
        [HttpPost]
        public IList<ApplicationConfiguration> Edit([FromBody] IList<ApplicationConfiguration> appConfig)
        {
            IList<ApplicationConfiguration> appConfigList;
            try
            {
                // The trace check uses the tenant and ModifiedBy of element 0, so an empty list
                // throws ArgumentOutOfRangeException here, inside the try.
                bool isLoggingEnabled = NLogger.CheckEnableNLog(appConfig[0].TenantCode, "api") && NLogger.CheckUserTraceNLog(appConfig[0].TenantCode, appConfig[0].ModifiedBy, LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfig);
                    NLogger.AddLogDetails(appConfig[0].TenantCode, appConfig[0].ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The whole list is passed along with the first element's tenant and user. Entries
                // that carry a different tenant are not checked at this level.
                appConfigList = _appConfigManager.Edit(appConfig, appConfig[0].TenantCode, appConfig[0].ModifiedBy);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(appConfig[0].TenantCode, appConfig[0].ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(appConfig[0].TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfig);
                    }
                    // This overload also receives the modifying user with the exception.
                    string serializedData = NLogger.GetSerializedData(ex, appConfig[0].ModifiedBy);
                    NLogger.AddLogDetails(appConfig[0].TenantCode, appConfig[0].ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return appConfigList;
        }

        /// <summary>
        /// Removes one configuration entry. All three inputs come from route segments, so no
        /// request body is read, and nothing is returned.
        /// </summary>
        [Authorize]
        [Route("Delete/{appConfigId}/{tenantCode}/{currentUser}")]
        [HttpGet]
        public void Delete([FromRoute] int appConfigId, [FromRoute] string tenantCode, [FromRoute] string currentUser)
        {
            try
            {
                bool isLoggingEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    // The three route values are serialized in the order they appear in the
                    // signature.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // No result comes back; the client sees success only if no exception is thrown.
                _appConfigManager.Delete(appConfigId, tenantCode, currentUser);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigId, tenantCode, currentUser);
                    }
                    string serializedData = NLogger.GetSerializedData(ex);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }

        }

        /// <summary>
        /// Sends a test mail using the settings in the request and returns the manager's response
        /// dictionary. All sixteen keys read below must be present, or KeyNotFoundException is
        /// thrown before any mail is attempted.
        /// </summary>
        [Authorize]
        [Route("TestMail")]
        [HttpPost]
        public Dictionary<string, string> TestMail([FromBody] Dictionary<string, string> reqDictionary)
        {
            Dictionary<string, string> response = new Dictionary<string, string>();
            try
            {
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    // The logged parameters come from a masked copy, while the real dictionary,
                    // with the actual password and secret, still goes to the manager below.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), MaskMailSecrets(reqDictionary));
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Values are passed positionally as strings. Calling ToString on a string returns
                // the same value, and a null value would throw NullReferenceException. The keys
                // tenantId and ClientId differ in case from other keys, and dictionary lookup here
                // is case-sensitive.
                response = _appConfigManager.TestMail(reqDictionary["TenantCode"].ToString(), reqDictionary["isSSL"].ToString(), reqDictionary["From"].ToString(), reqDictionary["UserName"].ToString(), reqDictionary["Password"].ToString(), reqDictionary["EmailId"].ToString(), reqDictionary["Host"].ToString(), reqDictionary["Port"].ToString(), reqDictionary["CurrentUser"], reqDictionary["ISSMTPAuth"], reqDictionary["ClientId"], reqDictionary["tenantId"], reqDictionary["ClientSecretKey"], reqDictionary["Culture"], reqDictionary["Company"], reqDictionary["ServCntr"]);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), MaskMailSecrets(reqDictionary));
                    }
                    // The exception entry is also masked, because methodInput is built through
                    // MaskMailSecrets in both places.
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return response;
        }

        /// <summary>
        /// Builds a copy of the request with its credentials hidden, for logging only. For example,
        /// {"UserName":"u","Password":"p1"} becomes {"UserName":"u","Password":"****"}, and the
        /// caller's dictionary still holds "p1".
        /// </summary>
        private static Dictionary<string, string> MaskMailSecrets(Dictionary<string, string> reqDictionary)
        {
            // The copy constructor takes the source's entries and default key comparer, so
            // overwriting values here never touches the request the manager receives.
            Dictionary<string, string> masked = new Dictionary<string, string>(reqDictionary);
            // Keys are replaced only when present, so a request without a secret gets no added
            // "****" entry.
            if (masked.ContainsKey("Password")) masked["Password"] = "****";
            if (masked.ContainsKey("ClientSecretKey")) masked["ClientSecretKey"] = "****";
            return masked;
        }

        #region App Configuration
        /// <summary>
        /// Passes the whole request dictionary to the manager and returns the company and
        /// service-center details it gives back. This action takes the acting user from the
        /// CreatedBy key, not CurrentUser.
        /// </summary>
        [Authorize]
        [Route("UpdateAppSettings")]
        [HttpPost]
        public List<MstCompanyAndServiceCenterDetail> UpdateAppSettings([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<MstCompanyAndServiceCenterDetail> servCenterDetails;
            try
            {
                // TenantCode and CreatedBy are required here; CurrentUser is not read at all.
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Other keys in the dictionary are interpreted only by the manager.
                servCenterDetails = _appConfigManager.UpdateAppSettings(reqDictionary);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CreatedBy"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return servCenterDetails;
        }
        #endregion App COnfiguration

        /// <summary>
        /// Returns module choices as SelectListItem entries, shaped for a drop-down list, for the
        /// tenant and user in the request.
        /// </summary>
        [Authorize]
        [Route("GetModules")]
        [HttpPost]
        public List<SelectListItem> GetModules([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<SelectListItem> modules;
            try
            {
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // The ToString call on TenantCode returns the same string, so the manager receives
                // the values as sent.
                modules = _appConfigManager.GetAllModules(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"]);
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return modules;
        }

        /// <summary>
        /// Renames or deletes a configuration group and returns the manager's success flag. The
        /// user is read from ModifiedBy.
        /// </summary>
        [Authorize]
        [Route("UpdateConfigGroup")]
        [HttpPost]
        public bool UpdateConfigGroup([FromBody] Dictionary<string, string> reqDictionary)
        {
            bool flag;
            try
            {
                bool isLoggingEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // IsDelete goes through Convert.ToBoolean, which accepts "true" or "false" in any
                // letter case, turns a null value into false and throws FormatException for other
                // text such as "1". GroupName, NewName, ModifiedBy and TenantCode are all
                // required.
                flag = _appConfigManager.UpdateConfigGroup(reqDictionary["GroupName"].ToString(), Convert.ToBoolean(reqDictionary["IsDelete"]), reqDictionary["NewName"].ToString(), reqDictionary["ModifiedBy"].ToString(), reqDictionary["TenantCode"].ToString());
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["ModifiedBy"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["ModifiedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return flag;
        }
        /// <summary>
        /// Adds a batch of configuration entries and returns nothing. Unlike Edit, it checks for an
        /// empty list before reading element 0 for logging.
        /// </summary>
        [Route("AddSettings")]
        [HttpPost]
        [Authorize]
        public void AddSettings([FromBody] List<ApplicationConfiguration> appConfigs)
        {
            // Declared outside the try with false as the default, so an empty list skips both the
            // start and end entries.
            bool isLoggingEnabled = false;
            string currentUser = string.Empty;
            try
            {
                // Only a non-empty list supplies a tenant and CreatedBy for the trace check.
                if (appConfigs.Count() > 0)
                {
                    isLoggingEnabled = NLogger.CheckEnableNLog(appConfigs[0].TenantCode, "api") && NLogger.CheckUserTraceNLog(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, LoggingConstants.CALL_FROM_AD);
                    if (isLoggingEnabled)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigs);
                        NLogger.AddLogDetails(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                    }
                }
                // The manager is called even when the list is empty; only the logging depends on
                // the count.
                _appConfigManager.AddSettings(appConfigs);
                // This stays false for an empty list, so element 0 is read here only when the
                // start check could have set it.
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // With an empty list, the tenant code and user stay empty strings for the
                // exception-logging check and the serialized data.
                string tenantCode = string.Empty;
                if (appConfigs.Count() > 0)
                {
                    tenantCode = appConfigs[0].TenantCode;
                    currentUser = appConfigs[0].CreatedBy;
                }
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigs);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(appConfigs[0].TenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        /// <summary>
        /// Clears cached data for the tenant given by TenantCode, plus two cache entries when the
        /// request asks for it. TenantCode and CurrentUser are required; Company is required only
        /// when CallFrom is "eetsettings".
        /// </summary>
        [Route("ClearCache")]
        [HttpPost]
        [Authorize]
        public void ClearCache([FromBody] Dictionary<string, string> request)
        {
            bool isLoggingEnabled = false;
            string currentUser = string.Empty;
            try
            {
                isLoggingEnabled = NLogger.CheckEnableNLog(request["TenantCode"], "api") && NLogger.CheckUserTraceNLog(request["TenantCode"], request["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isLoggingEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // ContainsKey is checked first, so requests without CallFrom skip the cache
                // removal rather than throwing.
                if (request.ContainsKey("CallFrom") && request["CallFrom"] == "eetsettings")
                {
                    // Keys are plain concatenations with no separator. For example, TenantCode
                    // "T1" and Company "C1" give "EmpLeavesT1C1" and "OrgHolidaysT1C1". Any code
                    // that writes these entries must build the same strings, or they stay cached.
                    _distributedCache.Remove("EmpLeaves" + request["TenantCode"] + request["Company"]);
                    _distributedCache.Remove("OrgHolidays" + request["TenantCode"] + request["Company"]);

                }
                // Runs for every request, whatever CallFrom holds, and clears only the manager's
                // data for this tenant.
                _appConfigManager.ClearDictionaries(request["TenantCode"]);
                // Runs after the manager's clear, taking no tenant argument.
                NLogger.ClearNLogKeys();
                // The trace decision was taken before ClearNLogKeys, so the end entry follows that
                // earlier result, not settings read after the clear.
                if (isLoggingEnabled)
                {
                    NLogger.AddLogDetails(request["TenantCode"], request["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // The catch reads the same required keys again to build the exception entry.
                string tenantCode = request["TenantCode"];
                currentUser = request["CurrentUser"];
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), request);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        #endregion
    }
}
