/*
 * Tests the scheduler reports by posting to api/Report with a shared body built by Report and
 * comparing chosen fields. Each test creates ErpRows, whose orders, centre and technician feed
 * both the request and the expected values, and disposes it at the end. The recent-orders test
 * also makes an assignment through api/Scheduling and removes its log rows afterwards.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>The scheduler reports (api/Report) over the orders and assignments of the ERP stand-in.</summary>
    public class ReportTests : IClassFixture<Api>
    {
        private readonly Api api;
        public ReportTests(Api api) => this.api = api;

        /// <summary>
        /// The base request covers three days for the ErpRows centre in UTC. The public properties
        /// of extra are copied on top by name, so they can add keys or replace base ones such as
        /// FromDate or CurrentUser. A null extra copies nothing.
        /// </summary>
        private async Task<JsonElement[]> Report(string report, ErpRows erp, object extra = null)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100", ["ServCntrlist"] = erp.Centre,
                ["FromDate"] = new DateTime(2026, 3, 1), ["ToDate"] = new DateTime(2026, 3, 3), ["TimeZone"] = "UTC"
            };
            foreach (var property in extra?.GetType().GetProperties() ?? [])
            {
                request[property.Name] = property.GetValue(extra);
            }
            // A non-success status throws, and the body must be a JSON array.
            HttpResponseMessage response = await (await api.SignedIn()).PostAsJsonAsync("api/Report/" + report, request, Api.AsWritten);
            response.EnsureSuccessStatusCode();
            return (await response.Content.ReadFromJsonAsync<JsonElement>()).EnumerateArray().ToArray();
        }

        [Fact]
        public async Task TheAssignmentReportLeavesOutTheMonthlyOrdersWhenAsked()
        {
            using ErpRows erp = new ErpRows();
            // With DisplayMonthlyOrder "true" both rows appear. With "false" the monthly order
            // drops out, leaving only Order1.
            Assert.Equal(2, (await Report("GetTechnicianAssignmentReport", erp, new { DisplayMonthlyOrder = "true" })).Length);
            JsonElement row = Assert.Single(await Report("GetTechnicianAssignmentReport", erp, new { DisplayMonthlyOrder = "false" }));
            // Order1's variance is -5 and its prmsDate comes back as month/day/year.
            Assert.Equal((erp.Order1, -5.0, "02/01/2026"), (row.GetProperty("soNo").GetString(), row.GetProperty("variance").GetDouble(), row.GetProperty("prmsDate").GetString()));
        }

        [Fact]
        public async Task AnOverbookedAndOverlappingDayIsReportedOnce()
        {
            using ErpRows erp = new ErpRows();
            // The overbooked day yields a single row: 11 scheduled hours against a 9-hour shift.
            JsonElement day = Assert.Single(await Report("GetOverAllocationReport", erp));
            Assert.Equal((erp.Tech, 11.0, 9.0), (day.GetProperty("empCode").GetString(), day.GetProperty("schHours").GetDouble(), day.GetProperty("shiftDuration").GetDouble()));
        }

        [Fact]
        public async Task TheWorkReportListsTheAssignmentsOfTheSegmentType()
        {
            using ErpRows erp = new ErpRows();
            // ReportType selects the segment type. Only Order2 is Inspection, with 5 hours, and it
            // is marked monthly.
            JsonElement row = Assert.Single(await Report("GetTechnicianWorkReport", erp, new { ReportType = "Inspection" }));
            Assert.Equal((erp.Order2, 5.0, true), (row.GetProperty("soNo").GetString(), row.GetProperty("schHours").GetDouble(), row.GetProperty("isMonthlyOrder").GetBoolean()));
        }

        [Fact]
        public async Task TheAgingReportKeepsTheSegmentsOfTheAgeRange()
        {
            using ErpRows erp = new ErpRows();
            // An empty AgingInDays applies no age filter, so both orders appear.
            Assert.Equal(2, (await Report("GetAgingReport", erp, new { AgingInDays = "", AgingBy = "OrderDate", OrderBy = "" })).Length);
            // ">980" keeps orders more than 980 days old by order date, which leaves only Order1.
            JsonElement old = Assert.Single(await Report("GetAgingReport", erp, new { AgingInDays = ">980", AgingBy = "OrderDate", OrderBy = "SONO" }));
            Assert.Equal(erp.Order1, old.GetProperty("soNo").GetString());
            // "0-5" by segment date keeps only Order2.
            Assert.Equal(erp.Order2, Assert.Single(await Report("GetAgingReport", erp, new { AgingInDays = "0-5", AgingBy = "SegmentDate", OrderBy = "" })).GetProperty("soNo").GetString());
        }

        [Fact]
        public async Task TheRecentOrdersAreTheAssignmentActionsOfTheUser()
        {
            using ErpRows erp = new ErpRows();
            using Cleanup log = new Cleanup(() => Api.Scalar("eservice_t1", "DELETE FROM TrnAssignmentLog WHERE ServiceOrder LIKE CONCAT(@C, '%')", ("@C", erp.Centre)));
            // The assignment is sent as JSON text inside InsertSOSReqList. Shift and WeekDate are
            // '~'-joined lists of eight entries, one for each day from the 2nd to the 9th.
            await Api.Post(await api.SignedIn(), "api/Scheduling/insertSOSAssignment", new Dictionary<string, string>
            {
                ["InsertSOSReqList"] = JsonSerializer.Serialize(new
                {
                    TenantCode = "T1", CurrentUser = "admin", UserName = "admin", Company = "100", ServCntr = erp.Centre, EmpCode = erp.Tech, EmpTimezone = "UTC",
                    FromDate = new DateTime(2031, 3, 2), AllocationByShift = true, WeeklyOff = "", Shift = string.Join("~", Enumerable.Repeat("07:00-16:00", 8)),
                    WeekDate = string.Join("~", Enumerable.Range(2, 8).Select(day => $"2031-03-{day:00}")),
                    IsPendingNotification = "false", LaborRateTimeUnit = "hrs", TechPanelView = "week", CallFrom = "assign", ERPLanguage = "en-US",
                    InsertSOSReqLst = new[] { new { Company = "100", ServCntr = erp.Centre, SONo = erp.Order1, SOSNo = 1, EstHours = 2, SDate = new DateTime(2031, 3, 3, 8, 0, 0), EmpCode = erp.Tech } }
                })
            });
            // The log row is stamped when the assignment is made, so the report window is today's
            // UTC date, replacing the base dates.
            DateTime day = DateTime.UtcNow.Date;
            JsonElement action = Assert.Single(await Report("GetRecentOrdersReport", erp, new { FromDate = day, ToDate = day }));
            Assert.Equal((erp.Order1, "Alloc", "Open", "S1"), (action.GetProperty("soNo").GetString(), action.GetProperty("action").GetString(), action.GetProperty("status").GetString(), action.GetProperty("serialNo").GetString()));
            // Another CurrentUser, set through extra, sees no actions.
            Assert.Empty(await Report("GetRecentOrdersReport", erp, new { FromDate = day, ToDate = day, CurrentUser = "otpadmin" }));
        }
    }
}
