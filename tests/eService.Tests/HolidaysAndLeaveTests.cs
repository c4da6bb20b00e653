/*
 * Tests organisation holidays, employee leave, employee images, travel setup and service centre
 * deactivation. Each test drives the signed-in API and checks the results through responses,
 * direct SQL on the tenant database, the distributed cache or the local repository. Fresh codes
 * from Unique keep each test's rows apart from earlier runs. SignedInPost wraps one signed-in
 * client into a post delegate that also copes with empty 204 answers. The cache checks seed a key
 * first and expect the write endpoint to have removed it.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using eService.Data.Common;
using eService.Data.Local;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;

namespace eService.Tests
{
    /// <summary>
    /// Organisation holidays, employee leave, employee photos, travel setup and deactivating a
    /// service centre. Each test works in a company or employee of its own.
    /// </summary>
    public class HolidaysAndLeaveTests : IClassFixture<Api>
    {
        private readonly Api api;
        public HolidaysAndLeaveTests(Api api) => this.api = api;

        /// <summary>A new code of six characters at most (the ERP stand-in keeps companies in six).</summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..(6 - prefix.Length)];

        /// <summary>
        /// Signs in once and returns a closure that reuses that client for every post, serialised
        /// with Api.AsWritten. A non-success status throws. A 204 No Content yields
        /// default(JsonElement) (ValueKind Undefined) instead of parsing an empty body.
        /// </summary>
        private async Task<Func<string, object, Task<JsonElement>>> SignedInPost()
        {
            HttpClient signedIn = await api.SignedIn();
            return async (path, body) =>
            {
                HttpResponseMessage response = await signedIn.PostAsJsonAsync(path, body, Api.AsWritten);
                response.EnsureSuccessStatusCode();
                return response.StatusCode == HttpStatusCode.NoContent ? default : await response.Content.ReadFromJsonAsync<JsonElement>();
            };
        }

        [Fact]
        public async Task AHolidayIsKeptPerServiceCentreAsSchedulingReadsItAndEachWriteClearsItsCache()
        {
            var post = await SignedInPost();
            string company = Unique("h");
            IDistributedCache cache = api.Services.GetRequiredService<IDistributedCache>();
            // The holiday cache key is "OrgHolidays" + tenant + company. Seeding it with an empty
            // list lets the test see that the insert evicted it, because GetString then returns
            // null.
            cache.SetString("OrgHolidays" + "T1" + company, "[]");
            // CommaSeperatedSC lists two service centres, and the scheduling read below gets one
            // holiday entry per centre.
            var holiday = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = company, ["HolidayName"] = "Christmas",
                ["HolidayType"] = "Public", ["FromDate"] = "2031-12-24", ["ToDate"] = "2031-12-26", ["CommaSeperatedSC"] = "SC1,SC2" };

            int id = (await post("api/OrgHoliday/InsertOrgHoliday", holiday)).GetInt32();
            Assert.Null(cache.GetString("OrgHolidays" + "T1" + company));
            // Reads through LocalRepository directly rather than the API, for a 365-day window
            // starting at the first of the month. The two entries it returns are sorted before
            // comparing, so their order doesn't matter.
            var scheduling = new LocalRepository(new ConnectionSetting().SetContext("T1")).GetOrgHolidays(company, new DateTime(2031, 12, 1), 365, string.Empty, "T1", "admin");
            Assert.Equal(new[] { "SC1", "SC2" }, scheduling.Select(h => h.ServiceCenter).Order());

            // ServiceCenterList is a quoted list ('SC2'). Filtering to SC2 alone still finds the
            // single holiday stored for both centres.
            var list = new { TenantCode = "T1", CurrentUser = "admin", UserId = "1", Year = "2031", Company = company, ServiceCenterList = "'SC2'", PageIndex = "1", PageSize = "10", SortBy = "", OrderBy = "", Type = "" };
            Assert.Equal("Christmas", Assert.Single((await post("api/OrgHoliday/GetOrgHolidayList", list)).EnumerateArray()).GetProperty("holidayName").GetString());
            Assert.Contains((await post("api/OrgHoliday/GetHolidayYear", new { TenantCode = "T1", CurrentUser = "admin" })).EnumerateArray(), y => y.GetProperty("fromDate").GetString().StartsWith("2031"));
            // The holiday's last day is the 26th, so a range starting on the 26th overlaps and one
            // starting on the 27th does not.
            Assert.True((await post("api/OrgHoliday/IsHolidayExist", new { TenantCode = "T1", CurrentUser = "admin", FromDate = "2031-12-26", ToDate = "2031-12-31", Company = company })).GetBoolean());
            Assert.False((await post("api/OrgHoliday/IsHolidayExist", new { TenantCode = "T1", CurrentUser = "admin", FromDate = "2031-12-27", ToDate = "2031-12-31", Company = company })).GetBoolean());

            // Update needs OrgHolidayId. Narrowing the centres to SC1 alone then shows up in the
            // edit view's commaSeperatedSC.
            holiday["OrgHolidayId"] = id.ToString();
            holiday["CommaSeperatedSC"] = "SC1";
            // The cache is seeded again to check that update evicts it as well.
            cache.SetString("OrgHolidays" + "T1" + company, "[]");
            Assert.Equal(id, (await post("api/OrgHoliday/UpdateOrgHoliday", holiday)).GetInt32());
            Assert.Null(cache.GetString("OrgHolidays" + "T1" + company));
            var edit = new { TenantCode = "T1", CurrentUser = "admin", OrgHolidayId = id.ToString() };
            Assert.Equal("SC1", Assert.Single((await post("api/OrgHoliday/GetOrgHolidayForEdit", edit)).EnumerateArray()).GetProperty("commaSeperatedSC").GetString());

            // Delete answers the affected count: 1 the first time, 0 when repeated. After that,
            // the list for SC2 is empty.
            Assert.Equal(1, (await post("api/OrgHoliday/Delete", edit)).GetInt32());
            Assert.Equal(0, (await post("api/OrgHoliday/Delete", edit)).GetInt32());
            Assert.Empty((await post("api/OrgHoliday/GetOrgHolidayList", list)).EnumerateArray());
        }

        [Fact]
        public async Task LeaveIsSavedEditedAndDeletedAndOverlappingOrReversedDatesAreRefused()
        {
            var post = await SignedInPost();
            string employee = Unique("e");
            IDistributedCache cache = api.Services.GetRequiredService<IDistributedCache>();
            // The leave cache key is "EmpLeaves" + tenant + company, with company 100 matching the
            // Company in every leave request below.
            cache.SetString("EmpLeaves" + "T1" + "100", "[]");
            Assert.Contains((await post("api/EmployeeCalendar/GetLeaveTypes", new { TenantCode = "T1", CurrentUser = "admin" })).EnumerateArray(), t => t.GetProperty("value").GetString() == "Vacation");
            // Builds a leave request for this test's employee. The half-day flags are sent as
            // strings, like every other value.
            Dictionary<string, string> Leave(string from, string to) => new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100",
                ["ServiceCenter"] = "SC1", ["EmployeeCode"] = employee, ["Type"] = "Vacation", ["FromDate"] = from, ["ToDate"] = to,
                ["FDFirstHalf"] = "true", ["FDSecHalf"] = "true", ["TDFirstHalf"] = "true", ["TDSecHalf"] = "false" };

            JsonElement saved = await post("api/EmployeeCalendar/Save", Leave("2031-01-06", "2031-01-10"));
            int id = saved.GetProperty("employeeCalendarId").GetInt32();
            Assert.True(id > 0);
            Assert.Null(cache.GetString("EmpLeaves" + "T1" + "100"));
            // A second leave starting on the 10th, the first leave's last day, overlaps it, so
            // Save reports chkDuplicateRecord as true.
            Assert.True((await post("api/EmployeeCalendar/Save", Leave("2031-01-10", "2031-01-12"))).GetProperty("chkDuplicateRecord").GetBoolean());
            // A to-date before the from-date sets isNotValidLeaveDates.
            Assert.True((await post("api/EmployeeCalendar/Save", Leave("2031-02-10", "2031-02-09"))).GetProperty("isNotValidLeaveDates").GetBoolean());
            var check = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100", ["EmployeeCode"] = employee, ["FromDate"] = "2031-01-08", ["ToDate"] = "2031-01-08" };
            // A single day inside the saved leave (the 8th) counts as a duplicate.
            Assert.True((await post("api/EmployeeCalendar/CheckDuplicateLeave", check)).GetBoolean());

            // Edit's camelCase JSON is turned into a dictionary, changed, and sent back as
            // serialised text inside EmployeeCalendarSetup, which is the form Update takes.
            JsonElement edited = await post("api/EmployeeCalendar/Edit", new { TenantCode = "T1", CurrentUser = "admin", EmployeeCalendarId = id.ToString() });
            Dictionary<string, object> changed = JsonSerializer.Deserialize<Dictionary<string, object>>(edited.GetRawText());
            changed["type"] = "Training";
            changed["modifiedBy"] = "admin";
            JsonElement updated = await post("api/EmployeeCalendar/Update", new { EmployeeCalendarSetup = JsonSerializer.Serialize(changed) });
            // The updated record does not count as a duplicate of itself.
            Assert.False(updated.GetProperty("chkDuplicateRecord").GetBoolean());
            // PageSize 500 lets this employee appear among all Training leave of company 100 and
            // SC1.
            var list = new { TenantCode = "T1", CurrentUser = "admin", Company = "100", ServiceCenter = "SC1", Type = "Training", PageIndex = "1", PageSize = "500", SortBy = "", SortOrder = "" };
            Assert.Contains((await post("api/EmployeeCalendar/GetEmployeeLeaveList", list)).GetProperty("listEmployee").EnumerateArray(), l => l.GetProperty("employeeCode").GetString() == employee);

            var delete = new { TenantCode = "T1", ModifiedBy = "admin", EmployeeCalendarId = id.ToString() };
            // Delete answers true, then false for the same id. Once the leave is gone, the 8th is
            // no longer a duplicate.
            Assert.True((await post("api/EmployeeCalendar/Delete", delete)).GetBoolean());
            Assert.False((await post("api/EmployeeCalendar/Delete", delete)).GetBoolean());
            Assert.False((await post("api/EmployeeCalendar/CheckDuplicateLeave", check)).GetBoolean());
        }

        [Fact]
        public async Task APhotoIsUploadedListedFoundAndCleared()
        {
            var post = await SignedInPost();
            string employee = Unique("p");
            // The employee row is inserted directly with the name "Name " + code, which the name
            // search below relies on.
            Api.Scalar("eservice_t1", "INSERT INTO MstEmployee (EmployeeCode, EmployeeName, Company, CreatedBy, CreatedOn) VALUES (@Code, @Name, '100', 'test', UTC_TIMESTAMP())", ("@Code", employee), ("@Name", "Name " + employee));
            // A short byte array, compared byte for byte after its base64 round trip through JSON.
            byte[] image = { 137, 80, 78, 71 };
            var upload = new { TenantCode = "T1", CurrentUser = "admin", User = "admin", EmployeeImages = new object[] {
                new { EmployeeCode = employee, Company = "100", ServiceCenter = "SC2", Image = image },
                new { EmployeeCode = employee, Company = "100", ServiceCenter = "SC1" } } };

            // Two entries are sent for the same employee and only the SC2 one carries Image, yet
            // the upload answers 1.
            Assert.Equal(1, (await post("api/EmployeeImage/UploadImages", upload)).GetInt32());
            // SearchCriteria uses lowercase "name " while the stored name starts with "Name ", so
            // the search is expected to ignore case. ServiceCenter here is a plain comma list, not
            // the quoted form used by the holiday list.
            var list = new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "10", SearchCriteria = "name " + employee, Sorting = "", SortOrder = "", Company = "100", ServiceCenter = "SC1,SC2", SearchType = "EmployeeName" };
            JsonElement listed = Assert.Single((await post("api/EmployeeImage/GetEmployeeImages", list)).EnumerateArray());
            // byte[] is written to JSON as base64, so GetBytesFromBase64 restores the original
            // bytes.
            Assert.Equal(image, listed.GetProperty("image").GetBytesFromBase64());
            var byCode = new { TenantCode = "T1", CurrentUser = "admin", UserId = "1", EmployeeCode = employee, Company = "100" };
            // The image found by employee code is the SC2 entry, the one that carried image data.
            Assert.Equal("SC2", (await post("api/EmployeeImage/GetImageByEmployeeCode", byCode)).GetProperty("serviceCenter").GetString());

            var clear = new { TenantCode = "T1", CurrentUser = "admin", User = "admin", ImageId = listed.GetProperty("empImageId").GetInt32().ToString() };
            // Clearing answers 1, then 0 when repeated. Afterwards the lookup by code still
            // returns a record, but its image is JSON null.
            Assert.Equal(1, (await post("api/EmployeeImage/ClearImage", clear)).GetInt32());
            Assert.Equal(0, (await post("api/EmployeeImage/ClearImage", clear)).GetInt32());
            Assert.Equal(JsonValueKind.Null, (await post("api/EmployeeImage/GetImageByEmployeeCode", byCode)).GetProperty("image").ValueKind);
        }

        [Fact]
        public async Task TheTravelSetupOfACompanyIsSavedForTheTenantOfTheRoute()
        {
            var post = await SignedInPost();
            string company = Unique("t");
            var setup = new { Company = company, CaptureTravelHours = true, DefaultAddress = "1 Main St", TravelTaskCode = "TRV", CaptureTravelDistance = true, DistanceUnit = "km", User = "admin" };

            // The tenant comes from the route segment /T1; the body carries no TenantCode.
            Assert.Equal(1, (await post("api/TravelSetup/SaveTravelSetup/T1", setup)).GetInt32());
            // Saving again with a changed address also answers 1 and updates the row in place. The
            // later read sees the new address and the COUNT stays 1.
            Assert.Equal(1, (await post("api/TravelSetup/SaveTravelSetup/T1", setup with { DefaultAddress = "2 Main St" })).GetInt32());
            JsonElement saved = await post("api/TravelSetup/GetTravelSetup", new { TenantCode = "T1", Company = company, CurrentUser = "admin" });
            Assert.Equal("2 Main St", saved.GetProperty("defaultAddress").GetString());
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM MstTravelSetup WHERE Company = @Company", ("@Company", company))));

            // An unknown company still gets an object back, with travelSetupId 0.
            JsonElement none = await post("api/TravelSetup/GetTravelSetup", new { TenantCode = "T1", Company = Unique("t"), CurrentUser = "admin" });
            Assert.Equal(0, none.GetProperty("travelSetupId").GetInt32());
        }

        [Fact]
        public async Task DeactivatingAServiceCentreUnmapsItsEmployeesAndDeletesTheHolidaysLeftWithoutCentre()
        {
            var post = await SignedInPost();
            string company = Unique("d");
            // Unique("") yields six hex characters, giving a fresh user name.
            string name = "tech" + Unique("");
            // RETURNING UserId hands back the new id from the INSERT itself, which MariaDB
            // supports.
            int userId = Convert.ToInt32(Api.Scalar("eservice_t1", "INSERT INTO MstUser (UserName, Password, Email, Culture, TimeZone, IsActive, IsDelete, DeletedDate, CreatedBy, CreatedOn) VALUES (@Name, 'x', 'tech@test.local', 'en-US', 'UTC', 1, 0, '1900-01-01', 'test', UTC_TIMESTAMP()) RETURNING UserId", ("@Name", name)));
            // The user is mapped to both SC1 and SC2 of the company, so after SC1 is deactivated
            // exactly one undeleted mapping remains.
            foreach (string sc in new[] { "SC1", "SC2" })
            {
                Api.Scalar("eservice_t1", "INSERT INTO MstCompanyAndServiceCenterDetail (UserId, Company, ServiceCenter, DefaultCompany, DefaultServiceCenter, IsDelete, CreatedBy, CreatedOn) VALUES (@User, @Company, @SC, @Company, 'SC1', 0, 'test', UTC_TIMESTAMP())",
                    ("@User", userId), ("@Company", company), ("@SC", sc));
            }
            // This holiday is on SC1 only, so deactivating SC1 leaves it without a centre.
            int holidayId = (await post("api/OrgHoliday/InsertOrgHoliday", new { TenantCode = "T1", CurrentUser = "admin", Company = company, HolidayName = "Fair", HolidayType = "Local", FromDate = "2031-05-05", ToDate = "2031-05-05", CommaSeperatedSC = "SC1" })).GetInt32();

            JsonElement mapped = Assert.Single((await post("api/DeactivateServiceCenter/GetMappedEmployees", new { TenantCode = "T1", CurrentUser = "admin", Company = company, ServiceCenter = "SC1" })).EnumerateArray());
            Assert.Equal(name, mapped.GetProperty("userName").GetString());
            var deactivate = new { TenantCode = "T1", CurrentUser = "admin", Company = company, ServiceCenter = "SC1", FailedServiceCenters = "", SuccessServiceCenters = "" };
            // With an empty Company, deactivation answers 0.
            Assert.Equal(0, (await post("api/DeactivateServiceCenter/DeactivateServiceCenter", deactivate with { Company = "" })).GetInt32());
            // All centres chosen, but the one asked for failed and none succeeded: no centre is touched.
            await post("api/DeactivateServiceCenter/DeactivateServiceCenter", deactivate with { ServiceCenter = "SelectAllSC", FailedServiceCenters = "SC1" });
            // IsDelete still being 0 shows that the previous call left the holiday alone.
            Assert.Equal(0L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT IsDelete FROM MstOrgHoliday WHERE OrgHolidayId = @Id", ("@Id", holidayId))));
            // The plain request, with no failed or succeeded centres listed, deactivates SC1 and
            // answers 6.
            Assert.Equal(6, (await post("api/DeactivateServiceCenter/DeactivateServiceCenter", deactivate)).GetInt32());

            // Afterwards SC1 maps nobody, the user keeps only the SC2 mapping undeleted, and the
            // SC1-only holiday has IsDelete 1.
            Assert.Empty((await post("api/DeactivateServiceCenter/GetMappedEmployees", new { TenantCode = "T1", CurrentUser = "admin", Company = company, ServiceCenter = "SC1" })).EnumerateArray());
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM MstCompanyAndServiceCenterDetail WHERE UserId = @User AND IsDelete = 0", ("@User", userId))));
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT IsDelete FROM MstOrgHoliday WHERE OrgHolidayId = @Id", ("@Id", holidayId))));
        }
    }
}
