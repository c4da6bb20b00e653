/*
 * Drives the admin pages of the web front end through the WebSite fixture with a client signed in
 * as the super admin. Rendered HTML is checked with substring and regex matches, and database
 * effects with Api.Scalar. Posts carry form fields, and the redirects that saves answer with are
 * read from the Location header. Each test puts back or removes the setting, role, log rows or
 * service centre it changed, directly in the databases, as its last step.
 */
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace eService.Tests
{
    /// <summary>
    /// The web's admin pages signed in as the super admin: media setup, SMTP setup and its test
    /// mail, adding a role, the error log grid, and the companies' service centres with the
    /// deactivation of one.
    /// </summary>
    public class AdminWebTests : IClassFixture<WebSite>
    {
        private readonly WebSite site;
        public AdminWebTests(WebSite site) => this.site = site;

        /// <summary>
        /// Five GUID characters after the prefix keep names from colliding between runs.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..5];

        /// <summary>
        /// Reads a tenant setting as text; Convert.ToString turns a null or DBNull result into an
        /// empty string.
        /// </summary>
        private static string Setting(string key) => Convert.ToString(Api.Scalar("eservice_t1", "SELECT `Value` FROM MstApplicationConfiguration WHERE `Key` = @Key", ("@Key", key)));

        [Fact]
        public async Task TheMediaSetupShowsTheLimitsAndSavesAChange()
        {
            HttpClient browser = await site.SignedIn();
            string before = Setting("MaxSizeOfImage");
            string page = await browser.GetStringAsync("/Admin/AppConfig/MediaSetup");
            // The form posts settings as an indexed list, and MaxSizeOfImage is expected at index
            // 2 with its stored value.
            Assert.Matches($"name=\"\\[2\\].Value\"[^>]*value=\"{before}\"", page);
            Assert.Contains("{\"Key\":\"MaxSizeOfImage\",\"StartRange\":1,\"EndRange\":50}", page);

            // Picks a value different from the stored one so the save is observable: 9 becomes 8,
            // anything else becomes 9.
            string changed = before == "9" ? "8" : "9";
            HttpResponseMessage save = await WebSite.Post(browser, "/Admin/AppConfig/Update/MediaSetup", new() { ["[0].Key"] = "MaxSizeOfImage", ["[0].Value"] = changed });
            // Location is read from the redirect response itself, so the client does not follow
            // redirects.
            Assert.Equal("/Admin/AppConfig/MediaSetup", save.Headers.Location.ToString());
            Assert.Equal(changed, Setting("MaxSizeOfImage"));
            Assert.Contains("The settings are saved.", await browser.GetStringAsync("/Admin/AppConfig/MediaSetup"));
            // Puts back the value read before the test.
            Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = @Value WHERE `Key` = 'MaxSizeOfImage'", ("@Value", before));
        }

        [Fact]
        public async Task TheSmtpSetupSendsATestMailAndSavesTheTestAddress()
        {
            HttpClient browser = await site.SignedIn();
            Assert.Contains("function SendTestMail(event)", await browser.GetStringAsync("/Admin/AppConfig/SMTPSetUp"));

            // Starts one second early so a mail file written within the same second still passes
            // MailsSince's >= comparison.
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            string to = Unique("test") + "@eservice.test";
            HttpResponseMessage mail = await WebSite.Post(browser, "/Admin/AppConfig/TestMail", new()
            {
                ["actionName"] = "SMTPSetUp", ["isSSL"] = "false", ["from"] = "admin@eservice.test", ["username"] = "mailer", ["password"] = "secret",
                ["emailId"] = to, ["host"] = "127.0.0.1", ["port"] = "2525", ["ISSMTPAuth"] = "false", ["tenantId"] = "", ["ClientId"] = "", ["ClientSecretKey"] = ""
            });
            // The body is a JSON string that itself holds JSON, so it is deserialized twice: first
            // to the string, then to the object carrying sendMail.
            JsonElement reply = JsonSerializer.Deserialize<JsonElement>(JsonSerializer.Deserialize<string>(await mail.Content.ReadAsStringAsync()));
            Assert.Equal("true", reply.GetProperty("sendMail").GetString());
            Assert.Contains(Api.MailsSince(since), m => m.Contains("To: " + to));

            string before = Setting("CcEmails");
            // Saves the test address as the CcEmails setting; the redirect leads back to the SMTP
            // page.
            HttpResponseMessage save = await WebSite.Post(browser, "/Admin/AppConfig/UpdateSMTPSetup?actionName=SMTPSetUp", new() { ["[0].Key"] = "CcEmails", ["[0].Value"] = to, ["Adtype"] = "SMTP" });
            Assert.Equal("/Admin/AppConfig/SMTPSetUp", save.Headers.Location.ToString());
            Assert.Equal(to, Setting("CcEmails"));
            Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = @Value WHERE `Key` = 'CcEmails'", ("@Value", before));
        }

        [Fact]
        public async Task ARoleIsAddedWithItsRightsAndItsNameIsThenTaken()
        {
            HttpClient browser = await site.SignedIn();
            Assert.Contains("id=\"parent-2\"", await browser.GetStringAsync("/Admin/Role/Add?PageNo=1"));
            string name = Unique("WebRole");
            // Answers the plain text "false" for a free name and, as checked below, "true" once
            // the role exists.
            Assert.Equal("false", await browser.GetStringAsync("/Admin/Role/CheckDuplicateRole?role=" + name));

            HttpResponseMessage save = await WebSite.Post(browser, "/Admin/Role/Save", new()
            {
                ["RoleName"] = name, ["RoleDescription"] = "Made by a test", ["moduleId"] = "1", ["PageNo"] = "1",
                ["roleAuthValues"] = "[{\"RoleMenuId\":\"3\",\"View\":true,\"New\":true,\"Edit\":false,\"Delete\":false,\"Authorize\":false}]"
            });
            Assert.StartsWith("/Admin/Role?q=", save.Headers.Location.ToString());
            Assert.Contains(">" + name + "<", await browser.GetStringAsync(save.Headers.Location.ToString()));
            // Exactly one grant row must exist for menu 3 with New set, matching the
            // roleAuthValues posted.
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM MstRoleAuthorization a JOIN MstRole r ON r.RoleId = a.RoleId WHERE r.RoleName = @Name AND a.RoleMenuId = 3 AND a.`New` = 1", ("@Name", name))));
            Assert.Equal("true", await browser.GetStringAsync("/Admin/Role/CheckDuplicateRole?role=" + name));
            // Marks the role deleted through IsDelete instead of removing its rows.
            Api.Scalar("eservice_t1", "UPDATE MstRole SET IsDelete = 1 WHERE RoleName = @Name", ("@Name", name));
        }

        [Fact]
        public async Task TheErrorLogGridComesAPageAtATime()
        {
            HttpClient browser = await site.SignedIn();
            string message = Unique("Web grid error ");
            // Eleven rows one minute apart, so a page of ten leaves one for page two; row 11 has
            // the latest time and shows on page one.
            for (int i = 1; i <= 11; i++)
            {
                Api.Scalar("eservice_t1", "INSERT INTO TrnExceptionHandling (ErrorId, Message, Source, ExceptionType, SystemErrorCode, CreatedBy, CreatedOn) VALUES (1, @M, 'Web', 'Exception', '999', 'admin', @On)",
                    ("@M", message + " " + i), ("@On", new DateTime(2026, 3, 2, 10, i, 0)));
            }
            string first = await (await WebSite.Post(browser, "/Admin/ErrorLog/ErrorLogPartial", new() { ["message"] = message, ["pageSize"] = "10", ["pageNo"] = "1" })).Content.ReadAsStringAsync();
            Assert.Equal(10, Regex.Matches(first, "class=\"showMore\"").Count);
            Assert.Contains(message + " 11", first);
            string next = Regex.Match(first, "class=\"next-page\" href=\"([^\"]+)\"").Groups[1].Value;
            Assert.StartsWith("/Admin/ErrorLog?q=", next);

            string second = await browser.GetStringAsync(next);
            Assert.Equal(1, Regex.Matches(second, "class=\"showMore\"").Count);
            // The trailing '<' ensures the match is row 1 and not rows 10 or 11.
            Assert.Contains(message + " 1<", second);
            Api.Scalar("eservice_t1", "DELETE FROM TrnExceptionHandling WHERE Message LIKE CONCAT(@M, '%')", ("@M", message));
        }

        [Fact]
        public async Task AServiceCentreInUseIsPickedAndDeactivated()
        {
            HttpClient browser = await site.SignedIn();
            // Upper-cased so the id matches the HTML the page renders.
            string centre = Unique("W").ToUpper();
            Api.Scalar("eservice_erp", "INSERT INTO ServiceCenter (Company, ServCntr, ServCntrDesc) VALUES ('100', @SC, 'Test centre')", ("@SC", centre));
            // Maps the new centre to the admin user so the company page shows it as picked.
            WebSite.AddAdminCentre(centre);

            string page = await browser.GetStringAsync("/Admin/AppConfig/CompanyServiceCenter?company=100");
            Assert.Matches($"checked=\"checked\" value=\"Test centre\"\\s*onclick=\"FillDefaultCompanySC\\('{centre}'", page);
            string popup = await browser.GetStringAsync($"/Admin/AppConfig/DeactivateSC?company=100&serviceCenter={centre}");
            Assert.Contains($"closeDeactivateSCModel('100','{centre}', 'close')", popup);

            HttpResponseMessage deactivate = await WebSite.Post(browser, "/Admin/AppConfig/DeactivateSCUpdate", new() { ["company"] = "100", ["serviceCenter"] = centre, ["failedSC"] = "", ["successSC"] = centre });
            // Expects the exact reply body, and the mapping is marked deleted instead of removed.
            Assert.Equal("{\"i\":6}", await deactivate.Content.ReadAsStringAsync());
            Assert.Equal(1, Convert.ToInt32(Api.Scalar("eservice_t1", "SELECT IsDelete FROM MstCompanyAndServiceCenterDetail WHERE ServiceCenter = @SC", ("@SC", centre))));
            // Removes the mapping and the centre from both databases.
            Api.Scalar("eservice_t1", "DELETE FROM MstCompanyAndServiceCenterDetail WHERE ServiceCenter = @SC", ("@SC", centre));
            Api.Scalar("eservice_erp", "DELETE FROM ServiceCenter WHERE ServCntr = @SC", ("@SC", centre));
        }
    }
}
