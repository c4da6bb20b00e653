/*
 * Checks endpoints backed by the tenant's local database: the company config list, the settings
 * sent to the login page, and exception logging into the NLog table, which a switch in
 * MstApplicationConfiguration turns on and off.
 */
using System.Text.Json;
using eService.Logging;

namespace eService.Tests
{
    /// <summary>The tenant's local database: its tables through the managers, and the NLog table.</summary>
    public class LocalDatabaseTests : IClassFixture<Api>
    {
        private readonly Api api;
        public LocalDatabaseTests(Api api) => this.api = api;

        [Fact]
        public async Task CompanyConfigListsTheCompaniesMatchingTheFilter()
        {
            // With the route values 1, 10, 2 and admin, this data returns the single company 200,
            // with 8 shift hours.
            JsonElement companies = await api.Get("api/CompanyConfig/GetCompanyConfig/T1/1/10/2/admin");
            Assert.Equal("200", Assert.Single(companies.EnumerateArray()).GetProperty("company").GetString());
            Assert.Equal(8, companies[0].GetProperty("employeeShiftHrs").GetInt32());
        }

        [Fact]
        public async Task TheLoginPageGetsOnlyTheSettingsItNeeds()
        {
            // Posted without signing in, with an empty CurrentUser.
            JsonElement settings = await api.Post("api/AppConfig/GetAppConfigOnLogin", new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "" });
            List<string> keys = settings.EnumerateArray().Select(s => s.GetProperty("key").GetString()).ToList();
            Assert.Contains("CacheTimeOut", keys);
            Assert.Contains("EnableADAuthentication", keys);
            // The SMTP password key must be absent. The list holds exactly ten keys, so adding a
            // login setting means changing this count.
            Assert.DoesNotContain("SMTPAuthPwd", keys);
            Assert.Equal(10, keys.Count);
        }

        [Fact]
        public async Task AFailingRequestLogsItsExceptionOnlyWhenTheSwitchIsOn()
        {
            // Counts the exception rows logged for this controller method. Only before-and-after
            // differences are compared, so rows already present don't matter.
            long Logged() => Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM NLog WHERE Type = 'exception' AND CallingMethod = 'CompanyConfigController.GetCompanyConfig'"));
            // A page value of -1 in the route makes the request fail.
            async Task Fail() => Assert.False((await api.Client.GetAsync("api/CompanyConfig/GetCompanyConfig/T1/-1/10/1/admin")).IsSuccessStatusCode);
            try
            {
                long before = Logged();
                await Fail();
                Assert.Equal(before + 1, Logged());

                // After the switch is changed in the table, ClearNLogKeys is called so that the
                // new value takes effect for the next failure.
                Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = 'false' WHERE `Key` = 'EnableExceptionNLog'");
                NLogger.ClearNLogKeys();
                await Fail();
                Assert.Equal(before + 1, Logged());
            }
            finally
            {
                // Runs in finally so the switch is restored and the keys cleared even when an
                // assertion above fails, leaving logging on for other tests.
                Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = 'true' WHERE `Key` = 'EnableExceptionNLog'");
                NLogger.ClearNLogKeys();
            }
        }
    }
}
