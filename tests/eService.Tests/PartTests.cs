/*
 * Tests the parts endpoints against seeded ERP rows. Stock inserts a part with a random code, two
 * warehouses, their stock, and two bin locations in the first warehouse. It returns a Cleanup that
 * deletes all of these, and any segment parts, when disposed. Each test posts one api/Part request
 * and compares chosen fields, joined into strings, in the order returned.
 */
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>The parts panel (api/Part) over the ERP stand-in; each test works on a part of its own.</summary>
    public class PartTests : IClassFixture<Api>
    {
        private readonly Api api;
        public PartTests(Api api) => this.api = api;

        /// <summary>
        /// "P" plus ten uppercase hex characters. The warehouse codes are W or V plus the part's
        /// last four characters, so they vary with each part.
        /// </summary>
        private readonly string part = "P" + Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();

        /// <summary>The part with stock in two warehouses, at two locations of the first; removed when disposed.</summary>
        private IDisposable Stock()
        {
            // In WarehouseStock, the fourth, fifth and last values come back as iOnHand, tAlloc
            // and invAvl: 10, 3 and 6 for the main store, and 2, 0 and 2 for the van.
            Api.Scalar("eservice_erp", @"INSERT INTO Part VALUES ('100', @P, 'Hydraulic pump', 'EA');
                INSERT INTO Warehouse VALUES ('100', CONCAT('W', RIGHT(@P, 4)), 'Main store'), ('100', CONCAT('V', RIGHT(@P, 4)), 'Van stock');
                INSERT INTO WarehouseStock VALUES ('100', @P, CONCAT('W', RIGHT(@P, 4)), 10, 3, 5, 1, 1, 2, 6), ('100', @P, CONCAT('V', RIGHT(@P, 4)), 2, 0, 0, 0, 0, 0, 2);
                INSERT INTO LocationStock VALUES ('100', @P, CONCAT('W', RIGHT(@P, 4)), 'B-02', 3, 1, 0, 0), ('100', @P, CONCAT('W', RIGHT(@P, 4)), 'A-01', 7, 2, 5, 1);", ("@P", part));
            // SegmentPart rows are deleted as well, because the segment test adds one for this
            // part.
            return new Cleanup(() => Api.Scalar("eservice_erp", @"DELETE FROM Part WHERE PartCode = @P; DELETE FROM WarehouseStock WHERE PartCode = @P; DELETE FROM LocationStock WHERE PartCode = @P;
                DELETE FROM SegmentPart WHERE PartCode = @P; DELETE FROM Warehouse WHERE WarehouseCode IN (CONCAT('W', RIGHT(@P, 4)), CONCAT('V', RIGHT(@P, 4)));", ("@P", part)));
        }

        [Fact]
        public async Task ThePartsStockIsShownPerWarehouse()
        {
            using IDisposable stock = Stock();
            JsonElement inventories = await api.Post("api/Part/GetInventories", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", PartCode = part });
            // The van stock is expected before the main store.
            Assert.Equal(new[] { "Van stock 2 0 2", "Main store 10 3 6" },
                inventories.EnumerateArray().Select(i => $"{i.GetProperty("warehouseDesc")} {i.GetProperty("iOnHand")} {i.GetProperty("tAlloc")} {i.GetProperty("invAvl")}"));
        }

        [Fact]
        public async Task ThePartsStockIsShownPerLocationOfTheWarehouse()
        {
            using IDisposable stock = Stock();
            // part[^4..] builds the main warehouse code the same way as the SQL CONCAT('W',
            // RIGHT(@P, 4)).
            JsonElement locations = await api.Post("api/Part/GetInventoriesByLocation", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", PartCode = part, WarehouseCode = "W" + part[^4..] });
            // A-01 comes back before B-02 although B-02 was inserted first. The unit EA comes from
            // the Part row.
            Assert.Equal(new[] { "A-01 7 2 EA", "B-02 3 1 EA" },
                locations.EnumerateArray().Select(l => $"{l.GetProperty("binLocation")} {l.GetProperty("iOnHand")} {l.GetProperty("allocated")} {l.GetProperty("unit")}"));
        }

        [Fact]
        public async Task TheSegmentsPartsComeWithItsUnitAndTheTenantsDateFormat()
        {
            using ErpRows erp = new ErpRows();
            using IDisposable stock = Stock();
            // Links ErpRows' Order1 to this part in the main warehouse. The receipt date is stored
            // as year-month-day and expected back as month/day/year, and the core charge as 15.50.
            Api.Scalar("eservice_erp", "INSERT INTO SegmentPart VALUES ('100', @O, 1, 1, @P, 'Normal', CONCAT('W', RIGHT(@P, 4)), 2, 1, 1, 0, 15.50, '2026-03-05', '2026-02-01 10:00', 'admin')", ("@O", erp.Order1), ("@P", part));
            // ServiceOrder is the order number and the segment joined by '|'.
            JsonElement parts = (await api.Post("api/Part/GetServiceOrderParts", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", ServiceOrder = erp.Order1 + "|1" })).GetProperty("listParts");
            JsonElement line = Assert.Single(parts.EnumerateArray());
            Assert.Equal($"{erp.Unit} M1 Hydraulic pump Main store 2 15.50 03/05/2026",
                $"{line.GetProperty("unitNo")} {line.GetProperty("model")} {line.GetProperty("partDesc")} {line.GetProperty("whDesc")} {line.GetProperty("estQty")} {line.GetProperty("coreCharge")} {line.GetProperty("plannedReceiptDate")}");
        }
    }
}
