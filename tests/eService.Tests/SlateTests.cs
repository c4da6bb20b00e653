/*
 * Drives the scheduling slate's MVC pages with a signed-in browser client and checks the rendered
 * HTML, the JSON answers and the rows the pages write. `AdminCentre` creates `ErpRows` data and
 * links its centre to admin through `WebSite.AddAdminCentre`, so the pages show that data.
 * Disposing it removes the link before the ERP rows. Tests post form fields through `WebSite.Post`
 * and collapse whitespace before matching HTML fragments. Settings that outlive a test, such as
 * the customised grid and the allocation log, are reset in `finally` blocks or cleanup objects.
 */
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace eService.Tests
{
    /// <summary>
    /// The web's scheduling slate for the signed-in admin: the technician filter and its sort ribbon,
    /// a technician's timesheet, the customise-grid dialog, the allocation form and the executing
    /// service centre information of an allocation. The ERP rows are a centre of their own
    /// (ErpRows), made one of admin's centres while a test runs.
    /// </summary>
    public class SlateTests : IClassFixture<WebSite>
    {
        private readonly WebSite site;
        public SlateTests(WebSite site) => this.site = site;

        /// <summary>The ERP rows' centre as one of admin's in company 100, for the life of the rows.</summary>
        private sealed class AdminCentre : IDisposable
        {
            /// <summary>
            /// Created first, so its centre code exists before the constructor registers it.
            /// </summary>
            public readonly ErpRows Erp = new ErpRows();

            public AdminCentre() => WebSite.AddAdminCentre(Erp.Centre);

            public void Dispose()
            {
                // The link is deleted before the ERP rows are disposed, so admin is never left
                // pointing at a centre without data.
                Api.Scalar("eservice_t1", "DELETE FROM MstCompanyAndServiceCenterDetail WHERE ServiceCenter = @C", ("@C", Erp.Centre));
                Erp.Dispose();
            }
        }

        [Fact]
        public async Task TheFilterOffersSkillsShiftsTechniciansAndForemenAndTheRibbonShowsWhatItApplies()
        {
            using AdminCentre centre = new AdminCentre();
            ErpRows erp = centre.Erp;
            HttpClient browser = await site.SignedIn();

            // The filter panel renders skills, shifts with their hours, technicians and foremen as
            // checkboxes, and the ribbon defaults to employee name ascending.
            string page = await browser.GetStringAsync("/SchedulingSlate/Index");
            Assert.Contains($"<input type=\"checkbox\" value=\"{erp.Skill}\" /> {erp.Skill} - Hydraulics", page);
            Assert.Contains("<input type=\"checkbox\" value=\"1\" /> 1 (07:00 - 16:00)", page);
            Assert.Contains($"<input type=\"checkbox\" value=\"{erp.Tech}\" /> Tom Tech ({erp.Tech})", page);
            Assert.Contains($"<input type=\"checkbox\" value=\"{erp.Foreman}\" /> Fred Foreman ({erp.Foreman})", page);
            Assert.Matches("id=\"btnRibbonSort\" data-sort=\"EmployeeName ASC\"", page);

            // Applies a skill filter with a descending code sort. The answer is the ribbon, and
            // the filter is kept for the session, as the final assertion shows.
            HttpResponseMessage applied = await WebSite.Post(browser, "/SchedulingSlate/ApplyTechFilter", new() { ["TechSkills"] = $"'{erp.Skill}'", ["TechSortData"] = "EmployeeCode DESC" });
            // Whitespace is collapsed so the assertions do not depend on the view's line breaks.
            string ribbon = Regex.Replace(await applied.Content.ReadAsStringAsync(), @"\s+", " ");
            Assert.Contains("Employee code <i class=\"fa fa-sort-amount-desc\"></i> Descending", ribbon);
            Assert.Contains($"Skills: {erp.Skill}", ribbon);

            JsonElement technicians = JsonDocument.Parse(await (await WebSite.Post(browser, "/SchedulingSlate/GetTechnicians", new())).Content.ReadAsStringAsync()).RootElement;
            // Only this centre's technicians are compared, since admin's other centres may add
            // theirs.
            Assert.Equal(new[] { erp.Tech }, technicians.EnumerateArray().Select(t => t.GetProperty("id").GetString()).Where(id => id.StartsWith(erp.Centre)));
            // The panel shows the applied filter again.
            Assert.Contains($"<input type=\"checkbox\" value=\"{erp.Skill}\" checked=\"checked\" />", await browser.GetStringAsync("/SchedulingSlate/Index"));
        }

        [Fact]
        public async Task TheTimesheetShowsTheClockedDaysOfTheTechnician()
        {
            using AdminCentre centre = new AdminCentre();
            ErpRows erp = centre.Erp;
            erp.Exec("INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime) VALUES ('100', @C, CONCAT(@C, 'E1'), 'work', '2026-03-02 08:00', '2026-03-02 10:00')");
            HttpClient browser = await site.SignedIn();

            // The technician field takes the "name (code)" text shown in the filter.
            HttpResponseMessage timesheet = await WebSite.Post(browser, "/SchedulingSlate/LoadTimesheet", new() { ["technician"] = $"Tom Tech ({erp.Tech})", ["fromDate"] = "03/02/2026", ["toDate"] = "03/08/2026" });
            string html = await timesheet.Content.ReadAsStringAsync();
            // One day clocked 07:00-15:30; the work booked within it is not added to the total.
            Assert.Contains($"tech_dp.AddDayPilotResources('{erp.Tech}', 'Tom Tech', '1', '/images/technician_icon.svg', '8:30'", html);
            Assert.Contains($"tech_dp.AddTimeSheetEvent('{erp.Tech}', new DayPilot.Date(\"2026-03-02T00:00:00\"), new DayPilot.Date(\"2026-03-02T00:00:00\"), '08:30'", html);
            Assert.Contains("dpTimesheet.days = 7;", html);

            // An empty technician gives the no-record message and no events.
            string empty = await (await WebSite.Post(browser, "/SchedulingSlate/LoadTimesheet", new() { ["technician"] = "" })).Content.ReadAsStringAsync();
            Assert.Contains("No record found.", empty);
            Assert.DoesNotContain("tech_dp.AddTimeSheetEvent", empty);
        }

        [Fact]
        public async Task TheCustomisedColumnsAreKeptAndResetToTheDefault()
        {
            HttpClient browser = await site.SignedIn();
            // Column ids are read from the master table rather than fixed, so the test follows
            // whatever ids the database holds.
            int Id(string name) => Convert.ToInt32(Api.Scalar("eservice_t1", "SELECT ColumnId FROM MstColumnMaster WHERE ColumnName = @N AND Type = 'eSlate'", ("@N", name)));
            // Collects the numeric ids of the items inside the named list, in page order.
            static string List(string html, string id) => string.Join(",", Regex.Matches(Regex.Match(html, $"<ul id=\"{id}\">(.*?)</ul>", RegexOptions.Singleline).Groups[1].Value, "id=\"(\\d+)\"").Select(m => m.Groups[1].Value));
            async Task<string> Dialog(string reset) => await (await WebSite.Post(browser, "/SchedulingSlate/LoadCustomizeGrid", new() { ["resetToDefault"] = reset })).Content.ReadAsStringAsync();
            string priority = Id("Priority").ToString(), status = Id("SegmentStatus").ToString(), order = Id("ServiceOrder").ToString(), customer = Id("Customer").ToString();
            try
            {
                HttpResponseMessage saved = await WebSite.Post(browser, "/SchedulingSlate/SaveCustomizeGrid", new()
                {
                    ["lstSegmentShow"] = $"{order},{priority},{status}", ["lstSegmentHidden"] = customer, ["resetToDefault"] = ""
                });
                // The answer is the count of columns saved: three shown plus one hidden.
                Assert.Equal("4", await saved.Content.ReadAsStringAsync());
                string arranged = await Dialog("");
                Assert.Equal($"{order},{priority},{status}", List(arranged, "lstSegmentShow"));
                Assert.StartsWith(customer, List(arranged, "lstSegmentHidden"));

                // Asking for the default shows Customer in the middle, which differs from the
                // saved arrangement, so the reset is visible.
                Assert.Equal($"{order},{customer},{status}", List(await Dialog("true"), "lstSegmentShow"));
                await WebSite.Post(browser, "/SchedulingSlate/SaveCustomizeGrid", new() { ["resetToDefault"] = "true" });
                Assert.Equal($"{order},{customer},{status}", List(await Dialog(""), "lstSegmentShow"));
            }
            finally
            {
                // Restores the default so the saved layout does not leak into other tests.
                await WebSite.Post(browser, "/SchedulingSlate/SaveCustomizeGrid", new() { ["resetToDefault"] = "true" });
            }
        }

        [Fact]
        public async Task TheAllocationFormAssignsTheSegmentsOfTheOrderToTheTechnician()
        {
            using AdminCentre centre = new AdminCentre();
            ErpRows erp = centre.Erp;
            // Adds a second segment to Order1 so the form has two to allocate.
            erp.Exec("INSERT INTO ServiceOrderSegment (Company, SONo, SOSNo, ServCntr, Status, EstHours, ActHours, SegmentDate) VALUES ('100', CONCAT(@C, 'SO1'), 2, @C, 'Open', 2, 0, '2031-03-01')");
            using Cleanup log = new Cleanup(() => Api.Scalar("eservice_t1", "DELETE FROM TrnAssignmentLog WHERE ServiceOrder LIKE CONCAT(@C, '%')", ("@C", erp.Centre)));
            HttpClient browser = await site.SignedIn();
            // The request as slate.js builds it: two hours of segments 1 and 2 on Monday 3 March 2031, in the technician's shift 1.
            object Segment(int sosNo) => new
            {
                SONo = erp.Order1, SOSNo = sosNo, EmpCode = erp.Tech, ServCntr = erp.Centre, ServCntrDesc = "Test centre", SDate = "2031-03-03T07:00:00", EDate = "2031-03-03T09:00:00",
                AssigDuration = 2, EstHours = 2, LineNo = 0, Shift = "1", EmpTimezone = "UTC", ExeServCntr = "", ExeServCntrDesc = ""
            };
            // Allocation by shift with a default duration of 2 hours. Past days and times are
            // allowed, and holidays, leave and week-offs are not.
            string request = JsonSerializer.Serialize(new
            {
                EmpCode = erp.Tech, ServCntr = erp.Centre, ServCntrDesc = "Test centre", Shift = "1", ShiftSDTime = "2031-03-03T07:00:00", ShiftEDTime = "2031-03-03T16:00:00", WeeklyOff = "",
                FromDate = "2031-03-03T07:00:00", DefaultAllocationDuration = 2, AllocationByShift = true, TechPanelView = "day", EmpTimezone = "UTC", AllocationOnHoliday = "false",
                AllocationOnEmpLeave = "false", AllocationOnWeekOff = "false", AllowPastTimeAlloc = "true", AllowPastDayAlloc = "true", CallFrom = "", InsertSOSReqLst = new[] { Segment(1), Segment(2) }
            });

            HttpResponseMessage allocated = await WebSite.Post(browser, "/SchedulingSlate/InsertSOSAssignment", new() { ["insertSOSReqList"] = request });
            Assert.Equal(2, JsonDocument.Parse(await allocated.Content.ReadAsStringAsync()).RootElement.GetProperty("dataInserted").GetInt32());
            // Both segments were requested for 07:00–09:00, but they are placed back to back from
            // the shift start: segment 1 at 07:00–09:00, segment 2 at 09:00–11:00.
            Assert.Equal("1 07:00-09:00,2 09:00-11:00", Api.Scalar("eservice_erp", @"SELECT GROUP_CONCAT(CONCAT(SOSNo, ' ', DATE_FORMAT(SDate, '%H:%i'), '-', DATE_FORMAT(EDate, '%H:%i')) ORDER BY SOSNo)
                FROM Assignment WHERE SONo = CONCAT(@C, 'SO1') AND EmpCode = CONCAT(@C, 'E1') AND SDate >= '2031-03-03'", ("@C", erp.Centre)));
        }

        [Fact]
        public async Task TheExecutingCentreInformationTellsWhichSegmentsWentToTheTechnician()
        {
            HttpClient browser = await site.SignedIn();
            // Uses literal codes only, so no rows are needed: the page renders from the request
            // alone.
            string request = JsonSerializer.Serialize(new
            {
                EmpCode = "E1", ServCntr = "SC1", ServCntrDesc = "North centre", CallFrom = "",
                InsertSOSReqLst = new[] { new { SONo = "SO1", SOSNo = 1, ExeServCntr = "SC2", ExeServCntrDesc = "South centre" }, new { SONo = "SO1", SOSNo = 2, ExeServCntr = "", ExeServCntrDesc = "" } }
            });
            string html = Regex.Replace(await (await WebSite.Post(browser, "/SchedulingSlate/GetExecutingSCInfo", new() { ["insertSOSReqList"] = request })).Content.ReadAsStringAsync(), @"\s+", " ");
            // A segment without an executing centre is listed with an empty cell and "Yes", and it
            // comes first.
            Assert.Matches("<td> SO1 - 2 </td> <td> </td> <td>E1</td> <td>North centre \\(SC1\\)</td> <td>Yes</td>", html);
            // A segment with its own executing centre shows that centre and "No".
            Assert.Matches("<td> SO1 - 1 </td> <td>South centre \\(SC2\\)</td> <td>E1</td> <td>North centre \\(SC1\\)</td> <td>No</td>", html);
        }
    }
}
