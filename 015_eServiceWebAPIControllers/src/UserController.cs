/*
 * Serves the user routes of the API, and each action hands its work to UserManager through Logged.
 * When API logging and the user's trace are both on, Logged writes NLog start and end entries, and
 * it writes an exception entry before rethrowing. Actions marked Authorize need a valid bearer
 * token under the JWT setup; ValidateUser, InsertUserSessionData, IsSuperAdmin, GenerateOTP,
 * SendUserMail and UpdateNewPassword do not. Required dictionary keys are read with the indexer,
 * which throws KeyNotFoundException when a key is absent, and optional keys are read with
 * GetValueOrDefault, which yields null.
 */
using eService.Data.Common;
using eService.Logging;
using eService.Master;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Sign-in (token, OTP, password reset), the web front end's session checks, and the user
    /// administration over UserManager.
    /// </summary>
    [Produces("application/json")]
    [Route("api/User")]
    public class UserController : Controller
    {
        private readonly UserManager _userManager;
        private readonly IOptions<DefaultSetting> _defaultSetting;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Shared between Logged's traced path and its catch block, so the input is serialized at
        /// most once per call; an empty string means not yet serialized.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Recorded as the source of every entry Logged writes.
        /// </summary>
        private string source = "API";

        /// <summary>
        /// DefaultConfig and NLogger are built only for what their constructors do; neither object
        /// is kept, and Logged reaches NLogger through static members.
        /// </summary>
        public UserController(IOptions<DefaultSetting> defaultSetting, UserManager userManager, IDistributedCache distributedCache)
        {
            DefaultConfig config = new DefaultConfig(defaultSetting);
            _defaultSetting = defaultSetting;
            _userManager = userManager;
            _distributedCache = distributedCache;
            NLogger logger = new NLogger(_distributedCache);
        }

        /// <summary>The signed-in user with a token for the API; 401 when the user, password or OTP is not valid.</summary>
        [HttpPost]
        [Route("ValidateUser")]
        public ActionResult<User> ValidateUser([FromBody] Login login)
        {
            // Only UserName, TenantCode and Email go into the log, not the whole Login. A null
            // result from the manager becomes 401.
            User user = Logged(login.TenantCode, login.UserName, new { login.UserName, login.TenantCode, login.Email }, () => _userManager.ValidateUser(login, _defaultSetting));
            return user == null ? Unauthorized() : user;
        }

        [Authorize]
        [HttpPost]
        [Route("CheckLoginExist")]
        public int CheckLoginExist([FromBody] Dictionary<string, string> reqDictionary)
        {
            // If TenantCode or UserName is missing, the indexer throws while the arguments are
            // evaluated, before Logged runs, so no exception entry is written.
            return Logged(reqDictionary["TenantCode"], reqDictionary["UserName"], reqDictionary, () => _userManager.CheckLoginExist(reqDictionary));
        }

        [HttpPost]
        [Route("InsertUserSessionData")]
        public bool InsertUserSessionData([FromBody] UserSessionDetails session)
        {
            // The manager call returns nothing, so the lambda returns true to fit Func<T>; a
            // failure surfaces as an exception, never as false.
            return Logged(session.TenantCode, session.UserName, session, () => { _userManager.InsertUserSessionData(session); return true; });
        }

        [Authorize]
        [HttpPost]
        [Route("GetAllUsers")]
        public List<UserDetails> GetAllUsers([FromBody] Dictionary<string, string> reqDictionary)
        {
            // PageIndex and PageSize are required and parsed with Convert.ToInt32, which throws on
            // non-numeric text. A missing IsSuperAdmin gives null, and Convert.ToBoolean turns
            // null into false.
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.GetAllUsers(reqDictionary["TenantCode"],
                Convert.ToInt32(reqDictionary["PageIndex"]), Convert.ToInt32(reqDictionary["PageSize"]), reqDictionary.GetValueOrDefault("SearchCriteria"),
                reqDictionary.GetValueOrDefault("Sorting"), reqDictionary.GetValueOrDefault("SortOrder"), reqDictionary.GetValueOrDefault("Company"),
                reqDictionary.GetValueOrDefault("RoleId"), Convert.ToBoolean(reqDictionary.GetValueOrDefault("IsSuperAdmin")), reqDictionary["CurrentUser"],
                reqDictionary.GetValueOrDefault("RoleName")));
        }

        [Authorize]
        [HttpPost]
        [Route("GetUserById")]
        public UserDetails GetUserById([FromBody] Dictionary<string, string> reqDictionary)
        {
            // UserId must parse as an int; a missing CheckUserPrincipleName is passed on as null.
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.GetUserById(Convert.ToInt32(reqDictionary["UserId"]),
                reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary.GetValueOrDefault("CheckUserPrincipleName")));
        }

        [Authorize]
        [HttpPost]
        [Route("Edit")]
        public UserDetails Edit([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.Edit(reqDictionary));
        }

        [Authorize]
        [HttpPost]
        [Route("DeleteUser")]
        public bool DeleteUser([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () =>
            {
                // DeleteDate is required and passed through as the raw string, unparsed.
                _userManager.DeleteUser(Convert.ToInt32(reqDictionary["UserId"]), reqDictionary["TenantCode"], reqDictionary["DeleteDate"], reqDictionary["CurrentUser"]);
                return true;
            });
        }

        [Authorize]
        [HttpPost]
        [Route("GetUserNames")]
        public List<User> GetUserNames([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.GetUserNames(reqDictionary));
        }

        [HttpPost]
        [Route("IsSuperAdmin")]
        public bool? IsSuperAdmin([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.IsSuperAdmin(reqDictionary));
        }

        /// <summary>Mails a one-time password to the OTP user (keys TenantCode, CurrentUser, UserName, Email).</summary>
        [HttpPost]
        [Route("GenerateOTP")]
        public bool GenerateOTP([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], reqDictionary, () => _userManager.GenerateOTP(reqDictionary));
        }

        /// <summary>Mails the user the link to set a new password (keys UserId, UserName, ToMail, Link, TenantCode, IsAD).</summary>
        [HttpPost]
        [Route("SendUserMail")]
        public bool SendUserMail([FromBody] Dictionary<string, string> reqDictionary)
        {
            return Logged(reqDictionary["TenantCode"], reqDictionary["UserName"], reqDictionary, () =>
            {
                // When IsAD is absent, the text "false" is sent instead of null.
                _userManager.SendUserMail(reqDictionary["UserId"], reqDictionary["UserName"], reqDictionary["ToMail"], reqDictionary["Link"], reqDictionary["TenantCode"], reqDictionary.GetValueOrDefault("IsAD") ?? "false");
                return true;
            });
        }

        /// <summary>Sets the password the user chose from the reset link (keys UserId, NewPassword, TenantCode).</summary>
        [HttpPost]
        [Route("UpdateNewPassword")]
        public bool UpdateNewPassword([FromBody] Dictionary<string, string> reqDictionary)
        {
            // The trace check receives an empty user name, and only UserId is logged, so
            // NewPassword never reaches the serialized input.
            return Logged(reqDictionary["TenantCode"], string.Empty, new { UserId = reqDictionary.GetValueOrDefault("UserId") }, () =>
            {
                _userManager.UpdateNewPassword(reqDictionary);
                return true;
            });
        }

        /// <summary>
        /// Runs one action with the start, end and exception entries of the NLog trace, as every
        /// controller of the API writes them.
        /// </summary>
        private T Logged<T>(string tenantCode, string currentUser, object input, Func<T> action, [CallerMemberName] string actionName = "")
        {
            // Example: called from GetAllUsers, CallerMemberName fills actionName, giving
            // "UserController.GetAllUsers".
            string methodName = nameof(UserController) + "." + actionName;
            try
            {
                // The && short-circuits, so the user trace is checked only when API logging is
                // enabled for the tenant.
                bool trace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (trace)
                {
                    // Input is serialized only when tracing, which avoids the cost on untraced
                    // calls.
                    methodInput = Newtonsoft.Json.JsonConvert.SerializeObject(input);
                    NLogger.AddLogDetails(tenantCode, currentUser, methodName, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                T result = action();
                // The end entry is reached only when the action returns normally; an exception
                // skips it.
                if (trace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, methodName, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, so it can be on while tracing is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // When tracing already serialized the input, it is reused rather than
                    // serialized again.
                    if (methodInput == string.Empty)
                    {
                        methodInput = Newtonsoft.Json.JsonConvert.SerializeObject(input);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees the manager's failure after it is logged.
                throw;
            }
        }
    }
}
