/*
 * An MVC action filter that checks, before each action runs, whether the caller's session is still
 * valid, and stops the action when it is not. It reads the serialized user from session and, when
 * a login-check flag is set, posts the user name, tenant code and cookie hash to a remote service,
 * where a reply of 1 counts as a rejected login. A missing user or a rejected login gets a 401
 * carrying a login path for ajax calls, or a redirect to the login action otherwise. When the user
 * is missing but TempData still holds a user name, the filter also reports a closed session to the
 * service.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace eService.Web.Common
{
    public class SessionTimeoutAttribute : IActionFilter
    {
        private readonly IOptions<Models.MyConfiguration> _config;
        /// <summary>
        /// Static, so every instance shares it and each new construction replaces the value.
        /// </summary>
        private static IHttpContextAccessor _httpContextAccessor;
        public SessionTimeoutAttribute(IOptions<Models.MyConfiguration> config, IHttpContextAccessor httpContextAccessor)
        {
            _config = config;
            _httpContextAccessor = httpContextAccessor;
        }
        public void OnActionExecuting(ActionExecutingContext filterContext)        
        {
            var _user = filterContext.HttpContext.Session.GetString("User");
            // Stays 0 when the remote check is skipped, so in that case only a missing session
            // user leads to the expiry path.
            int result = 0;
            if (_user != null && filterContext.HttpContext.Session.GetString("CheckUserSessionExists") == "true")
            {
                Model.Master.User user = JsonConvert.DeserializeObject<Model.Master.User>(_user);
                string TenantCode = user.TenantCode;
                string UserName = user.UserName;
                string CookieHash = filterContext.HttpContext.Session.GetString("CookieHash");
                Dictionary<string, string> myKeyValPairs = new Dictionary<string, string>
                {
                  { "UserName", UserName },
                  { "TenantCode", TenantCode },
                  { "CookieHash", CookieHash }
                };
                RestClient restObj = new RestClient(_httpContextAccessor);
                string jsonString = JsonConvert.SerializeObject(myKeyValPairs);
                var resultJson = restObj.MakeRequestPost(jsonString, "api/User/CheckLoginExist/", "", "", "");
                // The service reply is read as an integer; any value other than 1 lets the action
                // run normally.
                result = JsonConvert.DeserializeObject<int>(resultJson);
            }
            
            if (_user == null || result == 1)
            {
                // The tenant code for the login URL comes from TempData when present, otherwise
                // from the configured default.
                string urlCustomerCode = ((Controller)filterContext.Controller).TempData["urlCustomerCode"] != null ? ((Controller)filterContext.Controller).TempData["urlCustomerCode"].ToString() : _config.Value.TenantCode;
                // Ajax callers get a 401 whose body is the login path, so client script can
                // navigate there itself instead of receiving a redirect.
                if (filterContext.HttpContext.Request.Headers != null && filterContext.HttpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest")
                {
                    // Keep a key value in Content property to distinct between a result from ajax or not in browser  
                    filterContext.Result = new ContentResult()
                    {
                        StatusCode = (int)HttpStatusCode.Unauthorized,
                        Content = "/Login/Index?customer_code="+ urlCustomerCode + "&sessionExpired=true"
                    };
                }
                else
                {
                    // Redirect to the login page, which is outside any area
                    filterContext.Result = new RedirectToActionResult("Index", "Login", new { area = "", customer_code = urlCustomerCode, sessionExpired = "true", q = "" });
                }
                // Convert.ToString turns a missing TempData entry into an empty string, which the
                // check below rejects.
                string userName = Convert.ToString(((Controller)filterContext.Controller).TempData["UserName"]);
                if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(urlCustomerCode) && _user==null)
                {

                    // A missing cookie hash falls back to "0", giving 0; a non-numeric value makes
                    // ToInt32 throw.
                    int chashHash = Convert.ToInt32(filterContext.HttpContext.Session.GetString("CookieHash")??"0");
                    UpdateSessionDetails(userName, urlCustomerCode, chashHash);
                }
                // filterContext.Result is already set, and a set result keeps the action from
                // running.
                return;
            }
        }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
        }

        /// <summary>
        /// Builds a session record with reason "sessionclosed" and posts it as UTF-8 JSON to the
        /// configured service, blocking until the response arrives.
        /// </summary>
        public void UpdateSessionDetails(string UserName, string TenentCode,int cookieHash)
        {
            try
            {
                string serviceUrl = _config.Value.ServiceUrl;
                Model.Master.UserSessionDetails UserSessionDetails = new Model.Master.UserSessionDetails();
                UserSessionDetails.Reason = "sessionclosed";
                UserSessionDetails.UserName = UserName;
                UserSessionDetails.TenantCode = TenentCode;
                UserSessionDetails.CookieHash = cookieHash;
                string jsonString = JsonConvert.SerializeObject(UserSessionDetails);
                var content = new StringContent(jsonString, Encoding.UTF8, "application/json");
                using (var httpClientHandler = new System.Net.Http.HttpClientHandler())
                {
                    using (var client = new System.Net.Http.HttpClient(httpClientHandler))
                    {
                        // The relative API path in PostAsync resolves against this base address.
                        client.BaseAddress = new Uri(serviceUrl);
                        client.DefaultRequestHeaders.Clear();

                        var result = client.PostAsync("api/User/InsertUserSessionData/", content).Result;
                        if (result.IsSuccessStatusCode)
                        {
                            string TokenResponse = result.Content.ReadAsStringAsync().Result;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
