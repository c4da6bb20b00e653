/*
 * Drives the admin master-data endpoints of the Web API through one shared Api fixture. Each test
 * signs in as the seeded admin of tenant T1 and posts anonymous objects whose property names go
 * out as written. Tests create their own data under random names from Unique, so repeated runs do
 * not collide, and check each change by reading it back through a list or get endpoint. The role
 * and OTP tests remove what they add through the API itself. The localization test deletes its
 * culture and key straight from the tenant database in a finally block, so they go even when an
 * assertion fails.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>Roles, OTP users, grid columns, company and service-centre pickers, distributors and translations.</summary>
    public class AdminMasterTests : IClassFixture<Api>
    {
        /// <summary>
        /// IClassFixture gives every test in this class the same Api instance, so its lazily
        /// created client and host are reused across tests.
        /// </summary>
        private readonly Api api;
        public AdminMasterTests(Api api) => this.api = api;

        /// <summary>
        /// Appends the first six characters of a new GUID in "N" format, which has no hyphens, so a
        /// name such as "Role" plus six hex characters differs from run to run.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

        [Fact]
        public async Task ARoleIsSavedChangedAndDeleted()
        {
            HttpClient signedIn = await api.SignedIn();
            string name = Unique("Role");
            // Builds the body shared by Save and Update; RoleAuthValues carries the per-menu
            // grants as a JSON string, not as a nested object.
            object Role(string roleId, string description, string grants) => new { TenantCode = "T1", CurrentUser = "admin", RoleId = roleId, ModuleId = "1", RoleName = name, RoleDescription = description, RoleAuthValues = grants };

            // Save answers with the new role's id as a number; RoleId "0" is what is sent for a
            // role not yet stored.
            int roleId = (await Api.Post(signedIn, "api/Role/Save", Role("0", "Plans", "[{\"RoleMenuId\":\"1\",\"View\":true,\"New\":true}]"))).GetInt32();
            // The name goes out upper-cased with a leading space and still reports a duplicate, so
            // the check is expected to ignore case and surrounding space.
            Assert.True((await Api.Post(signedIn, "api/Role/CheckDuplicateRole", new { TenantCode = "T1", CurrentUser = "admin", RoleName = " " + name.ToUpper() })).GetBoolean());
            // Saving the same name again answers 0 instead of a new id.
            Assert.Equal(0, (await Api.Post(signedIn, "api/Role/Save", Role("0", "Again", "[]"))).GetInt32());

            // Update answers with the id of the role it changed.
            Assert.Equal(roleId, (await Api.Post(signedIn, "api/Role/Update", Role(roleId.ToString(), "Changed", "[{\"RoleMenuId\":\"1\",\"View\":true,\"Edit\":true}]"))).GetInt32());
            // Edit returns one row per menu; the assertions below treat the SCHSLATE row as the
            // one carrying the grants sent for RoleMenuId 1.
            JsonElement slate = (await Api.Post(signedIn, "api/Role/Edit", new { TenantCode = "T1", CurrentUser = "admin", RoleId = roleId.ToString(), EETeVAAccess = "false" }))
                .EnumerateArray().Single(r => r.GetProperty("roleMenuCode").GetString() == "SCHSLATE");
            Assert.Equal("Changed", slate.GetProperty("roleDescription").GetString());
            Assert.True(slate.GetProperty("isEditCheck").GetBoolean());
            // New was granted by the save but not by the update, so false here shows that Update
            // replaces the grants instead of merging them.
            Assert.False(slate.GetProperty("isNewCheck").GetBoolean());

            var list = new { TenantCode = "T1", loggedInUser = "admin", PageIndex = 1, PageSize = 10, SearchCriteria = name, Sorting = "rolename", SortOrder = "asc", IsSuperAdmin = false, RoleId = "" };
            // The search is the unique role name, so exactly one row must come back, and it
            // reports a total count of 1.
            Assert.Equal(1, Assert.Single((await Api.Post(signedIn, "api/Role/GetRoles", list)).EnumerateArray()).GetProperty("totalCount").GetInt32());
            Assert.True((await Api.Post(signedIn, "api/Role/Delete", new { TenantCode = "T1", CurrentUser = "admin", RoleId = roleId.ToString() })).GetBoolean());
            // After Delete the same search returns no rows at all.
            Assert.Empty((await Api.Post(signedIn, "api/Role/GetRoles", list)).EnumerateArray());
        }

        [Fact]
        public async Task TheRolePageGetsItsMenusModulesDependentActionsAndTheUsersGrants()
        {
            HttpClient signedIn = await api.SignedIn();
            // EETeVAAccess is sent as the text "true" or "false"; the next two asserts check that
            // it alone decides whether the EVAREPORTS menu is offered.
            object AddPage(string eva) => new { TenantCode = "T1", CurrentUser = "admin", ModuleId = "1", EETeVAAccess = eva };
            Assert.DoesNotContain((await Api.Post(signedIn, "api/Role/Add", AddPage("false"))).EnumerateArray(), m => m.GetProperty("roleMenuCode").GetString() == "EVAREPORTS");
            Assert.Contains((await Api.Post(signedIn, "api/Role/Add", AddPage("true"))).EnumerateArray(), m => m.GetProperty("roleMenuCode").GetString() == "EVAREPORTS");
            Assert.Contains((await Api.Post(signedIn, "api/Role/GetModules", new { TenantCode = "T1", CurrentUser = "admin" })).EnumerateArray(), m => m.GetProperty("text").GetString() == "Technician");

            // Asks which actions depend on ticking New for menu 3; the reply is expected to set
            // action 1 to "1" and to carry the parent menu code ADMIN.
            JsonElement dependents = await Api.Post(signedIn, "api/Role/GetDependantValues", new { TenantCode = "T1", CurrentUser = "admin", Action = "new", RoleMenuId = "3", Chk = "true" });
            Assert.Contains(dependents.EnumerateArray(), d => d.GetProperty("actionId").GetString() == "1" && d.GetProperty("dependentSetValue").GetString() == "1");
            Assert.Equal("ADMIN", dependents[0].GetProperty("parentMenuCode").GetString());

            JsonElement grants = await Api.Post(signedIn, "api/Role/RoleAuthorization", new { TenantCode = "T1", CurrentUser = "admin", UserId = "1" });
            // The grants of user 1 must include delete on the ROLES menu.
            Assert.Contains(grants.EnumerateArray(), g => g.GetProperty("roleMenuCode").GetString() == "ROLES" && g.GetProperty("delete").GetBoolean());
        }

        [Fact]
        public async Task OtpUsersAreAddedAndRemovedWithTheirCounts()
        {
            HttpClient signedIn = await api.SignedIn();
            // One address goes in as a new row, the other through an update row, to cover both
            // paths into the user list.
            string added = Unique("new") + "@test.local", moved = Unique("moved") + "@test.local";
            object Change(string newUsers, string updateUsers, string deleteUsers) => new { TenantCode = "T1", UserName = "admin", newOTPUserList = newUsers, updateOTPUserList = updateUsers, deleteOTPUserList = deleteUsers };

            // An update row that matches no stored user is added, and counted as added.
            JsonElement result = await Api.Post(signedIn, "api/OTPUser/UpdateOTPUsers", Change($"[{{\"Email\":\"{added}\",\"IsActive\":true,\"UserName\":\"admin\"}}]",
                $"[{{\"ExistingEmail\":\"nobody@test.local\",\"Email\":\"{moved}\",\"IsActive\":true,\"UserName\":\"admin\"}}]", "[]"));
            // The reply is three counts joined by bars. Both rows count as added, giving "2|0|0";
            // the delete call below shows that the last field counts deletions.
            Assert.Equal("2|0|0", result.GetString());
            List<string> emails = (await Api.Post(signedIn, "api/OTPUser/GetAllOTPUser", new { TenantCode = "T1", CurrentUser = "admin" })).EnumerateArray().Select(u => u.GetProperty("email").GetString()).ToList();
            Assert.Contains(added, emails);
            Assert.Contains(moved, emails);

            // Deletions are sent as "email|user" strings, not objects; removing both users gives
            // "0|0|2".
            Assert.Equal("0|0|2", (await Api.Post(signedIn, "api/OTPUser/UpdateOTPUsers", Change("[]", "[]", $"[\"{added}|admin\",\"{moved}|admin\"]"))).GetString());
        }

        [Fact]
        public async Task AUsersGridColumnsAreArrangedAndResetToTheirDefault()
        {
            HttpClient signedIn = await api.SignedIn();
            // A fresh user name with no saved arrangement, so the first read shows the default
            // columns.
            string user = Unique("cols");
            // Indexes the user's columns by columnId so the asserts can reach columns 1, 2 and 3
            // directly; a repeated id would make ToDictionary throw.
            async Task<Dictionary<int, JsonElement>> Columns(string userName) => (await Api.Post(signedIn, "api/ColumnMaster/GetUserColumnCustomize", new { TenantCode = "T1", UserName = userName }))
                .EnumerateArray().ToDictionary(c => c.GetProperty("columnId").GetInt32());

            Assert.Equal("Employee code", (await Columns("admin"))[1].GetProperty("cultSpecColName").GetString());
            // Column 3 starts hidden for a user who has no arrangement.
            Assert.False((await Columns(user))[3].GetProperty("isVisible").GetBoolean());

            // lstTechShow lists visible column ids in display order, lstTechHidden the hidden
            // ones; 999 names no column, and the expected reply of 3 is one fewer than the four
            // ids sent.
            var arrangement = new { TenantCode = "T1", UserName = user, lstTechShow = "3,1", lstTechHidden = "2,999" };
            Assert.Equal(3, (await Api.Post(signedIn, "api/ColumnMaster/InsertUpdateCustGridConfig", arrangement)).GetInt32());
            Dictionary<int, JsonElement> arranged = await Columns(user);
            Assert.True(arranged[3].GetProperty("isVisible").GetBoolean());
            // Column 3, first in lstTechShow, becomes visible with order 1.
            Assert.Equal(1, arranged[3].GetProperty("columnOrder").GetInt32());
            Assert.False(arranged[2].GetProperty("isVisible").GetBoolean());

            Assert.Equal(3, (await Api.Post(signedIn, "api/ColumnMaster/ResetToDefault", new { TenantCode = "T1", UserName = user })).GetInt32());
            // After the reset, column 3 is back at order 3.
            Assert.Equal(3, (await Columns(user))[3].GetProperty("columnOrder").GetInt32());
        }

        [Fact]
        public async Task TheCompanyAndCentrePickersShowTheUsersMappings()
        {
            HttpClient signedIn = await api.SignedIn();
            // User 1 with company 100 and an empty service-centre list is the body for all four
            // picker calls.
            var user = new { TenantCode = "T1", CurrentUser = "admin", UserId = "1", Company = "100", ServiceCenterList = "" };

            // Assert.Equal over sequences checks order as well as content: companies 100 then 200.
            Assert.Equal(new[] { "100", "200" }, (await Api.Post(signedIn, "api/ComServCentr/GetCompanyByUser", user)).EnumerateArray().Select(c => c.GetProperty("companyId").GetString()));
            JsonElement centres = await Api.Post(signedIn, "api/ComServCentr/GetServiceCentersByUser", user);
            Assert.Equal(new[] { "North centre", "South centre" }, centres.EnumerateArray().Select(c => c.GetProperty("servCntrDesc").GetString()));
            Assert.Equal(2, (await Api.Post(signedIn, "api/ComServCentr/GetServiceCenterList", user)).GetArrayLength());
            // Exactly one default mapping is expected, and its default service centre is SC1.
            JsonElement defaults = Assert.Single((await Api.Post(signedIn, "api/ComServCentr/GetDefaultCompSerCenterUser", user)).GetProperty("listDefaultCmpanies").EnumerateArray());
            Assert.Equal("SC1", defaults.GetProperty("defaultServiceCenter").GetString());
        }

        [Fact]
        public async Task OnlyDistributorsNotDeletedAreListed()
        {
            HttpClient signedIn = await api.SignedIn();
            // Relies on the seeded distributors D100, which must be listed, and D200, which must
            // be left out.
            List<string> ids = (await Api.Post(signedIn, "api/CSSIxberiaDistributor/GetIxberiaDistributor", new { TenantCode = "T1", CurrentUser = "admin" }))
                .EnumerateArray().Select(d => d.GetProperty("distributorId").GetString()).ToList();
            Assert.Contains("D100", ids);
            Assert.DoesNotContain("D200", ids);
        }

        [Fact]
        public async Task ANewLanguageGetsItsTextsAndKeysAreRemovedFromEveryLanguage()
        {
            HttpClient signedIn = await api.SignedIn();
            // Random culture code and resource key, so the cleanup below deletes only this run's
            // rows.
            string culture = Unique("t"), key = Unique("Key");
            try
            {
                object Language() => new { TenantCode = "T1", CurrentUser = "admin", UserName = "admin", ERPLanguageCode = "fr", GMAPLanguageCode = "fr", LanguageCode = culture, Description = "Test language" };
                Assert.True((await Api.Post(signedIn, "api/Localization/AddNewLangauge", Language())).GetInt32() > 0);
                // Adding the same language code a second time answers 0.
                Assert.Equal(0, (await Api.Post(signedIn, "api/Localization/AddNewLangauge", Language())).GetInt32());
                JsonElement master = await Api.Post(signedIn, "api/Localization/GetLocalMasterData", new { TenantCode = "T1", CurrentUser = "admin", Company = "100" });
                Assert.Contains(master.GetProperty("erpLanguageList").EnumerateArray(), l => l.GetProperty("value").GetString() == "fr");
                List<string> columns = (await Api.Post(signedIn, "api/Localization/GetLocalizationColumns", new { TenantCode = "T1", CurrentUser = "admin" })).EnumerateArray().Select(c => c.GetProperty("value").GetString()).ToList();
                // The localization columns are culture codes, and the newly added one is expected
                // to come last.
                Assert.Equal(culture, columns.Last());

                // One new key with one text per column, in column order; each text is "text "
                // followed by that column's culture code.
                var grid = new { TenantCode = "T1", CurrentUser = "admin", LocalizationList = new[] { new { ResourceKey = key, ResourceValueList = columns.Select(c => "text " + c).ToList() } }, DeleteKeyList = new string[0] };
                // The reply is "added|deleted": one row per culture, so with three cultures it
                // would read "3|0".
                Assert.Equal(columns.Count + "|0", (await Api.Post(signedIn, "api/Localization/UpdateLangaugeKeys", grid)).GetString());
                var texts = new { TenantCode = "T1", CurrentUser = "admin", Culture = culture, LocalizationList = new[] { new { ResourceKey = key, ResourceValue = "changed" } } };
                // One changed text for the new culture answers "1".
                Assert.Equal("1", (await Api.Post(signedIn, "api/Localization/SaveLocalizationList", texts)).GetString());
                JsonElement text = (await Api.Post(signedIn, "api/Localization/GetLocalization", new { TenantCode = "T1", CurrentUser = "admin", Culture = culture })).EnumerateArray().Single(t => t.GetProperty("resourceKey").GetString() == key);
                Assert.Equal("changed", text.GetProperty("resourceValue").GetString());
                JsonElement row = (await Api.Post(signedIn, "api/Localization/GetAllLocalData", new { TenantCode = "T1", CurrentUser = "admin" })).GetProperty("locals").EnumerateArray().Single(l => l.GetProperty("resourceKey").GetString() == key);
                // The first entry of resourceValueList is expected to hold the en-US text, so
                // en-US is the first column.
                Assert.Equal("text en-US", row.GetProperty("resourceValueList")[0].GetString());

                var removal = new { TenantCode = "T1", CurrentUser = "admin", LocalizationList = new object[0], DeleteKeyList = new[] { key } };
                // Deleting the key removes it from every language: nothing added and one deletion
                // per culture.
                Assert.Equal("0|" + columns.Count, (await Api.Post(signedIn, "api/Localization/UpdateLangaugeKeys", removal)).GetString());
            }
            finally
            {
                // Runs even after a failed assertion; it matches rows by culture or by key because
                // the key has a row in every culture.
                Api.Scalar("eservice_t1", "DELETE FROM MstLocalization WHERE Culture = @Culture OR ResourceKey = @Key", ("@Culture", culture), ("@Key", key));
                Api.Scalar("eservice_t1", "DELETE FROM MstCulture WHERE CultureCode = @Culture", ("@Culture", culture));
            }
        }
    }
}
