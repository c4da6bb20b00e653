/*
 * Drives the scheduling and auto-assignment endpoints end to end, then checks what they leave
 * behind: the ERP Assignment table, the tenant's TrnAssignmentLog and the MstSegmentData staging
 * row, plus outgoing mails and external requests. Each test builds a Rows, which wraps a fresh
 * ErpRows centre, seeds staging rows and posts through the signed-in client. It then compares rows
 * rendered as short strings with the centre code stripped out. Staging hours, log entries and
 * mails appear only after the response, so StagedOnce, LogOnce and the mail loop poll for up to
 * about ten seconds. Disposing Rows deletes the tenant rows first and the ERP rows last.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>
    /// The writing side of scheduling (api/Scheduling, api/AutoAssign) over the ERP stand-in and the
    /// tenant's assignment log and staging table: assign, manual and recurring assign, move and
    /// resize, unassign, external booking and auto-assignment.
    /// </summary>
    public class AssigningTests : IClassFixture<Api>
    {
        private readonly Api api;
        public AssigningTests(Api api) => this.api = api;

        /// <summary>
        /// Signs in through the shared fixture on every call and posts the body to the given path,
        /// returning the reply as a JsonElement.
        /// </summary>
        private async Task<JsonElement> Post(string path, object body) => await Api.Post(await api.SignedIn(), path, body);

        /// <summary>The centre's rows of ErpRows with its segments in staging, its assignment log and what the tests add; removed on dispose.</summary>
        private sealed class Rows : IDisposable
        {
            public readonly ErpRows Erp = new ErpRows();

            /// <summary>A staging row of the centre's segment (open, unless blocked).</summary>
            public void Staging(string order, int segment, double estHours, bool blocked = false) => Local(@"INSERT INTO MstSegmentData (Company, SONo, SOSNo, StatusCode, Status,
                    SDate, EDate, PrmsDate, ServCntr, ServPlanning, IsBlockedCredit, IsBlockedEstHdr, IsBlockedEstSeg, AllocatedTechCount, SegCreationDate, CreationDate, CreatedBy, CreatedOn,
                    IsMonthlyOrder, SchHours, EstHours) VALUES ('100', @Order, @Segment, 10, 'Open', UTC_DATE(), UTC_DATE(), UTC_DATE(), @C, '1900-01-01', @Blocked, 0, 0, 0, UTC_DATE(),
                    UTC_DATE(), 'test', UTC_TIMESTAMP(), 0, 0, @Est)", ("@Order", order), ("@Segment", segment), ("@Blocked", blocked), ("@Est", estHours));

            public object Local(string sql, params (string Name, object Value)[] parameters) =>
                Api.Scalar("eservice_t1", sql, parameters.Append(("@C", Erp.Centre)).ToArray());

            /// <summary>The log rows of the centre's orders as "segment/line employee action start-end".</summary>
            public string[] Log() => (Local(@"SELECT GROUP_CONCAT(CONCAT(l.SegmentNo, '/', l.LineNo, ' ', l.EmployeeCode, ' ', l.Action, ' ',
                    DATE_FORMAT(l.AssignmentStartDate, '%Y-%m-%d %H:%i'), '-', DATE_FORMAT(l.AssignmentEndDate, '%H:%i')) ORDER BY l.AssignmentLogId SEPARATOR '|')
                    FROM TrnAssignmentLog l WHERE l.ServiceOrder LIKE CONCAT(@C, '%')") as string ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Replace(Erp.Centre, "")).ToArray();

            /// <summary>The ERP lines of the order as "segment/line employee start-end hours".</summary>
            public string[] Lines(string order) => (Api.Scalar("eservice_erp", @"SELECT GROUP_CONCAT(CONCAT(a.SOSNo, '/', a.LineNo, ' ', a.EmpCode, ' ',
                    DATE_FORMAT(a.SDate, '%Y-%m-%d %H:%i'), '-', DATE_FORMAT(a.EDate, '%H:%i'), ' ', a.SchHours) ORDER BY a.SOSNo, a.LineNo SEPARATOR '|')
                    FROM Assignment a WHERE a.SONo = @Order", ("@Order", order)) as string ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Replace(Erp.Centre, "")).ToArray();

            public void Dispose()
            {
                // Tenant rows go first: the log and week shifts by code prefix and staging by
                // centre. Holidays created through the API are found by their mapping to the
                // centre and deleted together with the mapping in one multi-table DELETE.
                Local(@"DELETE FROM TrnAssignmentLog WHERE ServiceOrder LIKE CONCAT(@C, '%');
                    DELETE FROM MstSegmentData WHERE ServCntr = @C;
                    DELETE FROM EmployeeWeekShift WHERE EmployeeCode LIKE CONCAT(@C, '%');
                    DELETE h, m FROM MstOrgHoliday h JOIN MstOrgHolidayMapping m ON m.OrgHolidayId = h.OrgHolidayId WHERE m.ServiceCenter = @C;");
                // ErpRows.Dispose does not touch Equipment or TaskTimelog, so the rows the tests
                // add there are removed here, before the centre's own rows go.
                Erp.Exec(@"DELETE FROM Equipment WHERE UnitNo LIKE CONCAT(@C, '%');
                    DELETE FROM TaskTimelog WHERE ServiceOrder LIKE CONCAT(@C, '%');");
                Erp.Dispose();
            }
        }

        /// <summary>The staging row's scheduled hours and technician, once the background update wrote the hours.</summary>
        private static async Task<(double SchHours, string TechCode)> StagedOnce(Rows rows, string order, int segment, double schHours)
        {
            // Polls up to 50 times, 200 ms apart (about ten seconds), until SchHours equals the
            // expected total. The exact double comparison holds for totals such as 2, 5, 10 or
            // 11.5, which binary represents exactly.
            for (int attempt = 0; attempt < 50; attempt++)
            {
                object hours = rows.Local("SELECT SchHours FROM MstSegmentData WHERE SONo = @Order AND SOSNo = @Segment", ("@Order", order), ("@Segment", segment));
                if (Convert.ToDouble(hours) == schHours)
                {
                    // Once the hours match, waits another 300 ms before reading TechCode in a
                    // separate query, so the technician is not read in the same instant as the
                    // hours.
                    await Task.Delay(300);
                    return (schHours, (string)rows.Local("SELECT TechCode FROM MstSegmentData WHERE SONo = @Order AND SOSNo = @Segment", ("@Order", order), ("@Segment", segment)));
                }
                await Task.Delay(200);
            }
            // Throws rather than returning stale values, so a slow or missing update fails as a
            // timeout instead of as an unequal tuple.
            throw new TimeoutException("the staging row was not updated");
        }

        private static async Task<string[]> LogOnce(Rows rows, int count)
        {
            // Waits until the log holds at least count entries, checking up to 50 times 200 ms
            // apart. It then returns the log as it stands even if it stayed short, and the
            // caller's assertion reports the shortfall.
            for (int attempt = 0; attempt < 50 && rows.Log().Length < count; attempt++) await Task.Delay(200);
            return rows.Log();
        }

        /// <summary>
        /// Returns the order's notifications as "recipient: subject" joined by '|', or null when
        /// there are none. The pattern order/ matches subjects naming a segment of the order, as in
        /// order/1.
        /// </summary>
        private static string Mails(string order) => Api.Scalar("eservice_erp",
            "SELECT GROUP_CONCAT(CONCAT(NotificationTO, ': ', Subject) ORDER BY NotificationId SEPARATOR '|') FROM EToolsNotification WHERE Subject LIKE CONCAT('%', @Order, '/%')", ("@Order", order)) as string;

        [Fact]
        public async Task AssigningFillsTheShiftAroundTheTechniciansAssignmentsAndAsksBeforeAHoliday()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            // Segment 1 of order 1 is staged with 4 estimated hours, the amount the assignment
            // must place.
            rows.Staging(erp.Order1, 1, 4);
            // Tom works 07:00-16:00 in Berlin (UTC+1) on weekdays and is busy 10:00-12:00 on Monday 3 March 2031.
            erp.Exec("INSERT INTO Assignment (Company, SONo, SOSNo, LineNo, EmpCode, SDate, EDate, SchHours) VALUES ('100', CONCAT(@C, 'SO2'), 1, 2, CONCAT(@C, 'E1'), '2031-03-03 09:00', '2031-03-03 11:00', 2)");
            // Makes Tuesday 4 March 2031 a public holiday of this centre through the API;
            // Rows.Dispose removes it through its centre mapping.
            await Post("api/OrgHoliday/InsertOrgHoliday", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", HolidayName = erp.Centre, HolidayType = "Public", FromDate = "2031-03-04", ToDate = "2031-03-04", CommaSeperatedSC = erp.Centre });
            // Builds the InsertSOSReqList form field holding JSON: the week of 2 to 9 March 2031
            // with Monday-to-Friday shifts of 07:00-16:00 Berlin time, and one request line for
            // the given segment and start.
            object Request(int segment, DateTime start) => new Dictionary<string, string>
            {
                ["InsertSOSReqList"] = JsonSerializer.Serialize(new
                {
                    TenantCode = "T1", CurrentUser = "admin", UserName = "admin", Company = "100", ServCntr = erp.Centre, EmpCode = erp.Tech, EmpTimezone = "Europe/Berlin",
                    FromDate = new DateTime(2031, 3, 2), AllocationByShift = true, WeeklyOff = "Saturday,Sunday",
                    Shift = "00:00-00:00~07:00-16:00~07:00-16:00~07:00-16:00~07:00-16:00~07:00-16:00~00:00-00:00~00:00-00:00",
                    WeekDate = "2031-03-02~2031-03-03~2031-03-04~2031-03-05~2031-03-06~2031-03-07~2031-03-08~2031-03-09",
                    IsPendingNotification = "false", LaborRateTimeUnit = "hrs", TechPanelView = "week", CallFrom = "assign", ERPLanguage = "en-US",
                    InsertSOSReqLst = new[] { new { Company = "100", ServCntr = erp.Centre, SONo = erp.Order1, SOSNo = segment, EstHours = 4, SDate = start, EmpCode = erp.Tech } }
                })
            };

            // A start on the holiday gets a confirmation question instead of an assignment, and
            // dataInserted stays 0.
            JsonElement holiday = await Post("api/Scheduling/insertSOSAssignment", Request(2, new DateTime(2031, 3, 4, 8, 0, 0)));
            Assert.Equal((true, "Holiday", 0), (holiday.GetProperty("askHolidayConfirmation").GetBoolean(), holiday.GetProperty("holidayType").GetString(), holiday.GetProperty("dataInserted").GetInt32()));

            // A start in 2020 lies in the past, which the reply flags for confirmation.
            Assert.True((await Post("api/Scheduling/insertSOSAssignment", Request(2, new DateTime(2020, 3, 3, 8, 0, 0)))).GetProperty("askPastTimeAllocation").GetBoolean());

            // Start 08:00 on Monday 3 March with 4 hours: the shift ends at 15:00 UTC and the
            // existing 09:00-11:00 line blocks the middle. So 1 hour fits at 08:00-09:00 and the
            // other 3 at 11:00-14:00.
            JsonElement assigned = await Post("api/Scheduling/insertSOSAssignment", Request(1, new DateTime(2031, 3, 3, 8, 0, 0)));
            Assert.Equal(erp.Order1 + "-1", assigned.GetProperty("sosList").GetString());
            Assert.Equal(new[] { "1/1 E1 2026-03-02 08:00-14:00 6.00", "1/2 E1 2031-03-03 08:00-09:00 1.00", "1/3 E1 2031-03-03 11:00-14:00 3.00" }, rows.Lines(erp.Order1));
            Assert.Equal(new[] { "1/2 E1 Alloc 2031-03-03 08:00-09:00", "1/3 E1 Alloc 2031-03-03 11:00-14:00" }, rows.Log());
            // Staging reaches 10 hours, the seeded 6 plus the 1 and 3 just booked, with Tom as
            // technician.
            Assert.Equal((10.0, erp.Tech), await StagedOnce(rows, erp.Order1, 1, 10));
        }

        [Fact]
        public async Task ManualAndRecurringAssignmentsWriteEveryOccurrence()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            rows.Staging(erp.Order2, 1, 2);
            // Manual requests travel as JSON inside the ManualAllocation form field.
            object Request(object allocation) => new Dictionary<string, string> { ["ManualAllocation"] = JsonSerializer.Serialize(allocation) };
            // A single booking for Fred from 08:00 to 10:30 on 5 March 2031, so 2.5 hours, with
            // every recurrence field empty.
            var once = new
            {
                TenantCode = "T1", CurrentUser = "admin", UserName = "admin", ERPLanguage = "en-US", Timezone = "UTC", Company = "100", ServiceCenter = erp.Centre,
                Technicians = erp.Foreman + "||Fred Foreman", ServiceOrder = erp.Order2 + "||1||0||" + erp.Centre + "||C2||Customer Two||No",
                StartDate = "2031-03-05 08:00", EndDate = "2031-03-05 10:30", IsRecurrence = false, IsPendingNotification = "false",
                RecurrenceType = "", RepeatsIn = 0, RepeatWeekDays = "", StartTime = "", EndTime = "", Duration = "", RecurrenceStart = "", RecurrenceEnd = ""
            };
            Assert.Equal(erp.Order2 + "-1", (await Post("api/Scheduling/InsertManualSOSAssignment", Request(once))).GetString());
            // The same order for Tom, repeating every week on weekdays 1 and 3 from 10 to 19 March
            // 2031, one hour at 06:00. The expected lines below show occurrences on 10, 12, 17 and
            // 19 March.
            var weekly = once with
            {
                Technicians = erp.Tech + "||Tom Tech", IsRecurrence = true, RecurrenceType = "week", RepeatsIn = 1, RepeatWeekDays = "1,3", StartDate = "2031-03-10 06:00", EndDate = "2031-03-10 07:00",
                StartTime = "2031-03-10 06:00", EndTime = "2031-03-10 07:00", Duration = "1", RecurrenceStart = "2031-03-10", RecurrenceEnd = "2031-03-19"
            };
            Assert.Equal(erp.Order2 + "-1", (await Post("api/Scheduling/InsertManualSOSAssignment", Request(weekly))).GetString());
            // A recurrence that ends before it starts returns BlankDateAr; the Alloc count below
            // is still five, so this request wrote nothing.
            Assert.Equal("BlankDateAr", (await Post("api/Scheduling/InsertManualSOSAssignment", Request(weekly with { RecurrenceEnd = "2031-03-01" }))).GetString());

            Assert.Equal(new[] { "1/2 F1 2031-03-05 08:00-10:30 2.50", "1/3 E1 2031-03-10 06:00-07:00 1.00", "1/4 E1 2031-03-12 06:00-07:00 1.00", "1/5 E1 2031-03-17 06:00-07:00 1.00", "1/6 E1 2031-03-19 06:00-07:00 1.00" },
                rows.Lines(erp.Order2).Skip(1));
            Assert.Equal(5, rows.Log().Count(l => l.Contains(" Alloc ")));
            // 11.5 is the seeded 5 hours plus Fred's 2.5 plus four recurring single hours.
            Assert.Equal(11.5, (await StagedOnce(rows, erp.Order2, 1, 11.5)).SchHours);
        }

        [Fact]
        public async Task MovingLogsAReallocationAndResizingAStoppedTaskRebooksItsLabour()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            rows.Staging(erp.Order1, 1, 4);
            // Taken before any call, so ExternalRequestsSince below considers only requests made
            // from here on.
            DateTime since = DateTime.UtcNow;
            object Line(DateTime start, DateTime end, DateTime oldStart, DateTime oldEnd) => new
            {
                TenantCode = "T1", CurrentUser = "admin", UserName = "admin", Company = "100", ServCntr = erp.Centre, EmpTimezone = "UTC", IsPendingNotification = "false",
                SONo = erp.Order1, SOSNo = 1, LineNo = 1, EmpCode = erp.Foreman, SDate = start, EDate = end, OldSDate = oldStart, OldEDate = oldEnd
            };
            object Request(string callFrom, object line) => new
            {
                TenantCode = "T1", CurrentUser = "admin", EmpTimezone = "UTC", CallFrom = callFrom, AllowResizeOrder = "true", InsertSOSReqLst = new[] { line }
            };

            // Moves the seeded 2026-03-02 08:00-14:00 line to 3 March 2031, 08:00-10:00.
            JsonElement moved = await Post("api/Scheduling/updateSOSAssignment", Request("move",
                Line(new DateTime(2031, 3, 3, 8, 0, 0), new DateTime(2031, 3, 3, 10, 0, 0), new DateTime(2026, 3, 2, 8, 0, 0), new DateTime(2026, 3, 2, 14, 0, 0))));
            Assert.Equal(1, moved.GetProperty("dataInserted").GetInt32());
            // Without an earlier log of the line, the old times are logged first, under the new technician.
            Assert.Equal(new[] { "1/1 F1 Alloc 2026-03-02 08:00-14:00", "1/1 F1 Realloc 2031-03-03 08:00-10:00" }, await LogOnce(rows, 2));
            // Staging now holds 2 hours, because the moved line is the order's only one, and Fred
            // is its technician.
            Assert.Equal((2.0, erp.Foreman), await StagedOnce(rows, erp.Order1, 1, 2));

            // Labour booked on Fred's task from 08:00 to 09:30; with it, the following resize is
            // logged as a stopped order.
            erp.Exec(@"INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime, ServiceOrderNo, ServiceOrderSegmentNo)
                VALUES ('100', @C, CONCAT(@C, 'F1'), 'REP', '2031-03-03 08:00', '2031-03-03 09:30', CONCAT(@C, 'SO1'), '1')");
            // Stretches the line from 08:00-10:00 to 08:00-11:00.
            JsonElement resized = await Post("api/Scheduling/updateSOSAssignment", Request("resize",
                Line(new DateTime(2031, 3, 3, 8, 0, 0), new DateTime(2031, 3, 3, 11, 0, 0), new DateTime(2031, 3, 3, 8, 0, 0), new DateTime(2031, 3, 3, 10, 0, 0))));
            Assert.Equal(1, resized.GetProperty("dataInserted").GetInt32());
            Assert.Equal("1/1 F1 Stopped order resized 2031-03-03 08:00-11:00", (await LogOnce(rows, 3))[2]);
            Assert.Equal(new[] { "1/1 F1 2031-03-03 08:00-11:00 3.00" }, rows.Lines(erp.Order1));
            // Exactly one outgoing request to /bde since the test began must exist. It carries
            // company 100 in its query and the new end time in day-month-year form in its body.
            JsonElement booking = Api.ExternalRequestsSince(since).Single(r => r.GetProperty("path").GetString() == "/bde");
            Assert.Equal("?company=100", booking.GetProperty("query").GetString());
            Assert.Contains("<scheduledEndTime>03-03-2031 11:00:00</scheduledEndTime>", booking.GetProperty("body").GetString());
        }

        [Fact]
        public async Task UnassigningLogsTheRemovalUpdatesStagingAndTellsTheTechnician()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            rows.Staging(erp.Order2, 1, 2);
            // A second line, 1/2, for Tom on 4 March 2031 from 08:00 to 10:00, to be removed.
            erp.Exec("INSERT INTO Assignment (Company, SONo, SOSNo, LineNo, EmpCode, SDate, EDate, SchHours) VALUES ('100', CONCAT(@C, 'SO2'), 1, 2, CONCAT(@C, 'E1'), '2031-03-04 08:00', '2031-03-04 10:00', 2)");
            object Request(int line) => new Dictionary<string, string>
            {
                ["InsertSOSReq"] = JsonSerializer.Serialize(new
                {
                    TenantCode = "T1", CurrentUser = "admin", UserName = "admin", Company = "100", ServCntr = erp.Centre, EmpTimezone = "UTC", IsPendingNotification = "false",
                    SONo = erp.Order2, SOSNo = 1, LineNo = line, EmpCode = erp.Tech, SDate = new DateTime(2031, 3, 4, 8, 0, 0), EDate = new DateTime(2031, 3, 4, 10, 0, 0)
                })
            };

            Assert.Equal(0, (await Post("api/Scheduling/deallocateSOS", Request(9))).GetInt32());
            Assert.Equal(1, (await Post("api/Scheduling/deallocateSOS", Request(2))).GetInt32());
            Assert.Equal(new[] { "1/1 E1 2026-03-02 12:00-17:00 5.00" }, rows.Lines(erp.Order2));
            Assert.Equal(new[] { "1/2 E1 Dealloc 2031-03-04 08:00-10:00" }, await LogOnce(rows, 1));
            // Staging drops to the 5 hours of that remaining line.
            Assert.Equal((5.0, erp.Tech), await StagedOnce(rows, erp.Order2, 1, 5));
            string notice = "tom@test.local: Service order " + erp.Order2 + "/1 is no longer assigned to you";
            // Polls for up to about ten seconds until Tom's notice appears; the ?? "" covers the
            // null Mails returns while no notification exists.
            for (int attempt = 0; attempt < 50 && !(Mails(erp.Order2) ?? "").Contains(notice); attempt++) await Task.Delay(200);
            Assert.Contains(notice, Mails(erp.Order2));
        }

        [Fact]
        public async Task AnExternalBookingTakesTheSegmentsThatMayBeBooked()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            rows.Staging(erp.Order1, 1, 4);
            // Segment 2 is staged with IsBlockedCredit set, so booking it must fail.
            rows.Staging(erp.Order1, 2, 2, blocked: true);
            // Tom works 08:00-17:00 every day of the weeks of yesterday and of the week after.
            rows.Local(@"INSERT INTO EmployeeWeekShift SELECT '100', @E, UTC_DATE() - INTERVAL 1 DAY - INTERVAL WEEKDAY(UTC_DATE() - INTERVAL 1 DAY) DAY + INTERVAL n.Days DAY, 'Day',
                '08:00-17:00~08:00-17:00~08:00-17:00~08:00-17:00~08:00-17:00~08:00-17:00~08:00-17:00', '' FROM (SELECT 0 AS Days UNION SELECT 7) n", ("@E", erp.Tech));
            // Books both segments for Tom from source EXT as a standard allocation, with
            // notification on.
            JsonElement replies = await Post("api/Scheduling/InsertAssignments", new
            {
                CompanyNo = "100", ServiceCenterCode = erp.Centre, WorkOrderNo = erp.Order1, Segments = new[] { "1", "2" }, TimeZone = "UTC", TechnicianCode = erp.Tech,
                CreatedBy = "admin", Source = "EXT", ErpDataLang = "en-US", SendNotification = "true", IsStandardAlloc = "true", TenantCode = "T1"
            });
            // Replies are reduced to distinct segment-status-message strings, so segment 1 may
            // reply once per booked line. The blocked segment 2 is expected first.
            Assert.Equal(new[] { "2 Failure BLOCKED_ORDER_NOT_ALLOWED", "1 Success " }, replies.EnumerateArray().Select(r =>
                r.GetProperty("segment").GetString() + " " + r.GetProperty("assignmentStatus").GetString() + " " + r.GetProperty("validationMessage").GetString()).Distinct());
            // Four hours within his shift from now on, in one line or two.
            string[] booked = rows.Lines(erp.Order1).Where(l => !l.Contains("2026-03-02")).ToArray();
            // The last field of each line is its hours, parsed with invariant culture for the dot.
            // They must add up to the 4 estimated hours.
            Assert.Equal(4.0, booked.Sum(l => double.Parse(l.Split(' ')[^1], System.Globalization.CultureInfo.InvariantCulture)));
            // The fourth field is "HH:mm-HH:mm". Because both strings have a fixed width, an
            // ordinal comparison of its start with 08:00 shows that no line begins before the
            // shift.
            Assert.All(booked, l => Assert.InRange(string.CompareOrdinal(l.Split(' ')[3].Split('-')[0], "08:00"), 0, int.MaxValue));
            // The assignmentDate of the first successful reply must equal the date and start of
            // the first booked line.
            Assert.Equal(replies.EnumerateArray().First(r => r.GetProperty("assignmentStatus").GetString() == "Success").GetProperty("assignmentDate").GetDateTime().ToString("yyyy-MM-dd HH:mm"), booked[0].Split(' ')[2] + " " + booked[0].Split(' ')[3].Split('-')[0]);
            // Each booked line has exactly one Alloc log entry for Tom.
            Assert.Equal(booked.Length, (await LogOnce(rows, booked.Length)).Count(l => l.Contains(" E1 Alloc ")));
        }

        [Fact]
        public async Task AutoAssignmentProposesTheNearbyTechnicianAndConfirmationBooksIt()
        {
            using Rows rows = new Rows();
            ErpRows erp = rows.Erp;
            // A new segment of order 1 on unit U1 far out at sea, with Tom beside it.
            erp.Exec(@"INSERT INTO ServiceOrderSegment (Company, SONo, SOSNo, ServCntr, Status, UnitNo, Priority, EstHours, SegmentDate) VALUES ('100', CONCAT(@C, 'SO1'), 3, @C, 'Open', CONCAT(@C, 'U1'), 1, 2, UTC_TIMESTAMP());
                INSERT INTO Equipment (Company, UnitNo, Lat, `Long`, EquipAddr, GPSLastUpdate) VALUES ('100', CONCAT(@C, 'U1'), -45, 170, 'Quay 1', UTC_TIMESTAMP());
                UPDATE Employee SET Lat = -45.01, `Long` = 170.01, LocationUpdatedOn = UTC_TIMESTAMP() WHERE EmpCode = CONCAT(@C, 'E1');");
            // Shared tenant, user and company fields, copied into a new dictionary for each
            // request.
            var request = new Dictionary<string, string> { ["TenantCode"] = "T1", ["CurrentUser"] = "admin", ["Company"] = "100" };

            // With EnableAllocations false the endpoint only proposes, which is why segment 3 has
            // no line yet.
            JsonElement proposals = await Post("api/AutoAssign/AutoScheduleTechnicians", new Dictionary<string, string>(request) { ["EnableAllocations"] = "false" });
            JsonElement proposal = Assert.Single(proposals.EnumerateArray(), p => p.GetProperty("soNo").GetString() == erp.Order1);
            // The single proposal for order 1 names segment 3, Tom, the nearby reason and 1 hour
            // of work.
            Assert.Equal((3, erp.Tech, "Technician & Machine Nearby", 1.0), (proposal.GetProperty("sosNo").GetInt32(), proposal.GetProperty("empCode").GetString(),
                proposal.GetProperty("reason").GetString(), proposal.GetProperty("actHours").GetDouble()));
            Assert.Empty(rows.Lines(erp.Order1).Where(l => l.StartsWith("3/")));

            // Confirms by sending the proposal back unchanged as the only element of a JSON array.
            JsonElement confirmed = await Post("api/AutoAssign/ConfirmAssignments", new Dictionary<string, string>(request) { ["EmpAssignment"] = "[" + proposal.GetRawText() + "]" });
            Assert.Equal(1, Assert.Single(confirmed.EnumerateArray()).GetProperty("lineNo").GetInt32());
            DateTime start = proposal.GetProperty("sDate").GetDateTime();
            Assert.Equal("3/1 E1 " + start.ToString("yyyy-MM-dd HH:mm") + "-" + start.AddHours(1).ToString("HH:mm") + " 1.00", Assert.Single(rows.Lines(erp.Order1), l => l.StartsWith("3/")));
            Assert.Contains("3/1 E1 Alloc " + start.ToString("yyyy-MM-dd HH:mm") + "-" + start.AddHours(1).ToString("HH:mm"), await LogOnce(rows, 1));
        }
    }
}
