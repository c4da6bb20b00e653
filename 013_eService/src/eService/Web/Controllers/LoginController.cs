using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Common;
using eService.Web.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace eService.Web.Controllers
{
    /// <summary>
    /// The login page of a tenant (customer_code, else the configured tenant): sign-in with the
    /// password, or with a one-time password (OTP) mailed to an OTP user, through api/User; a
    /// sign-in fills the session the pages read and opens the login's session row.
    /// </summary>
    public class LoginController : Controller
    {
        private readonly IOptions<MyConfiguration> _config;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly GlobalLocalization _glob;

        public LoginController(IOptions<MyConfiguration> config, IHttpContextAccessor httpContextAccessor, GlobalLocalization glob)
        {
            _config = config;
            _httpContextAccessor = httpContextAccessor;
            _glob = glob;
        }

        /// <summary>
        /// The login page; sessionExpired "true" (set by SessionTimeoutAttribute) says that the
        /// session has ended. q is "" at every link to it and is not read.
        /// </summary>
        [HttpGet]
        public IActionResult Index(string customer_code, string sessionExpired, string q)
        {
            string tenantCode = TenantCodeOrConfigured(customer_code);
            HttpContext.Session.SetString("TenantCode", tenantCode);
            if (sessionExpired == "true")
            {
                ViewBag.ErrorMsg = _glob.GetCultureValue("SessionExpired");
            }
            return LoginPage(tenantCode);
        }

        /// <summary>
        /// Signs in with the password (form of the login page) or with the OTP (form of the OTP
        /// box: userName, Email, OTP); both send the tenant as txtCustCode. A refused sign-in shows
        /// the page again with its message.
        /// </summary>
        [HttpPost]
        public IActionResult Login(Login login)
        {
            string tenantCode = TenantCodeOrConfigured(login.txtCustCode);
            HttpContext.Session.SetString("TenantCode", tenantCode);
            login.TenantCode = tenantCode;
            // The OTP box sends no password; the API reads it as "".
            login.Password ??= string.Empty;
            RestClient restClient = new RestClient(_httpContextAccessor);
            User user = null;
            try
            {
                user = restClient.Post<User>(login, "api/User/ValidateUser");
            }
            catch (HttpRequestException ex) when (ex.StatusCode == HttpStatusCode.Unauthorized)
            {
            }
            if (user == null)
            {
                if (string.IsNullOrEmpty(login.OTP))
                {
                    ViewBag.ErrorMsg = _glob.GetCultureValue("InvalidUserNamePassword");
                }
                else
                {
                    TempData["OTPErrorMsg"] = _glob.GetCultureValue("InvalidOTP");
                    ViewBag.OpenOTPBox = "true";
                    ViewBag.Email = login.Email;
                }
                ViewBag.UserName = login.UserName;
                return LoginPage(tenantCode);
            }

            List<ApplicationConfiguration> settings = GetLoginSettings(tenantCode);
            ISession session = HttpContext.Session;
            int cookieHash = session.Id.GetHashCode();
            session.SetString("User", JsonConvert.SerializeObject(user));
            session.SetString("UserCompany", user.DefaultCompany ?? string.Empty);
            session.SetString("DefaultSC", user.DefaultServCenter ?? string.Empty);
            session.SetString("UserCulture", user.Culture ?? "en-US");
            session.SetString("CookieHash", cookieHash.ToString());
            session.SetString("CheckUserSessionExists", settings.FirstOrDefault(x => x.Key == "CheckUserSessionExists")?.Value ?? "false");
            session.SetString("eSPJsCssVer", settings.FirstOrDefault(x => x.Key == "Version")?.Value ?? string.Empty);
            session.SetString("VdPath", Request.PathBase.Value);
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", tenantCode }, { "CurrentUser", user.UserName } };
            session.SetString("IsKeyVaultEnabled", restClient.MakeRequestPost(JsonConvert.SerializeObject(request), "api/KeyVaultConfig/IsKeyVaultEnabled", "", "", ""));
            // The user's menus, which the layout shows; his own first page, else the page the
            // menus name as the default one.
            List<Menu> menus = restClient.Get<List<Menu>>("api/Menu/getMenus/" + Uri.EscapeDataString(tenantCode) + "/" + Uri.EscapeDataString(user.UserName));
            session.SetString("Menus", JsonConvert.SerializeObject(menus));
            string defaultMenuUrl = user.DefaultMenuUrl;
            if (string.IsNullOrEmpty(defaultMenuUrl))
            {
                defaultMenuUrl = menus.Where(x => x.DefaultPage && !string.IsNullOrEmpty(x.Url)).Select(x => x.Url).FirstOrDefault() ?? string.Empty;
            }
            session.SetString("DefaultMenuUrl", defaultMenuUrl);

            UserSessionDetails sessionDetails = new UserSessionDetails
            {
                UserName = user.UserName,
                TenantCode = tenantCode,
                CookieHash = cookieHash,
                LoginIPAddr = Convert.ToString(HttpContext.Connection.RemoteIpAddress),
                LoginHostName = Request.Host.Host,
                BrowserDetails = Request.Headers.UserAgent.ToString()
            };
            restClient.MakeRequestPost(JsonConvert.SerializeObject(sessionDetails), "api/User/InsertUserSessionData", "", "", "");
            // SessionTimeoutAttribute reads these when the session has ended, to close the login
            // and to open the login page of the tenant.
            TempData["UserName"] = user.UserName;
            TempData["urlCustomerCode"] = tenantCode;
            return Redirect(Request.PathBase + defaultMenuUrl);
        }

        /// <summary>Mails an OTP to the OTP user of the name and mail address; true when it is sent.</summary>
        [HttpPost]
        public JsonResult GenerateOTP(string userName, string email, string txtCustCode)
        {
            string tenantCode = TenantCodeOrConfigured(txtCustCode);
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", tenantCode },
                { "CurrentUser", userName ?? string.Empty },
                { "UserName", userName ?? string.Empty },
                { "Email", email ?? string.Empty }
            };
            return Json(new RestClient(_httpContextAccessor).Post<bool>(request, "api/User/GenerateOTP"));
        }

        /// <summary>The tenant of the page's customer code; without one, the configured tenant.</summary>
        private string TenantCodeOrConfigured(string customerCode)
        {
            return string.IsNullOrEmpty(customerCode) ? _config.Value.TenantCode : customerCode;
        }

        /// <summary>The login page with the tenant's login settings and those of the OTP box.</summary>
        private IActionResult LoginPage(string tenantCode)
        {
            List<ApplicationConfiguration> settings = GetLoginSettings(tenantCode);
            ViewBag.ShowPassword = settings.FirstOrDefault(x => x.Key == "ShowPassword")?.Value;
            ViewBag.OTPLoginEnabled = _config.Value.OTPLoginEnabled;
            ViewBag.OTPUserDomains = _config.Value.OTPUserDomains;
            ViewBag.OTPExpireMins = _config.Value.OTPExpireMins;
            TempData["urlCustomerCode"] = tenantCode;
            return View("Index");
        }

        /// <summary>The settings the API gives a login page (api/AppConfig/GetAppConfigOnLogin, no token needed).</summary>
        private List<ApplicationConfiguration> GetLoginSettings(string tenantCode)
        {
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", tenantCode }, { "CurrentUser", string.Empty } };
            return new RestClient(_httpContextAccessor).Post<List<ApplicationConfiguration>>(request, "api/AppConfig/GetAppConfigOnLogin");
        }
    }
}
