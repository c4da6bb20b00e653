/*
 * Exposes role administration over HTTP. Its actions list a tenant's roles, return role
 * authorization lists for new and existing roles, save, update and delete roles, check for
 * duplicates, and return dependent values, authorizations and modules. Every action is an
 * authorized POST that takes its tenant and user from the request body, hands the work to
 * RoleManager, RoleAuthorizationManager or AppConfigManager, and returns that result unchanged.
 * Each call is wrapped in the same NLogger pattern: decide whether tracing is on, write a start
 * entry, call the manager, write an end entry, and on any exception write an exception entry and
 * rethrow. The methodInput field carries the serialized arguments from the start entry to the
 * exception entry.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Model= eService.Model;
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Primitives;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// The api/Role prefix combines with each action's Route, so GetRoles answers at
    /// api/Role/GetRoles, and Produces sets the response content type to JSON.
    /// </summary>
    [Produces("application/json")]
    [Route("api/Role")]
    public class RoleController : Controller
    {
        /// <summary>
        /// Serves every action except GetRoleAuthorization and GetModules; injected once and kept
        /// in this field.
        /// </summary>
        private RoleManager _roleManager; 
        /// <summary>
        /// Used only by GetRoleAuthorization.
        /// </summary>
        private RoleAuthorizationManager _roleAuthManager;
        /// <summary>
        /// Used only by GetModules, to list the tenant's modules.
        /// </summary>
        private AppConfigManager _appConfigManager;
        /// <summary>
        /// Handed to the NLogger that the constructor creates.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized action arguments. It stays empty until a start entry or the
        /// exception path fills it. The catch blocks test it for empty so the arguments are
        /// serialized a second time only if the start entry did not already do so. Under ASP.NET
        /// Core's default per-request controller activation, each request starts with it empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry this controller writes.
        /// </summary>
        private string source = "API";
        /// <summary>
        /// Receives the settings, the three managers and the distributed cache from dependency
        /// injection, and stores the managers and cache in the fields that the actions read.
        /// </summary>
        public RoleController(IOptions<DefaultSetting> defaultSetting, RoleManager roleManager, RoleAuthorizationManager roleAuthManager, AppConfigManager appConfigManager, IDistributedCache distributedCache)
        {
            try
            {
                DefaultConfig config = new DefaultConfig(defaultSetting);
                _roleManager = roleManager;
                _roleAuthManager = roleAuthManager;
                _appConfigManager = appConfigManager;
                _distributedCache = distributedCache;
                NLogger logger = new NLogger(_distributedCache);
       
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact, so a
                // construction failure reaches the framework unchanged.
                throw;
            }
        }
        #region Common

        #region List
        /// <summary>
        /// POST api/Role/GetRoles returns one page of the tenant's roles. Unlike the other actions
        /// it binds a typed MasterRequest rather than a string dictionary, so tenant and user come
        /// from req.TenantCode and req.loggedInUser.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetRoles")]
        public List<Model.Master.Role> GetRoles([FromBody] Model.Master.MasterRequest req)
        {
            List<Model.Master.Role> lstRole;
            try
            {
                // Tracing requires both the tenant's API logging switch and the per-user trace
                // setting for CALL_FROM_AD. Because && short-circuits, the user check is skipped
                // when the tenant switch is off. The flag is computed once, so a request that
                // completes gets both a start and an end entry, or neither.
                bool enableNlog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.loggedInUser, LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    // Builds a text form of the arguments by reflecting over the current method.
                    // It is stored in the field so the catch block can reuse it instead of
                    // serializing again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    // The logged method name joins the declaring type and the method, for example
                    // RoleController.GetRoles. The four trailing empty strings are the positions
                    // that the exception entry fills with message, stack trace and serialized
                    // data.
                    NLogger.AddLogDetails(req.TenantCode, req.loggedInUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Paging, search and sort values pass straight through in this order. IsSuperAdmin
                // goes through Convert.ToBoolean, which yields false for a null value.
                lstRole = _roleManager.GetAllRole(req.TenantCode, req.PageIndex, req.PageSize, req.SearchCriteria, req.Sorting, req.SortOrder, Convert.ToBoolean(req.IsSuperAdmin), req.loggedInUser);
                
               
                if (enableNlog)
                {
                    // Reached only if the manager returned without throwing. The end entry carries
                    // no arguments, only empty strings.
                    NLogger.AddLogDetails(req.TenantCode, req.loggedInUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, separate from the user-trace check,
                // so failures can be recorded even when start and end tracing were off.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    // methodInput is still empty when tracing was off or the failure came before
                    // the start entry. Serializing here lets the exception entry still carry the
                    // arguments.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    // Packs the exception and the user into one serialized payload, logged next to
                    // the message and stack trace.
                    string serializedData = NLogger.GetSerializedData(ex, req.loggedInUser, "", "", "");
                    NLogger.AddLogDetails(req.TenantCode, req.loggedInUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // A bare throw keeps the original stack trace. The caller receives the failure as
                // the framework reports it, not as a return value.
                throw;
            }
            // Reached only when the manager call succeeded.
            return lstRole;
        }
        #endregion

        #region Edit
        /// <summary>
        /// POST api/Role/Edit returns authorization entries for an existing role. The body must
        /// contain TenantCode, CurrentUser, RoleId and EETeVAAccess, because the Dictionary indexer
        /// throws KeyNotFoundException for any missing key.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public List<Model.Master.RoleAuthorization> Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<Model.Master.RoleAuthorization> lstRoleAuth;
            try
            {
                // The dictionary-based actions read tenant and user by key for every log call,
                // with the same gating as GetRoles.
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Conversion example: {"RoleId":"12","EETeVAAccess":"true"} gives 12 and true.
                // "abc" for RoleId or "1" for EETeVAAccess raises FormatException, a RoleId beyond
                // the int range raises OverflowException, and a JSON null becomes 0 or false.
                lstRoleAuth = _roleManager.Edit(Convert.ToInt32(reqDictionary["RoleId"]), Convert.ToString(reqDictionary["TenantCode"]), 
                    Convert.ToBoolean(reqDictionary["EETeVAAccess"]), reqDictionary["CurrentUser"]);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The exception path reads TenantCode and CurrentUser again, so those two keys are
                // needed for the failure to be logged.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
          return lstRoleAuth;
        }
        #endregion

        #region Save
        /// <summary>
        /// POST api/Role/Save hands the whole dictionary to RoleManager.Save and returns its int.
        /// The controller itself reads only TenantCode and CurrentUser, and only for logging.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Save")]
        public int Save([FromBody] Dictionary<string, string> reqDictionary)
        {
            int result;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Any other keys the manager needs travel unchanged inside reqDictionary; no
                // conversion happens at this layer.
                result = _roleManager.Save(reqDictionary); 
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return result;
        }
        #endregion

        #region Update
        /// <summary>
        /// POST api/Role/Update mirrors Save but calls RoleManager.Update, with the same int result
        /// and the same dictionary pass-through.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Update")]
        public int Update([FromBody] Dictionary<string, string> reqDictionary)
        {
            int result;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // As in Save, the dictionary is forwarded as received, and the end entry below is
                // written only if this call returns.
                result = _roleManager.Update(reqDictionary);
               
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return result;
        }
        #endregion

        #region Delete
        /// <summary>
        /// POST api/Role/Delete passes RoleId, TenantCode and CurrentUser to RoleManager.Delete and
        /// returns the bool it gives back.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Delete")]
        public bool Delete([FromBody] Dictionary<string, string> reqDictionary)
        {
            bool result;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // RoleId goes through Convert.ToInt32, so "7" becomes 7. A missing RoleId key
                // throws before the manager is called, and that exception takes the logging path
                // below.
                result = _roleManager.Delete(Convert.ToInt32(reqDictionary["RoleId"]), Convert.ToString(reqDictionary["TenantCode"]),reqDictionary["CurrentUser"]);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return result;
        }
        #endregion

        #region Add
        /// <summary>
        /// POST api/Role/Add returns authorization entries without reading any RoleId; ModuleId is
        /// passed to the manager as a raw string.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Add")]
        public List<Model.Master.RoleAuthorization> Add([FromBody]Dictionary<string,string> reqDictionary)
        {
            List<Model.Master.RoleAuthorization> lstRoleAuth;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // EETeVAAccess follows the same Convert.ToBoolean rules as in Edit ("true" or
                // "False" parse, "1" throws), while ModuleId is not converted.
                lstRoleAuth = _roleManager.Add(Convert.ToString(reqDictionary["TenantCode"]), Convert.ToBoolean(reqDictionary["EETeVAAccess"]), reqDictionary["CurrentUser"], reqDictionary["ModuleId"]);
                
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return lstRoleAuth;
        }
        #endregion

        #region DependantValues
        /// <summary>
        /// POST api/Role/GetDependantValues returns the RoleDependentValues list that RoleManager
        /// builds from the dictionary as given.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetDependantValues")]
        public List<Model.Master.RoleDependentValues> GetDependantValues([FromBody] Dictionary<string, string> reqDictionary)
        {
            List<Model.Master.RoleDependentValues> lstDependantValues;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The whole dictionary is forwarded; only TenantCode and CurrentUser are read
                // here.
                lstDependantValues = _roleManager.GetDependantValues(reqDictionary);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return lstDependantValues;
        }
        #endregion

        #region CheckDuplicateRole
        /// <summary>
        /// POST api/Role/CheckDuplicateRole returns the manager's bool for the supplied dictionary;
        /// the controller does not interpret true or false.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("CheckDuplicateRole")]
        public bool CheckDuplicateRole([FromBody] Dictionary<string, string> reqDictionary)
        {
            bool result;
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Forwarded whole, like Save and Update; the result is returned exactly as the
                // manager produced it.
                result = _roleManager.CheckDuplicateRole(reqDictionary);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source,"" ,"", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData); ;
                }
                throw;
            }
            return result;
        }
        #endregion

        #region GetRoleAuthorization
        /// <summary>
        /// POST api/Role/RoleAuthorization, whose route differs from the method name, is the only
        /// action that uses RoleAuthorizationManager.
        /// </summary>
        [Authorize]
        [HttpPost()]
        [Route("RoleAuthorization")]
        public List<Model.Master.RoleAuthorization> GetRoleAuthorization([FromBody] Dictionary<string,string> reqDictionary)
        {
            List<Model.Master.RoleAuthorization> lstRoleAuth;
            try
            {
                // The user-trace check here passes CALL_FROM_COMMON instead of CALL_FROM_AD, so
                // this action's tracing is decided under that value rather than the one the other
                // actions use.
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The dictionary goes to RoleAuthorizationManager unchanged, with no defaults
                // added by the controller.
                lstRoleAuth = _roleAuthManager.GetRoleAuthorizations(reqDictionary);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return lstRoleAuth;
        }
        #endregion
        #region GetModules
        /// <summary>
        /// POST api/Role/GetModules returns the tenant's modules from AppConfigManager as
        /// SelectListItem entries.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("GetModules")]
        public List<SelectListItem> GetModules([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The empty list is replaced by the manager's result on success, and the catch always
            // rethrows, so this initial value is never what a caller receives.
            List<SelectListItem> lstModules = new List<SelectListItem>();
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Calling ToString on a string value returns the same string. Tenant and user are
                // passed positionally, tenant first.
                lstModules = _appConfigManager.GetAllModules(reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"]);
                if (enableNlog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return lstModules;
        }
        #endregion
        #endregion
    }
}
