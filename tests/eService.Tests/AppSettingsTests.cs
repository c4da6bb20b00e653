/*
 * Drives the settings endpoints of the running API over HTTP as the admin of tenant T1, then
 * checks each effect directly: rows in the tenant schema through Api.Scalar, entries in the
 * distributed cache taken from the host's services, captured mail, and the log files that the sync
 * program and the pool recycle append to. All tests in the class share one Api fixture. Each test
 * therefore names the rows it creates with Unique and removes them in finally blocks, so runs do
 * not clash with each other's data. Work that finishes after the call returns is awaited by
 * polling a log rather than assumed done.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;

namespace eService.Tests
{
    /// <summary>
    /// Application settings: the settings page, test mail, the company and service-centre list with its
    /// eTools sync, caches, Azure AD settings, authorised API apps, the IIS recycle and the full data sync.
    /// </summary>
    public class AppSettingsTests : IClassFixture<Api>
    {
        /// <summary>
        /// One fixture instance is shared by every test in this class through IClassFixture, so any
        /// state it holds carries over from test to test.
        /// </summary>
        private readonly Api api;
        public AppSettingsTests(Api api) => this.api = api;

        /// <summary>
        /// The "N" format has no hyphens, so the result is the prefix plus eight hex characters;
        /// Unique("Key") is eleven characters long.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

        /// <summary>The lines the eTools sync stand-in recorded (beside the script eToolsUtilPath names).</summary>
        private static string[] SyncLines()
        {
            // The program path comes from the tenant's own configuration table, so the log is
            // found wherever that setting points.
            string program = (string)Api.Scalar("eservice_t1", "SELECT `Value` FROM MstApplicationConfiguration WHERE `Key` = 'eToolsUtilPath'");
            string log = Path.Combine(Path.GetDirectoryName(program), "eToolsSync.log");
            // A missing log yields an empty array, so callers can compare line counts before and
            // after a call without a special case.
            return File.Exists(log) ? File.ReadAllLines(log) : Array.Empty<string>();
        }

        /// <summary>The sync runs in the background: waits up to ten seconds for its line.</summary>
        private static Task<string> SyncLine(Func<string, bool> match) => Api.Eventually(() => SyncLines().LastOrDefault(match));

        /// <summary>
        /// Proves that the endpoint refuses a client without a token, then reads the list with a
        /// signed-in client.
        /// </summary>
        [Fact]
        public async Task TheSettingsPageGetsEverySetting()
        {
            // Api.Client is used without signing in, so the expected answer is 401.
            Assert.Equal(System.Net.HttpStatusCode.Unauthorized, (await api.Client.PostAsJsonAsync("api/AppConfig/GetAppConfig", new { TenantCode = "T1", CurrentUser = "admin" }, Api.AsWritten)).StatusCode);
            JsonElement settings = await Api.Post(await api.SignedIn(), "api/AppConfig/GetAppConfig", new { TenantCode = "T1", CurrentUser = "admin" });
            Assert.Contains(settings.EnumerateArray(), s => s.GetProperty("key").GetString() == "SMTPServer" && s.GetProperty("value").GetString() == "127.0.0.1");
            // Only the presence of the SMTPAuthPwd key is required, not any particular value.
            Assert.Contains(settings.EnumerateArray(), s => s.GetProperty("key").GetString() == "SMTPAuthPwd");
        }

        /// <summary>
        /// The key and group are unique to this run, so the Single lookups below cannot match rows
        /// written by another test.
        /// </summary>
        [Fact]
        public async Task ASettingIsAddedEditedRegroupedAndDeleted()
        {
            string key = Unique("Key"), group = Unique("Group");
            HttpClient signedIn = await api.SignedIn();
            await Api.PostOrDefault(signedIn, "api/AppConfig/AddSettings", new[] { new { TenantCode = "T1", CreatedBy = "admin", CreatedOn = DateTime.UtcNow, Key = key, Value = "a", ValueType = "string", Module = 1, Description = "test", GroupName = group, IsVisible = true, DefaultValue = "a" } });
            // Edit returns the whole settings list, so the edited entry is picked out by key; its
            // configurationId is needed later for the delete route.
            JsonElement edited = await Api.PostOrDefault(signedIn, "api/AppConfig/Edit", new[] { new { TenantCode = "T1", ModifiedBy = "admin", Key = key, Value = "b" } });
            JsonElement setting = edited.EnumerateArray().Single(s => s.GetProperty("key").GetString() == key);
            Assert.Equal("b", setting.GetProperty("value").GetString());

            // IsDelete is sent as the string "false", so this call renames the group. The new name
            // is then read straight from the table to show the stored row changed.
            Assert.True((await Api.PostOrDefault(signedIn, "api/AppConfig/UpdateConfigGroup", new { TenantCode = "T1", ModifiedBy = "admin", GroupName = group, IsDelete = "false", NewName = group + "x" })).GetBoolean());
            Assert.Equal(group + "x", Api.Scalar("eservice_t1", "SELECT GroupName FROM MstApplicationConfiguration WHERE `Key` = @Key", ("@Key", key)));
            // Only checks that Technician appears somewhere in the raw JSON of the module list.
            Assert.Contains("Technician", (await Api.PostOrDefault(signedIn, "api/AppConfig/GetModules", new { TenantCode = "T1", CurrentUser = "admin" })).GetRawText());

            (await signedIn.GetAsync($"api/AppConfig/Delete/{setting.GetProperty("configurationId").GetInt32()}/T1/admin")).EnsureSuccessStatusCode();
            // Once the row is gone, the assertion expects the scalar query to give null.
            Assert.Null(Api.Scalar("eservice_t1", "SELECT `Value` FROM MstApplicationConfiguration WHERE `Key` = @Key", ("@Key", key)));
        }

        [Fact]
        public async Task TheTestMailGoesThroughSmtpWithTheTemplateOfTheCompany()
        {
            string company = Unique("C");
            // The placeholder <%Email%> appears in both subject and body, so the check below can
            // see how each one was filled.
            Api.Scalar("eservice_t1", "INSERT INTO TrnNotifTemplateSetup (ModuleId, Company, ServiceCenter, Culture, Type, Subject, Body, FunctionalPointId, DeviceId, SendToId, IsDefault, IsSummarized, IsDelete, IsSystem, CreatedBy, CreatedOn) " +
                "VALUES (1, @Company, 'SC1', 'en-US', 'email', @Subject, '<p>Hello <%Email%></p>', 7, 0, 1, 1, 0, 0, 0, 'test', UTC_TIMESTAMP())", ("@Company", company), ("@Subject", company + " mail of <%Email%>"));
            try
            {
                // Going back one second keeps a mail captured within the same second inside the
                // MailsSince window.
                DateTime since = DateTime.UtcNow.AddSeconds(-1);
                // Every field travels as a string, including the port and the flags; ISSMTPAuth is
                // false, and the credential and client fields are left empty.
                var request = new Dictionary<string, string>
                {
                    ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["isSSL"] = "false", ["From"] = "admin@eservice.local", ["UserName"] = "", ["Password"] = "",
                    ["EmailId"] = "tester@eservice.local", ["Host"] = "127.0.0.1", ["Port"] = "2525", ["ISSMTPAuth"] = "false", ["ClientId"] = "", ["tenantId"] = "",
                    ["ClientSecretKey"] = "", ["Culture"] = "en-US", ["Company"] = company, ["ServCntr"] = "SC1"
                };
                JsonElement result = await Api.PostOrDefault(await api.SignedIn(), "api/AppConfig/TestMail", request);
                Assert.Equal("true", result.GetProperty("TestMail").GetString());
                Assert.Contains(Api.MailsSince(since), mail => mail.Contains("Subject: " + company + " mail of tester@eservice.local") && mail.Contains("Hello tester<"));
            }
            finally
            {
                // Runs whether or not the assertions pass, so the template row does not stay
                // behind.
                Api.Scalar("eservice_t1", "DELETE FROM TrnNotifTemplateSetup WHERE Company = @Company", ("@Company", company));
            }
        }

        /// <summary>
        /// The request is sent twice: the first call must store and sync the new pair, and the
        /// repeat must add nothing.
        /// </summary>
        [Fact]
        public async Task ANewServiceCentreIsStoredAndSyncedToEToolsOnce()
        {
            // The page sends the names HTML-encoded; they are stored and synced decoded.
            string centre = Unique("R") + "&D";
            try
            {
                // The existing pair 100/SC1 is sent alongside the new one. The list itself travels
                // as a JSON string, with the & of the name written as &amp;.
                var request = new
                {
                    TenantCode = "T1", CreatedBy = "admin", DefaultCompany = "100", DefaultServiceCenter = "SC1", CreatedOn = "2026-12-13T12:00:00",
                    Reason = "test", Type = "FullSync", SubType = "ServCenterSync", AppConfig = "[]",
                    CompaniesServiceCenters = JsonSerializer.Serialize(new[] { new { Company = "100", ServiceCenter = "SC1" }, new { Company = "200", ServiceCenter = centre.Replace("&", "&amp;") } })
                };
                HttpClient signedIn = await api.SignedIn();
                JsonElement added = await Api.PostOrDefault(signedIn, "api/AppConfig/UpdateAppSettings", request);
                // The response lists the stored pair under its decoded name, with a plain &.
                Assert.Contains(added.EnumerateArray(), c => c.GetProperty("serviceCenter").GetString() == centre);
                // centre[..9] is the R plus its eight hex characters, which finds this run's line.
                // The pattern requires the service-centre change command at the start, with its
                // caret escaped as \^. It also requires ",200," followed by the decoded name at
                // the end, after a ':' or '~'. Regex.Escape keeps the name literal.
                Assert.Matches(@"^SOSStaging IsServCenterChange\^.*[:~]200," + Regex.Escape(centre) + "$", await SyncLine(line => line.Contains(centre[..9])));
                // The repeated request must return an empty array, showing the pair is not added a
                // second time.
                Assert.Empty((await Api.PostOrDefault(signedIn, "api/AppConfig/UpdateAppSettings", request)).EnumerateArray());
            }
            finally
            {
                // Deletes only the rows with UserId 0 for this run's centre.
                Api.Scalar("eservice_t1", "DELETE FROM MstCompanyAndServiceCenterDetail WHERE UserId = 0 AND ServiceCenter = @Centre", ("@Centre", centre));
            }
        }

        /// <summary>
        /// Both keys are the prefix joined to tenant T1 and company 100. Seeding them with "[]" and
        /// then expecting null shows that ClearCache, called with CallFrom eetsettings for company
        /// 100, removed them.
        /// </summary>
        [Fact]
        public async Task ClearingTheCachesOfTheSettingsDropsTheCompanysLeavesAndHolidays()
        {
            // The cache comes from the host's own service provider, so the test sees the same
            // store the controller clears.
            IDistributedCache cache = api.Services.GetRequiredService<IDistributedCache>();
            cache.SetString("EmpLeavesT1100", "[]");
            cache.SetString("OrgHolidaysT1100", "[]");
            await Api.PostOrDefault(await api.SignedIn(), "api/AppConfig/ClearCache", new { TenantCode = "T1", CurrentUser = "admin", CallFrom = "eetsettings", Company = "100" });
            Assert.Null(cache.GetString("EmpLeavesT1100"));
            Assert.Null(cache.GetString("OrgHolidaysT1100"));
        }

        /// <summary>
        /// Saves a configuration with ids 0, reads it back to learn the ids that were stored, and
        /// saves again with those ids to change the client ID.
        /// </summary>
        [Fact]
        public async Task AzureAdSettingsAreAddedReadAndChanged()
        {
            string service = Unique("Svc");
            // Each save differs only in the ids and client ID. The object is serialized because
            // the endpoint takes it as the AzureAdConfig string field.
            string Config(int serviceId, int azureAdId, string clientId) => JsonSerializer.Serialize(new
            {
                ServiceID = serviceId, AzureADID = azureAdId, ServiceName = service, TenantName = "contoso", TenantID = "t-1", PrimaryDomain = "contoso.example",
                InstanceURL = "http://127.0.0.1/", ApplicationName = "eService", ClientID = clientId, ClientSecretID = "s-1", ClientSecretValue = "v-1",
                CallbackPath = "/signin-oidc", SignedOutCallbackPath = "/signout"
            });
            var read = new { TenantCode = "T1", CurrentUser = "admin", ServiceName = service };
            HttpClient signedIn = await api.SignedIn();
            try
            {
                // Without a token nothing is saved.
                Assert.Equal(System.Net.HttpStatusCode.Unauthorized, (await api.Client.PostAsJsonAsync("api/AzureADConfig/UpdateAzureADConfig", new { TenantCode = "T1", CurrentUser = "admin", AzureAdConfig = Config(0, 0, "c-0") }, Api.AsWritten)).StatusCode);
                // Ids of 0 create a new record with client ID c-1.
                await Api.PostOrDefault(signedIn, "api/AzureADConfig/UpdateAzureADConfig", new { TenantCode = "T1", CurrentUser = "admin", AzureAdConfig = Config(0, 0, "c-1") });
                JsonElement stored = await api.Post("api/AzureADConfig/GetAzureADConfig", read);
                Assert.Equal("c-1", stored.GetProperty("clientID").GetString());

                // Sending back the stored serviceID and azureADID turns the save into a change of
                // that record. modifiedBy is checked afterwards to show that the change path ran.
                await Api.PostOrDefault(signedIn, "api/AzureADConfig/UpdateAzureADConfig", new { TenantCode = "T1", CurrentUser = "admin", AzureAdConfig = Config(stored.GetProperty("serviceID").GetInt32(), stored.GetProperty("azureADID").GetInt32(), "c-2") });
                stored = await api.Post("api/AzureADConfig/GetAzureADConfig", read);
                Assert.Equal("c-2", stored.GetProperty("clientID").GetString());
                Assert.Equal("admin", stored.GetProperty("modifiedBy").GetString());
            }
            finally
            {
                // One multi-table DELETE removes the service row and the configuration rows joined
                // to it.
                Api.Scalar("eservice_t1", "DELETE a, s FROM MstAzureServiceConfiguration s JOIN MstAzureConfiguration a ON a.ServiceId = s.ServiceId WHERE s.ServiceName = @Service", ("@Service", service));
            }
        }

        [Fact]
        public async Task AnAuthorisedAppIsSavedListedBoundToAUserAndDeleted()
        {
            string name = Unique("App"), appUser = Unique("apiuser");
            // The app user is inserted directly, so GetUserNames has a known, unique name to find.
            Api.Scalar("eservice_t1", "INSERT INTO MstAuthorizedAppsUser (AppUserName) VALUES (@Name)", ("@Name", appUser));
            HttpClient signedIn = await api.SignedIn();
            // The paging request is nested as a JSON string, asking for page 1 with up to 100
            // entries.
            var list = new { TenantCode = "T1", CurrentUser = "admin", MasterRequest = JsonSerializer.Serialize(new { PageIndex = 1, PageSize = 100, TenantCode = "T1", loggedInUser = "admin" }) };
            try
            {
                string app = JsonSerializer.Serialize(new { ClientName = name, ModuleId = 1, Description = "test", TenantCode = "T1", CreatedBy = "admin", CreatedOn = DateTime.UtcNow });
                JsonElement saved = await Api.PostOrDefault(signedIn, "api/AuthorizedApps/Save", new { TenantCode = "T1", CurrentUser = "admin", AuthorizedApps = app });
                // Save generates a client id starting with "eService-" and a secret key, which is
                // kept for the comparisons below.
                Assert.StartsWith("eService-", saved.GetProperty("clientId").GetString());
                // Saving the same app again must set chkDuplicateRecord.
                Assert.True((await Api.PostOrDefault(signedIn, "api/AuthorizedApps/Save", new { TenantCode = "T1", CurrentUser = "admin", AuthorizedApps = app })).GetProperty("chkDuplicateRecord").GetBoolean());

                JsonElement listed = (await Api.PostOrDefault(signedIn, "api/AuthorizedApps/GetAuthorizedAppsList", list)).EnumerateArray().Single(a => a.GetProperty("clientName").GetString() == name);
                Assert.Equal("eService", listed.GetProperty("moduleName").GetString());
                string id = listed.GetProperty("id").GetInt32().ToString();
                Assert.Equal(saved.GetProperty("clientSecretKey").GetString(), (await Api.PostOrDefault(signedIn, "api/AuthorizedApps/Edit", new { TenantCode = "T1", CurrentUser = "admin", AuthAppsId = id })).GetProperty("clientSecretKey").GetString());

                // The prefix is sent upper-cased, so the lookup has to match regardless of case;
                // exactly one user may come back.
                JsonElement user = Assert.Single((await Api.PostOrDefault(signedIn, "api/AuthorizedApps/GetUserNames", new { TenantCode = "T1", CurrentUser = "admin", Prefix = appUser.ToUpper() })).EnumerateArray());
                string update = JsonSerializer.Serialize(new { Id = int.Parse(id), ClientName = name, ModuleId = 1, UserId = user.GetProperty("appUserId").GetInt32(), TenantCode = "T1", ModifiedBy = "admin", ModifiedOn = DateTime.UtcNow });
                JsonElement updated = await Api.PostOrDefault(signedIn, "api/AuthorizedApps/Update", new { TenantCode = "T1", CurrentUser = "admin", AuthorizedApps = update });
                // Update must issue a new secret, different from the one Save returned. The bound
                // UserId is then read straight from the table.
                Assert.NotEqual(saved.GetProperty("clientSecretKey").GetString(), updated.GetProperty("clientSecretKey").GetString());
                Assert.Equal(user.GetProperty("appUserId").GetInt32(), Convert.ToInt32(Api.Scalar("eservice_t1", "SELECT UserId FROM MstAuthorizedApps WHERE Id = @Id", ("@Id", id))));

                await Api.PostOrDefault(signedIn, "api/AuthorizedApps/Delete", new { TenantCode = "T1", CurrentUser = "admin", AuthAppsId = id });
                Assert.DoesNotContain((await Api.PostOrDefault(signedIn, "api/AuthorizedApps/GetAuthorizedAppsList", list)).EnumerateArray(), a => a.GetProperty("clientName").GetString() == name);
            }
            finally
            {
                // Both cleanups work by name, so they also cover a test that stopped before
                // reaching Delete.
                Api.Scalar("eservice_t1", "DELETE FROM MstAuthorizedApps WHERE ClientName = @Name", ("@Name", name));
                Api.Scalar("eservice_t1", "DELETE FROM MstAuthorizedAppsUser WHERE AppUserName = @Name", ("@Name", appUser));
            }
        }

        [Fact]
        public async Task TheApplicationPoolIsRecycled()
        {
            string log = Microsoft.Web.Administration.ApplicationPool.RecycleLog;
            // Counting the existing lines first lets the test look only at what this call appends.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            string reason = Unique("recycle");
            JsonElement recycled = await Api.PostOrDefault(await api.SignedIn(), "api/AppPoolRecycle/ApplicationPoolRecycle", new { TenantCode = "T1", CurrentUser = "admin", Reason = reason, Type = "Recycle", SubType = "AppPool" });
            Assert.True(recycled.GetBoolean());
            // Exactly one new line must appear, and it must end in " recycle eService".
            Assert.EndsWith(" recycle eService", File.ReadAllLines(log).Skip(before).Single());
            // The reason is unique to this run, so exactly one audit row must carry it.
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM TrnTroubleShootAudit WHERE Reason = @Reason", ("@Reason", reason))));
        }

        [Fact]
        public async Task AFullDataSyncStartsETools()
        {
            int before = SyncLines().Length;
            string reason = Unique("sync");
            Assert.True((await Api.PostOrDefault(await api.SignedIn(), "api/FullDataSync/DataSync", new { TenantCode = "T1", CurrentUser = "admin", Reason = reason, Type = "FullSync", SubType = "DataSync" })).GetBoolean());
            // Polls every 200 ms for at most 50 attempts, about ten seconds, because the sync runs
            // after the call returns. The loop stops as soon as the log grows.
            for (int attempt = 0; attempt < 50 && SyncLines().Length == before; attempt++) await Task.Delay(200);
            // Exactly one line must be appended, and it must be the full-data-sync command.
            Assert.Equal("SOSStaging IsFullDataSync", SyncLines().Skip(before).Single());
            // As with the recycle, one audit row must carry this run's reason.
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM TrnTroubleShootAudit WHERE Reason = @Reason", ("@Reason", reason))));
        }
    }
}
