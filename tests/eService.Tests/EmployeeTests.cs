/*
 * Checks the employee read endpoints against the rows a fresh ErpRows centre seeds. They cover
 * listing with paging, filter and sort, code lookup by prefix, details, shifts, skills, unstarted
 * assignments, technician details, timesheet, work summary and centre shift timings. Each test
 * posts to api/Employee/ with the signed-in client and compares single fields of the JSON reply
 * with values written by ErpRows or by rows the test adds itself.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>api/Employee over the employees, shifts, skills and assignments of the ERP stand-in.</summary>
    public class EmployeeTests : IClassFixture<Api>
    {
        private readonly Api api;
        public EmployeeTests(Api api) => this.api = api;

        /// <summary>
        /// Prefixes the action with api/Employee/ and signs in through the fixture on every call.
        /// </summary>
        private async Task<JsonElement> Post(string action, object body) => await Api.Post(await api.SignedIn(), "api/Employee/" + action, body);

        [Fact]
        public async Task TheEmployeesOfACentreArePagedAndFiltered()
        {
            using ErpRows erp = new ErpRows();
            // The centre's two employees sorted by name descending are Tom Tech and then Fred
            // Foreman. Page 2 of size 1 therefore holds Fred, while totalCount still counts both.
            JsonElement page = await Post("GetAllEmployees", new { TenantCode = "T1", CurrentUser = "admin", PageNumber = "2", PageSize = "1", Filter = "", Sorting = "EmployeeName desc", Company = "100", ServiceCenterList = erp.Centre });
            JsonElement employee = Assert.Single(page.EnumerateArray());
            Assert.Equal(erp.Foreman, employee.GetProperty("employeeCode").GetString());
            Assert.Equal(2, employee.GetProperty("totalCount").GetInt32());

            // With page 0 and size 0 the filter alone decides the result: only Tom matches.
            JsonElement filtered = await Post("GetAllEmployees", new { TenantCode = "T1", CurrentUser = "admin", PageNumber = "0", PageSize = "0", Filter = "Tom", Sorting = "", Company = "100", ServiceCenterList = erp.Centre });
            Assert.Equal(erp.Tech, Assert.Single(filtered.EnumerateArray()).GetProperty("employeeCode").GetString());
        }

        [Fact]
        public async Task AnEmployeeCodeIsLookedUpByItsBeginningInTheCompanysCentres()
        {
            using ErpRows erp = new ErpRows();
            // Links user 1 to company 100 and this centre, which the lookup searches. The finally
            // block deletes the link because ErpRows.Dispose does not.
            Api.Scalar("eservice_t1", "INSERT INTO MstCompanyAndServiceCenterDetail (UserId, Company, ServiceCenter, IsDelete, CreatedBy, CreatedOn) VALUES (1, '100', @C, 0, 'test', UTC_TIMESTAMP())", ("@C", erp.Centre));
            try
            {
                // The centre code is a prefix of both employee codes, and MaxRecords 1 limits the
                // reply to a single one, Fred Foreman.
                JsonElement found = await Post("GetEmpCode", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", Prefix = erp.Centre, NonServiceEmp = "0", MaxRecords = "1" });
                Assert.Equal("Fred Foreman", Assert.Single(found.EnumerateArray()).GetProperty("employeeName").GetString());
            }
            finally
            {
                Api.Scalar("eservice_t1", "DELETE FROM MstCompanyAndServiceCenterDetail WHERE ServiceCenter = @C", ("@C", erp.Centre));
            }
        }

        [Fact]
        public async Task TheDetailsOfAnEmployeeNameHisForeman()
        {
            using ErpRows erp = new ErpRows();
            // Tom's foreman code points to Fred, so the foreman e-mail is Fred's.
            JsonElement details = Assert.Single((await Post("GetEmployeeDetails", new { TenantCode = "T1", CurrentUser = "admin", EmployeeCode = erp.Tech, CompName = "100" })).EnumerateArray());
            Assert.Equal("Tom Tech", details.GetProperty("employeeName").GetString());
            Assert.Equal("fred@test.local", details.GetProperty("foremanEmailId").GetString());
        }

        [Fact]
        public async Task TheShiftOfAnEmployeeIsOneOfHisCentres()
        {
            using ErpRows erp = new ErpRows();
            // Tom's shift 1 is the one ErpRows defines for his centre.
            JsonElement shift = Assert.Single((await Post("GetShifts", new { TenantCode = "T1", CurrentUser = "admin", DefCompany = "100", DefServiceCen = erp.Centre, EmpCode = erp.Tech })).EnumerateArray());
            Assert.Equal(1, shift.GetProperty("shiftID").GetInt32());
        }

        [Fact]
        public async Task AnEmployeesSkillsAndTheCompanysSkillsAreListed()
        {
            using ErpRows erp = new ErpRows();
            // Tom has exactly one skill, Hydraulics, with factor 0.5.
            JsonElement skill = Assert.Single((await Post("GetEmployeeSkills", new { TenantCode = "T1", CurrentUser = "admin", TechnicianCode = erp.Tech, Company = "100" })).EnumerateArray());
            Assert.Equal("Hydraulics", skill.GetProperty("skillDesc").GetString());
            Assert.Equal(0.5, skill.GetProperty("skillFactor").GetDouble());

            JsonElement all = await Post("GetEmployeeAllSkills", new { TenantCode = "T1", CurrentUser = "admin", Company = "100" });
            Assert.Contains(all.EnumerateArray(), s => s.GetProperty("skill").GetString() == erp.Skill);
        }

        [Fact]
        public async Task TheUnstartedAssignmentsAreThoseOfTheDaysFromTheDateInTheTenantsFormat()
        {
            using ErpRows erp = new ErpRows();
            // FromDate is read month first, so 03/02/2026 is 2 March, the day of both seeded
            // unstarted assignments, expected as Order1 then Order2. From 03/03/2026, one day
            // finds none.
            JsonElement assignments = await Post("GetEmployeeAssignments", new { TenantCode = "T1", CurrentUser = "admin", TechnicianCode = erp.Tech, Company = "100", Days = "1", FromDate = "03/02/2026" });
            Assert.Equal(new[] { erp.Order1, erp.Order2 }, assignments.EnumerateArray().Select(a => a.GetProperty("soNo").GetString()));
            Assert.Empty((await Post("GetEmployeeAssignments", new { TenantCode = "T1", CurrentUser = "admin", TechnicianCode = erp.Tech, Company = "100", Days = "1", FromDate = "03/03/2026" })).EnumerateArray());
        }

        [Fact]
        public async Task TheTechnicianDetailsNameHisCentreAndForeman()
        {
            using ErpRows erp = new ErpRows();
            // Centre description, foreman name and maxOverTime 2 all come from Tom's seeded
            // employee and centre rows.
            JsonElement technician = await Post("GetTechnicianDetails", new { TenantCode = "T1", CurrentUser = "admin", TechnicianCode = erp.Tech, Company = "100" });
            Assert.Equal("Test centre", technician.GetProperty("serviceCenterDescription").GetString());
            Assert.Equal("Fred Foreman", technician.GetProperty("foremanName").GetString());
            Assert.Equal(2, technician.GetProperty("maxOverTime").GetInt32());
        }

        [Fact]
        public async Task TheTimesheetSumsTheBookedTimeAndListsTechniciansWithoutAny()
        {
            using ErpRows erp = new ErpRows();
            // Technicians go as a quoted, comma-separated list; the seven days from 1 March 2026
            // cover the seeded clk record.
            JsonElement sheet = await Post("GetTechnicianTimeSheet", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, Technician = $"'{erp.Tech}','{erp.Foreman}'", FromDate = new DateTime(2026, 3, 1), Days = 7 });
            JsonElement booked = sheet.EnumerateArray().Single(row => row.GetProperty("technician").GetString() == erp.Tech);
            // The clk record from 07:00 to 15:30 gives 8 hours and 30 minutes on 2 March.
            Assert.Equal((8, 30, "2026-03-02T00:00:00"), (booked.GetProperty("hours").GetInt32(), booked.GetProperty("minutes").GetInt32(), booked.GetProperty("startDate").GetString()));
            // Fred has no records, yet still gets a row with zero hours.
            Assert.Equal(0, sheet.EnumerateArray().Single(row => row.GetProperty("technician").GetString() == erp.Foreman).GetProperty("hours").GetInt32());
        }

        [Fact]
        public async Task TheWorkSummaryAddsTheBreakWorkAndTravelOfTheDaysAndZerosWithoutRecords()
        {
            using ErpRows erp = new ErpRows();
            // A 0.5-hour break and 2 hours of REP on 3 March, plus a tl record of 0.75 hours on 4
            // March.
            erp.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime, SegmentType) VALUES
                ('100', @C, CONCAT(@C, 'E1'), 'break', '2026-03-03 12:00', '2026-03-03 12:30', ''),
                ('100', @C, CONCAT(@C, 'E1'), 'REP', '2026-03-03 08:00', '2026-03-03 10:00', 'Workshop'),
                ('100', @C, CONCAT(@C, 'E1'), 'tl', '2026-03-04 07:00', '2026-03-04 07:45', '')");
            // Two days from 3 March cover 3 and 4 March and leave out the seeded 2 March record.
            // The request travels as JSON in the TechRequest field.
            string request = JsonSerializer.Serialize(new { TenantCode = "T1", CurrentUser = "admin", Company = "100", ServCntrlist = erp.Centre, Technician = $"'{erp.Tech}','{erp.Foreman}'", FromDate = new DateTime(2026, 3, 3), Days = 2, UserTimezone = "UTC" });
            JsonElement[] summary = (await Post("GetTechnicianWorkSummary?loggedInEmp=" + erp.Tech, new Dictionary<string, string> { ["TechRequest"] = request })).EnumerateArray().ToArray();
            // 3.25 is 0.5 break plus 2 plus 0.75, so the break counts toward the total.
            Assert.Equal((erp.Tech, 0.5, 3.25), (summary[0].GetProperty("technician").GetString(), summary[0].GetProperty("breakHours").GetDouble(), summary[0].GetProperty("totalHours").GetDouble()));
            // Fred comes second, with zeros.
            Assert.Equal((erp.Foreman, 0.0, 0.0), (summary[1].GetProperty("technician").GetString(), summary[1].GetProperty("breakHours").GetDouble(), summary[1].GetProperty("totalHours").GetDouble()));
        }

        [Fact]
        public async Task TheShiftTimingsOfTheCentresAreListed()
        {
            using ErpRows erp = new ErpRows();
            // The centre's single shift, 07:00-16:00, together with the centre description.
            JsonElement shift = Assert.Single((await Post("GetServiceCenterShiftTimings", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", SCList = erp.Centre })).EnumerateArray());
            Assert.Equal(("07:00", "16:00", "Test centre"), (shift.GetProperty("shiftStart").GetString(), shift.GetProperty("shiftEnd").GetString(), shift.GetProperty("serviceCenter").GetString()));
        }
    }
}
