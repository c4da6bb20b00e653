/*
 * Tests the migration endpoints. Users are seeded for a fresh company into the ERP database, one
 * api/Migration step is called, and the result or the user rows are read back. Users returns a
 * Cleanup that deletes the company's user and migration rows when the test's using scope ends.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>The migration from eScheduler (api/Migration) over its stand-in; each test works in a company of its own.</summary>
    public class MigrationTests : IClassFixture<Api>
    {
        private readonly Api api;
        public MigrationTests(Api api) => this.api = api;

        /// <summary>
        /// "M" plus five hex characters gives a six-character company code per test instance.
        /// </summary>
        private readonly string company = "M" + Guid.NewGuid().ToString("N")[..5];

        /// <summary>
        /// Every step is posted the same body with a newly signed-in client, through
        /// Api.PostOrDefault.
        /// </summary>
        private async Task<JsonElement> Post(string step) => await Api.PostOrDefault(await api.SignedIn(), "api/Migration/" + step, new { TenantCode = "T1", CurrentUser = "admin", Company = company });

        /// <summary>Two eScheduler users of the company, the second migrated already; removed when disposed.</summary>
        private IDisposable Users()
        {
            // The last column is the migrated flag read below as IsMigrated: 0 for the first user,
            // 1 for the second.
            Api.Scalar("eservice_erp", @"INSERT INTO ESchedulerUser VALUES (@C, 'jdoe', 'John Doe', 'E100', 'Europe/Berlin', 'PRO', 0), (@C, 'asmith', 'Ann Smith', 'E101', 'UTC', 'STD', 1)", ("@C", company));
            // The migration rows of the company are deleted too, so a disabled state doesn't carry
            // over to other runs.
            return new Cleanup(() => Api.Scalar("eservice_erp", "DELETE FROM ESchedulerUser WHERE Company = @C; DELETE FROM ESchedulerMigration WHERE Company = @C", ("@C", company)));
        }

        [Fact]
        public async Task MigrateMigratesTheUsersNotMigratedYetOnce()
        {
            using IDisposable users = Users();
            JsonElement first = await Post("Migrate");
            JsonElement second = await Post("Migrate");
            // The first Migrate migrates only the one pending user. The second finds none and
            // reports "0". The counts come back as strings.
            Assert.Equal(("Migrated", "1", "0"), (first.GetProperty("Status").GetString(), first.GetProperty("MigratedUsers").GetString(), second.GetProperty("MigratedUsers").GetString()));
        }

        [Fact]
        public async Task TheEmployeeSheetHoldsAllTheCompanysUsers()
        {
            using IDisposable users = Users();
            // The export lists both users, migrated or not, in the order seeded.
            Assert.Equal(new[] { "E100 jdoe John Doe Europe/Berlin PRO", "E101 asmith Ann Smith UTC STD" },
                (await Post("ExportEmployees")).EnumerateArray().Select(e => $"{e.GetProperty("employeeCode")} {e.GetProperty("username")} {e.GetProperty("employeeName")} {e.GetProperty("timezone")} {e.GetProperty("editionCode")}"));
        }

        [Fact]
        public async Task TheEditionsAreThoseOfTheMigratedUsers()
        {
            using IDisposable users = Users();
            // Only the user flagged as migrated appears, with its edition.
            Assert.Equal(new[] { "asmith STD" }, (await Post("GetEditonsOfUsers")).EnumerateArray().Select(e => $"{e.GetProperty("username")} {e.GetProperty("editionCode")}"));
        }

        [Fact]
        public async Task AfterDisablingMigrateMigratesNothing()
        {
            using IDisposable users = Users();
            await Post("DisableMigraton");
            JsonElement result = await Post("Migrate");
            // After DisableMigraton, Migrate reports the status Disabled with 0 users, and the
            // pending user's IsMigrated stays 0.
            Assert.Equal("Disabled 0", $"{result.GetProperty("Status")} {result.GetProperty("MigratedUsers")}");
            Assert.Equal(0L, Convert.ToInt64(Api.Scalar("eservice_erp", "SELECT IsMigrated FROM ESchedulerUser WHERE Company = @C AND Username = 'jdoe'", ("@C", company))));
        }
    }
}
