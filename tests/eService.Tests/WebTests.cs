using System.Net;
using System.Text.RegularExpressions;
using eService.Web.Controllers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace eService.Tests
{
    /// <summary>
    /// The web front end as its Program.cs builds it, calling the API over HTTP: the API listens on
    /// a free port of 127.0.0.1 and the web's MyConfiguration:ServiceUrl points at it.
    /// </summary>
    public class WebSite : IDisposable
    {
        private readonly Api api = new Api();
        private readonly WebApplicationFactory<LoginController> web;

        public WebSite()
        {
            api.UseKestrel(options => options.Listen(IPAddress.Loopback, 0));
            api.StartServer();
            string apiAddress = api.CreateClient().BaseAddress.ToString();
            web = new WebApplicationFactory<LoginController>().WithWebHostBuilder(builder => builder.UseSetting("MyConfiguration:ServiceUrl", apiAddress));
        }

        /// <summary>A browser of its own: it keeps its cookies (the session) and does not follow redirects.</summary>
        public HttpClient Browser() => web.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

        /// <summary>A browser of its own signed in as the super admin.</summary>
        public async Task<HttpClient> SignedIn()
        {
            HttpClient browser = Browser();
            HttpResponseMessage signIn = await Post(browser, "/Login/Login", new() { ["UserName"] = "admin", ["Password"] = "Admin@123", ["txtCustCode"] = "T1" });
            Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);
            return browser;
        }

        public static Task<HttpResponseMessage> Post(HttpClient browser, string path, Dictionary<string, string> form) =>
            browser.PostAsync(path, new FormUrlEncodedContent(form));

        /// <summary>Makes the centre one of admin's in company 100 (admin's defaults stay company 100, centre SC1).</summary>
        public static void AddAdminCentre(string centre) =>
            Api.Scalar("eservice_t1", "INSERT INTO MstCompanyAndServiceCenterDetail (UserId, Company, ServiceCenter, DefaultCompany, DefaultServiceCenter, IsDelete, CreatedBy, CreatedOn) VALUES (1, '100', @SC, '100', 'SC1', 0, 'test', UTC_TIMESTAMP())", ("@SC", centre));

        public void Dispose()
        {
            web.Dispose();
            api.Dispose();
        }
    }

    /// <summary>The web's login page, its sign-in with a password or an OTP, and the session guard.</summary>
    public class WebTests : IClassFixture<WebSite>
    {
        private readonly WebSite site;
        public WebTests(WebSite site) => this.site = site;

        [Fact]
        public async Task TheLoginPageOffersTheOtpBoxOfItsTenant()
        {
            string page = await site.Browser().GetStringAsync("/Login/Index?customer_code=T1");
            Assert.Contains("id=\"loginotppopup\"", page);
            Assert.Contains("id=\"txtCustCode\" name=\"txtCustCode\" type=\"hidden\" value=\"T1\"", page);
            Assert.Contains("id=\"OTPLoginEnabled\" value=\"true\"", page);
        }

        [Fact]
        public async Task ASignInOpensTheDefaultPageAndTheLoginsSessionRow()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            HttpClient browser = site.Browser();
            HttpResponseMessage signIn = await WebSite.Post(browser, "/Login/Login", new() { ["UserName"] = "admin", ["Password"] = "Admin@123", ["txtCustCode"] = "T1" });
            Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);
            Assert.Equal("/SchedulingSlate/Index", signIn.Headers.Location.ToString());

            string slate = await browser.GetStringAsync("/SchedulingSlate/Index");
            Assert.Contains("<i class=\"fa fa-user\"></i> admin", slate);
            // The header's menus: the admin pages under Administration.
            Assert.Matches("Administration</a>\\s*<div class=\"dropdown-menu\">\\s*<a class=\"dropdown-item\" href=\"/Admin/AppConfig/MediaSetup\">Media setup</a>", slate);
            Assert.NotEqual(0L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM TrnSessionLog WHERE UserName = 'admin' AND Reason = '' AND LoginOn >= @Since", ("@Since", since))));
        }

        [Fact]
        public async Task AWrongPasswordShowsItsMessage()
        {
            HttpResponseMessage signIn = await WebSite.Post(site.Browser(), "/Login/Login", new() { ["UserName"] = "admin", ["Password"] = "wrong", ["txtCustCode"] = "T1" });
            Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);
            Assert.Contains("The user name or the password is not valid.", await signIn.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheOtpUserSignsInWithTheMailedOtp()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // An OTP mailed just before (within the second) is not this one.
            HashSet<string> earlier = Api.MailsSince(since).ToHashSet();
            HttpClient browser = site.Browser();
            HttpResponseMessage generate = await WebSite.Post(browser, "/Login/GenerateOTP", new() { ["userName"] = "otpadmin", ["email"] = "otpadmin@eservice.local", ["txtCustCode"] = "T1" });
            Assert.Equal("true", await generate.Content.ReadAsStringAsync());
            string otp = null;
            for (int attempt = 0; attempt < 50 && otp == null; attempt++, await Task.Delay(200))
            {
                otp = Api.MailsSince(since).Except(earlier).Select(mail => Regex.Match(mail, @"password is (\d{6})").Groups[1].Value).FirstOrDefault(code => code != "");
            }

            HttpResponseMessage signIn = await WebSite.Post(browser, "/Login/Login", new() { ["userName"] = "otpadmin", ["Email"] = "otpadmin@eservice.local", ["OTP"] = otp, ["txtCustCode"] = "T1" });
            Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);
        }

        [Fact]
        public async Task APageWithoutASessionGoesToTheLoginPage()
        {
            HttpResponseMessage page = await site.Browser().GetAsync("/SchedulingSlate/Index");
            Assert.Equal(HttpStatusCode.Redirect, page.StatusCode);
            Assert.Equal("/?customer_code=T1&sessionExpired=true", page.Headers.Location.ToString());

            // An admin page goes to the same login page, outside the area.
            HttpResponseMessage admin = await site.Browser().GetAsync("/Admin/Role");
            Assert.Equal("/?customer_code=T1&sessionExpired=true", admin.Headers.Location.ToString());
        }
    }
}
