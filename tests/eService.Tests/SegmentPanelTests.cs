/*
 * Checks two other API areas with the `ErpRows` data: the warranty list of a service order's unit,
 * and the dashboard's work orders and status counts for a user's default centre. The warranty call
 * posts straight through the signed-in client using `Api.AsWritten`; the dashboard calls use
 * `api.Post` with a user object that fixes the time.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>The warranty panel (api/Equipment) and the dashboard tiles (api/Dashboard) over the ERP stand-in.</summary>
    public class SegmentPanelTests : IClassFixture<Api>
    {
        private readonly Api api;
        public SegmentPanelTests(Api api) => this.api = api;

        [Fact]
        public async Task TheWarrantiesOfTheSegmentsUnitAreShownInTheTenantsFormat()
        {
            using ErpRows erp = new ErpRows();
            // ServiceOrder takes "order|segment", and UnitNumber is left empty.
            HttpResponseMessage response = await (await api.SignedIn()).PostAsJsonAsync("api/Equipment/GetWarranty", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", UnitNumber = "", ServiceOrder = erp.Order1 + "|1", UserTimeZone = "UTC" }, Api.AsWritten);
            JsonElement warranty = Assert.Single((await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("listWarranty").EnumerateArray());
            // The start date is formatted as day/month/year with time, and an open-ended warranty
            // has an empty end date.
            Assert.Equal(("W1", "01/01/2025 00:00", "", 5000m), (warranty.GetProperty("warrantyCode").GetString(), warranty.GetProperty("startDate").GetString(), warranty.GetProperty("endDate").GetString(), warranty.GetProperty("endReading").GetDecimal()));
        }

        [Fact]
        public async Task TheDashboardShowsTheDaysWorkOrdersAndTheCountsByStatus()
        {
            using ErpRows erp = new ErpRows();
            // UtcTime fixes the current moment, so the listed work orders and the counts are those
            // of that day for the default centre.
            var user = new { TenantCode = "T1", UserName = "admin", DefaultCompany = "100", DefaultServCenter = erp.Centre, UtcTime = new DateTime(2026, 3, 2, 9, 0, 0) };
            JsonElement orders = await api.Post("api/Dashboard/getWorkorderWithTechnicians", user);
            // Work order numbers come back as "order/segment", and assignments are listed by time.
            Assert.Equal(new[] { erp.Order1 + "/1 Tom Tech 2026-03-02 08:00", erp.Order2 + "/1 Tom Tech 2026-03-02 12:00" },
                orders.EnumerateArray().Select(o => $"{o.GetProperty("workOrderNumber")} {o.GetProperty("technicianName")} {o.GetProperty("assignmentDateTime")}"));

            JsonElement counts = await api.Post("api/Dashboard/getWorkorderStatusCount", user);
            Assert.Equal(new[] { "Open 1", "Planned 1" }, counts.EnumerateArray().Select(c => $"{c.GetProperty("status")} {c.GetProperty("statusCount")}"));
        }
    }
}
