/*
 * Checks that the technician labour endpoint returns one technician's labour records for a single
 * day, ordered by start time, with started flags and durations. The test inserts rows through
 * ErpRows using codes derived from its centre. It then queries them with a signed-in client from
 * the shared Api fixture.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>A technician's day, as eServiceTech's SOAP services give it (through their stand-in).</summary>
    public class StorylineTests : IClassFixture<Api>
    {
        private readonly Api api;
        public StorylineTests(Api api) => this.api = api;

        [Fact]
        public async Task TheStorylineListsTheDaysLabourInTimeOrder()
        {
            using ErpRows rows = new ErpRows();
            // The rows are inserted out of time order, so the expected order shows the endpoint
            // sorts them. The third row falls on the next day and must be left out by FromDate.
            rows.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime, ServiceOrderNo, ServiceOrderSegmentNo, Description, IsStarted, LaborRecordStatus) VALUES
                ('100', @C, CONCAT(@C, 'E1'), 'REP', '2026-12-01 10:00', NULL, CONCAT(@C, 'SO1'), '1', 'Repair pump', 1, 'Started'),
                ('100', @C, CONCAT(@C, 'E1'), 'TRV', '2026-12-01 08:00', '2026-12-01 09:30', CONCAT(@C, 'SO1'), '1', 'Travel', 0, 'Approved'),
                ('100', @C, CONCAT(@C, 'E1'), 'TRV', '2026-12-02 08:00', '2026-12-02 09:00', CONCAT(@C, 'SO1'), '1', 'Next day', 0, 'Stopped')");
            HttpClient signedIn = await api.SignedIn();
            Task<HttpResponseMessage> Request(string technician, string date) => signedIn.PostAsJsonAsync("api/Employee/GetTechLaborTaskDetails", new Dictionary<string, string>
            {
                ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["TechnicianCode"] = technician, ["Company"] = "100", ["ServiceCenter"] = rows.Centre,
                ["UserTimeZone"] = "UTC", ["FromDate"] = date, ["LoggedInEmp"] = technician
            });
            // This unwraps the result array from the JSON body and always asks for the first
            // seeded day.
            async Task<JsonElement> Storyline(string technician) => (await (await Request(technician, "12/01/2026")).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("getLaborTimeRecordsWithStartedTasksResult");

            JsonElement day = await Storyline(rows.Tech);
            Assert.Equal(new[] { "Travel", "Repair pump" }, day.EnumerateArray().Select(r => r.GetProperty("description").GetString()));
            // The repair record has no end time and IsStarted set.
            Assert.Equal("true", day[1].GetProperty("isStarted").GetString());
            // Travel runs from 08:00 to 09:30, which is 1.5 hours, returned as a string.
            Assert.Equal("1.5", day[0].GetProperty("duration").GetString());

            // The foreman has no labour rows, so the result is an empty array rather than an
            // error.
            Assert.Empty((await Storyline(rows.Foreman)).EnumerateArray());

            // A date not in the tenant's short format is an error, not an empty day.
            Assert.False((await Request(rows.Tech, "2026-12-01")).IsSuccessStatusCode);
        }
    }
}
