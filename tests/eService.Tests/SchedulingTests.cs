/*
 * Runs the scheduling API's read endpoints against a running service and checks their answers. The
 * data comes from the tenant database `eservice_t1` through `Api.Scalar` and from the per-test ERP
 * rows of `ErpRows`. Each test signs in through the shared `Api` fixture, posts one or more
 * requests through `Post`, and asserts on the returned JSON. Most tests seed rows first and remove
 * them afterwards through `using` blocks or `finally` blocks. All seeded rows carry the `ErpRows`
 * centre code as their service centre or as a prefix, so the asserted values can be traced to this
 * file's own rows.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>
    /// The reading side of the scheduling board (api/Scheduling) over the staging table of the tenant
    /// and the ERP stand-in: segment grids, technicians, map, type-ahead, saved search and lookups.
    /// </summary>
    public class SchedulingTests : IClassFixture<Api>
    {
        /// <summary>
        /// Shared across every test in the class by xUnit's class fixture, so the sign-in and
        /// client setup happen once per class.
        /// </summary>
        private readonly Api api;
        public SchedulingTests(Api api) => this.api = api;

        /// <summary>
        /// Signs in before every call and prefixes the action with the scheduling controller's
        /// route, so each test only names the action and the body.
        /// </summary>
        private async Task<JsonElement> Post(string action, object body) => await Api.Post(await api.SignedIn(), "api/Scheduling/" + action, body);

        /// <summary>
        /// Reduces a row array to a space-separated list of "SONo-SOSNo" pairs in response order,
        /// so one string comparison checks which segments came back and in what order.
        /// </summary>
        private static string Segments(JsonElement rows) =>
            string.Join(" ", rows.EnumerateArray().Select(r => r.GetProperty("soNo").GetString() + "-" + r.GetProperty("sosNo").GetString()));

        /// <summary>Staging rows of the centre's orders (SONo-SOSNo, start day in March 2026, scheduled hours); removed on dispose.</summary>
        private sealed class StagingRows : IDisposable
        {
            /// <summary>
            /// The centre code that both tags every inserted row and is the key of the delete, so
            /// disposal removes only this instance's rows.
            /// </summary>
            private readonly string centre;

            /// <summary>
            /// Each tuple's segment is split on '-' into the order number and an integer segment
            /// number, so a segment without a dash, or with a non-numeric part after it, throws
            /// here.
            /// </summary>
            public StagingRows(string centre, params (string Segment, int Day, double SchHours)[] rows)
            {
                this.centre = centre;
                foreach ((string segment, int day, double schHours) in rows)
                {
                    // The same chosen day fills every date column, including the start, end and
                    // promised dates. The product category code and description are both built
                    // from the centre, so type-ahead results can be predicted from the centre
                    // alone.
                    Api.Scalar("eservice_t1", @"INSERT INTO MstSegmentData (Company, SONo, SOSNo, StatusCode, Status, SDate, EDate, PrmsDate, ServCntr, ServPlanning,
                            IsBlockedCredit, IsBlockedEstHdr, IsBlockedEstSeg, AllocatedTechCount, SegCreationDate, CreationDate, CreatedBy, CreatedOn, IsMonthlyOrder,
                            SchHours, CustName, InvToCustName, ProdCategoryCode, ProdCategoryDesc)
                        VALUES ('100', @SONo, @SOSNo, 10, 'Open', @Day, @Day, @Day, @C, '1900-01-01', 0, 0, 0, 0, @Day, @Day, 'test', UTC_TIMESTAMP(), 0,
                            @SchHours, 'Customer One', 'Invoice One', CONCAT(@C, 'P'), CONCAT(@C, ' pumps'))",
                        ("@SONo", segment.Split('-')[0]), ("@SOSNo", int.Parse(segment.Split('-')[1])), ("@Day", new DateTime(2026, 3, day)), ("@C", centre), ("@SchHours", schHours));
                }
            }

            /// <summary>
            /// Deletes by service centre rather than by segment, so any staging row carrying this
            /// centre is removed, including rows written by the service under test.
            /// </summary>
            public void Dispose() => Api.Scalar("eservice_t1", "DELETE FROM MstSegmentData WHERE ServCntr = @C", ("@C", centre));
        }

        [Fact]
        public async Task TheStagingBoardFiltersSortsAndPages()
        {
            using ErpRows erp = new ErpRows();
            using StagingRows staging = new StagingRows(erp.Centre, (erp.Order1 + "-1", 2, 1), (erp.Order1 + "-2", 3, 3), (erp.Order2 + "-1", 4, 2), (erp.Centre + "SO3-1", 20, 4));
            // Of the four rows, the one on day 20 falls outside the day 1–10 range, which leaves
            // three. Sorted by SchHours descending they are 3, 2 and 1. With two rows per page,
            // page 2 holds only the row with SchHours 1, which is Order1-1. The lower-cased SONo
            // filter must still match the upper-case order numbers.
            string request = JsonSerializer.Serialize(new
            {
                TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = "'" + erp.Centre + "'", FetchDataFromStaging = "true",
                PageIndex = 2, PageSize = 2, SortBy = "SchHours", SortOrder = "desc",
                AdvancedSearch = new { SONo = erp.Centre.ToLower(), SDate = "03/01/2026 - 03/10/2026", SDateType = "><" }
            });
            // The action takes the criteria as a JSON string inside a form-style field named
            // SORequest, not as the body object itself.
            JsonElement page = await Post("getAllServiceOrderSegments", new Dictionary<string, string> { ["SORequest"] = request });
            Assert.Equal(erp.Order1 + "-1", Segments(page));
            // totalCount counts all filtered rows before paging, so it stays 3 even though only
            // one row is on the page.
            Assert.Equal(3, page[0].GetProperty("totalCount").GetInt32());
        }

        [Fact]
        public async Task TheErpBoardFiltersSortsAndPages()
        {
            using ErpRows erp = new ErpRows();
            // Two ERP segments start on day 2 and have a customer name containing "customer". With
            // one row per page, page 2 is the second of them by ascending priority.
            string request = JsonSerializer.Serialize(new
            {
                TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, FetchDataFromStaging = "false",
                PageIndex = 2, PageSize = 1, SortBy = "Priority", SortOrder = "asc",
                AdvancedSearch = new { SDate = "03/02/2026", SDateType = "=", SOCustomer = "customer" }
            });
            JsonElement page = await Post("getAllServiceOrderSegments", new Dictionary<string, string> { ["SORequest"] = request });
            JsonElement row = Assert.Single(page.EnumerateArray());
            // The returned order is Order1, so Order1 sorts after the other match. Scheduled hours
            // come back as a string with two decimals.
            Assert.Equal((erp.Order1, "6.00", 2, "Tom Tech"), (row.GetProperty("soNo").GetString(), row.GetProperty("schHours").GetString(), row.GetProperty("totalCount").GetInt32(), row.GetProperty("techName").GetString()));
        }

        [Fact]
        public async Task TheManualAllocationGridListsTheMatchingStagingSegments()
        {
            using ErpRows erp = new ErpRows();
            using StagingRows staging = new StagingRows(erp.Centre, (erp.Order1 + "-1", 2, 1), (erp.Order1 + "-2", 3, 3), (erp.Order2 + "-1", 4, 2));
            // The SONo filter drops Order2. The lower-case "invoice" must match the invoice name
            // set by StagingRows, so that match ignores case.
            JsonElement rows = await Post("manualAllocGetAllSOS", new
            {
                TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, FetchDataFromStaging = "true",
                AdvancedSearch = new { SONo = erp.Order1, InvCustName = "invoice" }
            });
            Assert.Equal(erp.Order1 + "-1 " + erp.Order1 + "-2", Segments(rows));
            Assert.Equal("Invoice One", rows[0].GetProperty("invCustName").GetString());
        }

        [Fact]
        public async Task TheTechnicianCalendarShowsAssignmentsShiftsAndActualWork()
        {
            using ErpRows erp = new ErpRows();
            // Books actual work on Order1 segment 1 for the technician, which feeds the calendar's
            // actual-execution list.
            erp.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime, ServiceOrderNo, ServiceOrderSegmentNo)
                VALUES ('100', @C, CONCAT(@C, 'E1'), 'work', '2026-03-02 08:30', '2026-03-02 13:00', CONCAT(@C, 'SO1'), 1)");
            // Positional VALUES relies on the table's column order. The seven "~"-separated day
            // shifts start on the week date and give Saturday and Sunday an empty 00:00–00:00
            // shift.
            Api.Scalar("eservice_t1", "INSERT INTO EmployeeWeekShift VALUES ('100', @E, '2026-03-02', 'Day', '07:00-16:00~07:00-16:00~07:00-16:00~07:00-16:00~07:00-16:00~00:00-00:00~00:00-00:00', 'Saturday,Sunday')", ("@E", erp.Tech));
            // The shift row lives in the tenant database, so the finally block deletes it whatever
            // the assertions do.
            try
            {
                JsonElement calendar = await Post("getAllTechnicianAssignments", new
                {
                    TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, FromDate = new DateTime(2026, 3, 2),
                    Days = 7, PageIndex = 1, PageSize = 10, Technician = erp.Tech, UserTimezone = "UTC"
                });
                Assert.Equal(erp.Tech, Assert.Single(calendar.GetProperty("employeeList").EnumerateArray()).GetProperty("id").GetString());
                // Assignments come back one per order, Order1 first. Each carries actual and
                // estimated hours as numbers.
                Assert.Equal(new[] { (erp.Order1, 6.0, 4.0), (erp.Order2, 5.0, 2.0) }, calendar.GetProperty("empAssignmentList").EnumerateArray()
                    .Select(a => (a.GetProperty("soNo").GetString(), a.GetProperty("actHours").GetDouble(), a.GetProperty("estHours").GetDouble())));
                JsonElement shifts = Assert.Single(calendar.GetProperty("employeeShifts").EnumerateArray());
                // The returned week begins one day before FromDate with an empty shift, so the
                // stored Monday shift appears second.
                Assert.StartsWith("00:00-00:00~07:00-16:00", shifts.GetProperty("shifts").GetString());
                // Shows the same one-day shift: the week's dates start on the day before FromDate.
                Assert.StartsWith("2026-03-01~2026-03-02", shifts.GetProperty("weekDate").GetString());
                // With UserTimezone UTC the booked start comes back unshifted.
                Assert.Equal("2026-03-02T08:30:00", Assert.Single(calendar.GetProperty("actualExecution").EnumerateArray()).GetProperty("taskStartTime").GetString());
            }
            finally
            {
                Api.Scalar("eservice_t1", "DELETE FROM EmployeeWeekShift WHERE EmployeeCode = @E", ("@E", erp.Tech));
            }
        }

        [Fact]
        public async Task TheTechnicianSearchGivesShiftAndDaysOff()
        {
            using ErpRows erp = new ErpRows();
            // Gives the technician a weekly day off, which the search must echo back.
            erp.Exec("UPDATE Employee SET WeeklyOff = 'Sunday' WHERE EmpCode = CONCAT(@C, 'E1')");
            // Foreman is passed as a quoted list, and filtering by the centre's foreman leaves
            // only the one technician.
            JsonElement technicians = await Post("getAllTechnicians", new
            {
                TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, FromDate = new DateTime(2026, 3, 2),
                Days = 7, PageIndex = 1, PageSize = 10, Foreman = "'" + erp.Foreman + "'"
            });
            JsonElement technician = Assert.Single(technicians.EnumerateArray());
            Assert.Equal((erp.Tech, "07:00", "16:00", "Sunday", 1), (technician.GetProperty("id").GetString(), technician.GetProperty("shiftSTime").GetString(),
                technician.GetProperty("shiftETime").GetString(), technician.GetProperty("weeklyOff").GetString(), technician.GetProperty("totalCount").GetInt32()));
        }

        [Fact]
        public async Task TheTechniciansServiceOrdersShowTheirActualAndPlannedTimes()
        {
            using ErpRows erp = new ErpRows();
            erp.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime, ServiceOrderNo, ServiceOrderSegmentNo)
                VALUES ('100', @C, CONCAT(@C, 'E1'), 'work', '2026-03-02 08:30', '2026-03-02 13:00', CONCAT(@C, 'SO1'), 1)");
            JsonElement work = await Post("GetTechnicianServiceOrders", new
            {
                TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, FromDate = new DateTime(2026, 3, 2), Days = 1, Technician = erp.Tech
            });
            JsonElement task = Assert.Single(work.EnumerateArray());
            // The actual start comes from the labour record inserted above. The estimated start
            // comes from the ERP assignment, so the two differ.
            Assert.Equal((erp.Order1, "2026-03-02T08:30:00", "2026-03-02T08:00:00"), (task.GetProperty("serviceOrder").GetString(),
                task.GetProperty("taskStartTime").GetString(), task.GetProperty("taskEstimatedStartTime").GetString()));
        }

        [Fact]
        public async Task TheMapShowsSegmentsTechniciansUnitsAndTheCentre()
        {
            using ErpRows erp = new ErpRows();
            // One Exec runs several statements: it sets the worksite and centre addresses, places
            // the technician, and adds a unit with coordinates.
            erp.Exec(@"UPDATE ServiceOrder SET AddressM = '5 Elm St', City = 'Springfield' WHERE SONo = CONCAT(@C, 'SO1');
                UPDATE ServiceCenter SET AAddress = '1 Main St', City = 'Springfield' WHERE ServCntr = @C;
                UPDATE Employee SET Lat = 48.1, `Long` = 11.5 WHERE EmpCode = CONCAT(@C, 'E1');
                INSERT INTO Equipment (Company, UnitNo, SerialNo, Model, MachineNo, Lat, `Long`) VALUES ('100', CONCAT(@C, 'U1'), 'S1', 'M1', 'MC1', -33.9, 151.2)");
            // Only the inserted Equipment row is removed in the finally block; the updates are
            // left as they are.
            try
            {
                // Each map call copies these common fields and adds its own list field.
                var request = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100" };
                JsonElement segment = Assert.Single((await Post("getSOSDetailsMapView", new Dictionary<string, string>(request) { ["SOSList"] = erp.Order1 + "-1" })).EnumerateArray());
                // The worksite address joins street and city with a comma and a space.
                Assert.Equal(("5 Elm St, Springfield", "6.00"), (segment.GetProperty("worksiteAddress").GetString(), segment.GetProperty("schHours").GetString()));
                JsonElement technician = Assert.Single((await Post("getTechnicianDetailsMapView", new Dictionary<string, string>(request) { ["EmpList"] = erp.Tech })).EnumerateArray());
                Assert.Equal((48.1, "Fred Foreman"), (technician.GetProperty("lat").GetDouble(), technician.GetProperty("foremanName").GetString()));
                JsonElement unit = Assert.Single((await Post("getEquipmentDetailsMapView", new Dictionary<string, string>(request) { ["UnitNoList"] = erp.Unit })).EnumerateArray());
                // The unit's latitude comes back as a string, while the technician's comes back as
                // a number.
                Assert.Equal("-33.9", unit.GetProperty("lat").GetString());
                // The centre point is a hundredth of a degree off the unit in each axis, about 1.5
                // km, so a distance of 5 includes it in kilometres or miles.
                JsonElement near = await Post("getOtherEquipmentDetailsMapView", new Dictionary<string, string>(request) { ["CenterPos"] = "-33.91,151.21", ["Distance"] = "5" });
                Assert.Contains(near.EnumerateArray(), u => u.GetProperty("unitNo").GetString() == erp.Unit);
                JsonElement centre = await Post("getServiceCenterAddress", new Dictionary<string, string>(request) { ["ServCntrList"] = erp.Centre });
                // The centre address joins its parts with bare commas and ends with a trailing
                // comma.
                Assert.Equal("1 Main St,Springfield,", centre.GetProperty("address").GetString());
            }
            finally
            {
                erp.Exec("DELETE FROM Equipment WHERE UnitNo = CONCAT(@C, 'U1')");
            }
        }

        [Fact]
        public async Task TypeAheadComesFromStagingOrFromTheErp()
        {
            using ErpRows erp = new ErpRows();
            using StagingRows staging = new StagingRows(erp.Centre, (erp.Order1 + "-1", 2, 1), (erp.Order2 + "-1", 4, 2));
            var request = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100", ["Prefix"] = erp.Centre };
            // Both staging rows share one category built from the centre, so one suggestion comes
            // back. Its second element shows the description with the code in brackets.
            JsonElement categories = await Post("GetAutoCompleteDetails", new Dictionary<string, string>(request)
                { ["FetchSOSDataFromStaging"] = "true", ["AutoCompFor"] = "prodcategory", ["SC"] = "'" + erp.Centre + "'", ["MaxRecords"] = "10" });
            Assert.Equal(erp.Centre + " pumps (" + erp.Centre + "P)", Assert.Single(categories.EnumerateArray())[1].GetString());
            // The ERP order suggestions take no staging flag. Element 0 of each suggestion is
            // "SONo-SOSNo", listed in order.
            JsonElement orders = await Post("GetAutoCompleteDetailsERP", new Dictionary<string, string>(request) { ["AutoCompFor"] = "so" });
            Assert.Equal(new[] { erp.Order1 + "-1", erp.Order2 + "-1" }, orders.EnumerateArray().Select(o => o[0].GetString()));
        }

        [Fact]
        public async Task TheDefaultSearchIsSavedReadAndDeleted()
        {
            // A random eight-character Type keeps this setup apart from any other saved setup of
            // admin.
            var request = new Dictionary<string, string> { ["TenantCode"] = "T1", ["UserName"] = "admin", ["CurrentUser"] = "admin", ["Company"] = "100", ["Type"] = "test" + Guid.NewGuid().ToString("N")[..8] };
            await Post("InsertDefAdvSetUp", new Dictionary<string, string>(request) { ["DefaultAdvSetUp"] = "{\"DefServCenters\":\"SC1\"}" });
            // Saving again under the same Type replaces the first value, as the read below shows.
            await Post("InsertDefAdvSetUp", new Dictionary<string, string>(request) { ["DefaultAdvSetUp"] = "{\"DefServCenters\":\"SC2\"}" });
            Assert.Equal("{\"DefServCenters\":\"SC2\"}", (await Post("GetDefAdvSetUp", request)).GetString());
            await Post("DeleteDefAdvSetUp", request);
            // After deletion the read returns an empty string.
            Assert.Equal("", (await Post("GetDefAdvSetUp", request)).GetString());
        }

        [Fact]
        public async Task TheBoardsLookupsComeFromTheSettings()
        {
            var request = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100" };
            Assert.Contains((await Post("LoadLegends", request)).EnumerateArray(), l => l.GetProperty("legendCode").GetString() == "RedAlarm");
            Assert.Equal("hrs", (await Post("GetLaborRateTimeUnit", request)).GetString());
            Assert.Equal("false", (await Post("IsEnableExecutingSC", request)).GetString());
        }

        [Fact]
        public async Task AStartedTaskIsFoundForItsEngineerOnly()
        {
            using ErpRows erp = new ErpRows();
            erp.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, ServiceOrderNo, ServiceOrderSegmentNo, IsStarted, LaborRecordStatus)
                VALUES ('100', @C, CONCAT(@C, 'E1'), 'REP', '2026-03-02 08:00', CONCAT(@C, 'SO1'), '1', 1, 'Started')");
            async Task<int> Check(string order, string engineer) => (await Post("CheckStartedTask", new Dictionary<string, string>
            {
                ["InsertSOSReq"] = JsonSerializer.Serialize(new { TenantCode = "T1", CurrentUser = "admin", Company = "100", SONo = order, SOSNo = 1, LineNo = 1, EmpCode = engineer })
            })).GetInt32();
            // Only the engineer and order of the started record give 1. Another order, or another
            // employee on the same order, gives 0.
            Assert.Equal((1, 0, 0), (await Check(erp.Order1, erp.Tech), await Check(erp.Order2, erp.Tech), await Check(erp.Order1, erp.Foreman)));
        }
    }
}
