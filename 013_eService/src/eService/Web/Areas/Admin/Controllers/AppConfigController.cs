using eService.Common;
using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace eService.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// Admin › General settings: the media setup and the SMTP setup (the tenant's settings through
    /// api/AppConfig, the mail through Microsoft Graph through api/AzureADConfig), the test mail,
    /// and the tenant's companies and service centres with the deactivation of a service centre.
    /// </summary>
    [Area("Admin")]
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public class AppConfigController : Controller
    {
        /// <summary>The settings of the media setup page.</summary>
        private static readonly string[] MediaSetupKeys = { "WriteImageFileTypes", "WriteDocFileTypes", "ReadImageFileTypes", "ReadDocFileTypes", "MaxImageSelectionForUpload", "MaxDocSelectionForUpload", "MaxSizeOfImage", "MaxSizeOfDocument" };
        /// <summary>The settings of the SMTP setup page.</summary>
        private static readonly string[] SMTPSetupKeys = { "IsSSL", "AdminEmailId", "CcEmails", "SMTPServer", "SMTPAuthUser", "SMTPAuthPwd", "SMTPPort", "IsSMTPModernAuth" };

        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly UserCacheManager _userCacheManager;
        private readonly GlobalLocalization _glob;

        public AppConfigController(IHttpContextAccessor httpContextAccessor, UserCacheManager userCacheManager, GlobalLocalization glob)
        {
            _httpContextAccessor = httpContextAccessor;
            _userCacheManager = userCacheManager;
            _glob = glob;
        }

        /// <summary>The media setup: the file types (shown) and the upload limits (changed), with their allowed ranges.</summary>
        [HttpGet]
        public IActionResult MediaSetup()
        {
            ViewData["roleAuth"] = _userCacheManager.GetUserMenuRights("MEDIASETUP");
            ViewBag.EnumDataValidationsMediaSetup = new RestClient(_httpContextAccessor).Get<List<EnumData>>("api/EnumData/GetEnumDetails/" + Uri.EscapeDataString(TenantCode) + "/" + Uri.EscapeDataString(HttpContext.Session.GetUser().UserName))
                .Where(x => MediaSetupKeys.Contains(x.Key) && x.IsActive)
                .Select(x => new { x.Key, x.StartRange, x.EndRange }).ToList();
            return View(GetSettings(MediaSetupKeys));
        }

        /// <summary>
        /// Saves the settings posted by the setup page id (its [n].Key and [n].Value) and shows the
        /// page again with the outcome.
        /// </summary>
        [HttpPost]
        public IActionResult Update(string id, List<ApplicationConfiguration> appConfigs)
        {
            SaveSettings(appConfigs);
            return RedirectToAction(id);
        }

        /// <summary>The SMTP setup: the SMTP server and its login, or the Azure AD application of the mail through Microsoft Graph.</summary>
        [HttpGet]
        public IActionResult SMTPSetUp()
        {
            ViewData["roleAuth"] = _userCacheManager.GetUserMenuRights("SMTPSETUP");
            // The page's checks and the test mail are written only when the page has its script
            // messages; it uses no message of its own.
            ViewData["JavascriptMsg"] = string.Empty;
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", TenantCode }, { "CurrentUser", HttpContext.Session.GetUser().UserName }, { "ServiceName", AppEnums.DefaultSMTPService } };
            AzureADConfiguration azureADConfig = new RestClient(_httpContextAccessor).Post<AzureADConfiguration>(request, "api/AzureADConfig/GetAzureADConfig");
            return View(new AppAzureConfigViewModel
            {
                listAppConfig = GetSettings(SMTPSetupKeys),
                AzureADConfig = azureADConfig ?? new AzureADConfiguration { ServiceName = AppEnums.DefaultSMTPService }
            });
        }

        /// <summary>
        /// Saves the SMTP settings ([0..7], the Azure AD fields copied into [1] and [2] by the page)
        /// and, with the modern authentication chosen (Adtype "AzureADEnabled"), the Azure AD
        /// application of the mail; shows the page actionName again.
        /// </summary>
        [HttpPost]
        public IActionResult UpdateSMTPSetup(string actionName, List<ApplicationConfiguration> appConfigs, AzureADConfiguration AzureADConfig, string Adtype)
        {
            if (SaveSettings(appConfigs) && Adtype == "AzureADEnabled")
            {
                if (string.IsNullOrEmpty(AzureADConfig.ServiceName))
                {
                    AzureADConfig.ServiceName = AppEnums.DefaultSMTPService;
                }
                Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", TenantCode }, { "CurrentUser", HttpContext.Session.GetUser().UserName }, { "AzureAdConfig", JsonConvert.SerializeObject(AzureADConfig) } };
                new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/AzureADConfig/UpdateAzureADConfig", "", "", "");
            }
            return RedirectToAction(actionName);
        }

        /// <summary>
        /// Sends the test mail with the settings on the page (not yet saved) to emailId; a JSON text
        /// {sendMail, message} for the page's message.
        /// </summary>
        [HttpPost]
        public JsonResult TestMail(string actionName, string isSSL, string from, string username, string password, string emailId, string host, string port, string ISSMTPAuth, string tenantId, string ClientId, string ClientSecretKey)
        {
            ISession session = HttpContext.Session;
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", TenantCode },
                { "CurrentUser", HttpContext.Session.GetUser().UserName },
                { "isSSL", isSSL ?? string.Empty },
                { "From", from ?? string.Empty },
                { "UserName", username ?? string.Empty },
                { "Password", password ?? string.Empty },
                { "EmailId", emailId ?? string.Empty },
                { "Host", host ?? string.Empty },
                { "Port", port ?? string.Empty },
                { "ISSMTPAuth", ISSMTPAuth ?? string.Empty },
                { "tenantId", tenantId ?? string.Empty },
                { "ClientId", ClientId ?? string.Empty },
                { "ClientSecretKey", ClientSecretKey ?? string.Empty },
                { "Culture", session.GetString("UserCulture") ?? string.Empty },
                { "Company", session.GetString("UserCompany") ?? string.Empty },
                { "ServCntr", session.GetString("DefaultSC") ?? string.Empty }
            };
            Dictionary<string, string> reply = new RestClient(_httpContextAccessor).Post<Dictionary<string, string>>(request, "api/AppConfig/TestMail");
            bool sent = reply.TryGetValue("TestMail", out string testMail) && testMail == "true";
            string message = sent ? _glob.GetCultureValue("TestMailSent") : _glob.GetCultureValue("TestMailFailed") + (reply.TryGetValue("Errormsg", out string error) ? " " + error : string.Empty);
            return Json(JsonConvert.SerializeObject(new { sendMail = sent ? "true" : "false", message }));
        }

        /// <summary>
        /// The tenant's companies and service centres: the centres of the company (else the user's
        /// company) in the service-centre picker, those in use checked; unchecking one in use opens
        /// its deactivation.
        /// </summary>
        [HttpGet]
        public IActionResult CompanyServiceCenter(string company)
        {
            string tenantCode = TenantCode;
            string userName = HttpContext.Session.GetUser().UserName;
            RestClient restClient = new RestClient(_httpContextAccessor);
            List<Company> companies = restClient.Get<List<Company>>("api/Common/getCompanyList/" + Uri.EscapeDataString(tenantCode) + "/" + Uri.EscapeDataString(userName));
            ViewBag.Company = string.IsNullOrEmpty(company) ? HttpContext.Session.GetString("UserCompany") : company;
            // The centres in use of every company, for the counts and the default centre list.
            List<ServiceCenter> inUse = new List<ServiceCenter>();
            foreach (Company item in companies)
            {
                Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", tenantCode }, { "CurrentUser", userName }, { "UserId", "0" }, { "Company", item.CompanyId } };
                inUse.AddRange(restClient.Post<List<ServiceCenter>>(request, "api/ComServCentr/GetServiceCentersByUser"));
            }
            ViewBag.CompanySC = inUse.Select(x => new { Company = x.Company, ServiceCenter = x.ServCntr, SerCenDesc = x.ServCntrDesc }).ToList();
            ViewData["userMenuRights"] = _userCacheManager.GetUserMenuRights("COMPANYSC");
            return View(companies);
        }

        /// <summary>The deactivation popup of the company's service centre ("selectAllSC": all of them).</summary>
        [HttpGet]
        public IActionResult DeactivateSC(string company, string serviceCenter)
        {
            return ViewComponent("DeactivateServiceCenter", new { company, serviceCenter });
        }

        /// <summary>
        /// Deactivates the company's service centre (with "selectAllSC": those of successSC when
        /// failedSC names centres that stay, else all); {i = 6} when every step ran.
        /// </summary>
        [HttpPost]
        public JsonResult DeactivateSCUpdate(string company, string serviceCenter, string failedSC, string successSC)
        {
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", TenantCode },
                { "CurrentUser", HttpContext.Session.GetUser().UserName },
                { "Company", company ?? string.Empty },
                { "ServiceCenter", serviceCenter ?? string.Empty },
                { "FailedServiceCenters", failedSC ?? string.Empty },
                { "SuccessServiceCenters", successSC ?? string.Empty }
            };
            int result = new RestClient(_httpContextAccessor).Post<int>(request, "api/DeactivateServiceCenter/DeactivateServiceCenter");
            return Json(new { i = result });
        }

        private string TenantCode => HttpContext.Session.GetString("TenantCode");

        /// <summary>The tenant's settings of the keys (the row for all companies), in the order of the keys.</summary>
        private List<ApplicationConfiguration> GetSettings(string[] keys)
        {
            Dictionary<string, string> request = new Dictionary<string, string> { { "TenantCode", TenantCode }, { "CurrentUser", HttpContext.Session.GetUser().UserName } };
            List<ApplicationConfiguration> settings = new RestClient(_httpContextAccessor).Post<List<ApplicationConfiguration>>(request, "api/AppConfig/GetAppConfig");
            return keys.Select(key => settings.Where(x => x.Key == key).OrderBy(x => x.Company == "all" ? 0 : 1).FirstOrDefault()).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Saves the settings (api/AppConfig/Edit) and drops the web's copy of the tenant's settings;
        /// the outcome goes to the page's message. True when they are saved.
        /// </summary>
        private bool SaveSettings(List<ApplicationConfiguration> appConfigs)
        {
            try
            {
                string tenantCode = TenantCode;
                string userName = HttpContext.Session.GetUser().UserName;
                foreach (ApplicationConfiguration appConfig in appConfigs)
                {
                    appConfig.TenantCode = tenantCode;
                    appConfig.ModifiedBy = userName;
                    appConfig.ModifiedOn = DateTime.UtcNow;
                }
                new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(appConfigs), "api/AppConfig/Edit", "", "", "");
                _userCacheManager.RemoveAppSettings();
                TempData["successSettingMsg"] = _glob.GetCultureValue("SettingsSaved");
                return true;
            }
            catch (HttpRequestException)
            {
                TempData["errorSettingMsg"] = _glob.GetCultureValue("CouldNotProcess");
                return false;
            }
        }
    }
}
