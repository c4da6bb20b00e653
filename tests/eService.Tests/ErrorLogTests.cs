/*
 * Tests the error-handling API against the tenant database. Each test creates exception rows
 * marked with its own random message, calls one endpoint, and checks both the response and the
 * rows. It then deletes every row with that message. Rows come either from the API itself or from
 * Log, which inserts straight into TrnExceptionHandling and returns the new id.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>The error log and the custom errors (api/ErrorHandling); each test works on logs of its own message.</summary>
    public class ErrorLogTests : IClassFixture<Api>
    {
        private readonly Api api;
        public ErrorLogTests(Api api) => this.api = api;

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own GUID-based message.
        /// Every query and cleanup filters on it, so rows of other tests or earlier runs don't
        /// match.
        /// </summary>
        private readonly string message = "Probe " + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Gets a signed-in client for each call, posts through the static Api.Post and returns the
        /// parsed JSON body.
        /// </summary>
        private async Task<JsonElement> Post(string path, object body) => await Api.Post(await api.SignedIn(), path, body);

        /// <summary>Logs an exception of the test's message at that time; its id.</summary>
        private int Log(string createdOn, string source = "Web") => Convert.ToInt32(Api.Scalar("eservice_t1",
            "INSERT INTO TrnExceptionHandling (ErrorId, Message, Source, ExceptionType, SystemErrorCode, CreatedBy, CreatedOn) VALUES (1, @M, @S, 'Exception', '999', 'admin', @On); SELECT LAST_INSERT_ID()",
            ("@M", message), ("@S", source), ("@On", createdOn)));

        [Fact]
        public async Task AnExceptionIsLoggedAndTheUserGetsTheCustomErrorOfItsCode()
        {
            // Posted through the instance Post without signing in. The body describes an exception
            // with ExceptionType MySqlException and SystemErrorCode 1062, and the assertion below
            // pairs that code with custom error 1001 and its description.
            JsonElement error = await api.Post("api/ErrorHandling/GetCustomError", new { TenantCode = "T1", CreatedBy = "admin", Source = "Web", Message = message, ExceptionType = "MySqlException", SystemErrorCode = "1062", CreatedOn = "2026-03-02T10:00:00" });
            Assert.Equal((1001, "A record with the same key exists already."), (error.GetProperty("errorCode").GetInt32(), error.GetProperty("errorDescription").GetString()));
            // The ErrorId stored under this message must equal the errorId in the response, which
            // shows that the call both logged the exception and answered with it.
            Assert.Equal(error.GetProperty("errorId").GetInt32(), Convert.ToInt32(Api.Scalar("eservice_t1", "SELECT ErrorId FROM TrnExceptionHandling WHERE Message = @M", ("@M", message))));
            Api.Scalar("eservice_t1", "DELETE FROM TrnExceptionHandling WHERE Message = @M", ("@M", message));
        }

        [Fact]
        public async Task TheLogsOfTheSearchComeAPageAtATimeInTheOrderAskedFor()
        {
            // The rows are inserted out of time order so the sort is really tested. Ascending by
            // CreatedOn gives Api (09:00), then Web (10:00), then Web (11:00).
            Log("2026-03-02 10:00:00", "Web");
            Log("2026-03-02 09:00:00", "Api");
            Log("2026-03-02 11:00:00", "Web");
            var request = new { PageIndex = 1, PageSize = 2, Sorting = "CreatedOn", SortOrder = "asc", SearchCriteria = new { TenantCode = "T1", CreatedBy = "admin", Message = message } };
            JsonElement page = await Post("api/ErrorHandling/getErrorLogs", request);
            // totalCount counts all three matches, not just the two rows on this page.
            Assert.Equal(3, page.GetProperty("totalCount").GetInt32());
            Assert.Equal(new[] { "Api", "Web" }, page.GetProperty("errorLogs").EnumerateArray().Select(l => l.GetProperty("source").GetString()));
            // PageIndex counts from 1: page 2 with size 2 holds only the third row, the 11:00 one.
            // Its createdOn comes back in ISO form with a T separator.
            JsonElement last = await Post("api/ErrorHandling/getErrorLogs", request with { PageIndex = 2 });
            Assert.Equal("2026-03-02T11:00:00", Assert.Single(last.GetProperty("errorLogs").EnumerateArray()).GetProperty("createdOn").GetString());
            Api.Scalar("eservice_t1", "DELETE FROM TrnExceptionHandling WHERE Message = @M", ("@M", message));
        }

        [Fact]
        public async Task ALogIsFoundByItsId()
        {
            int id = Log("2026-03-02 10:00:00");
            // LogId is sent as a string, not a number.
            JsonElement logs = await Post("api/ErrorHandling/getErrorLogsByLogId", new { TenantCode = "T1", CurrentUser = "admin", LogId = id.ToString() });
            Assert.Equal(message, Assert.Single(logs.GetProperty("errorLogs").EnumerateArray()).GetProperty("message").GetString());
            Api.Scalar("eservice_t1", "DELETE FROM TrnExceptionHandling WHERE Message = @M", ("@M", message));
        }

        [Fact]
        public async Task PurgingDeletesTheLogsOfThePeriod()
        {
            // A random offset of up to 500000 minutes (about 347 days) from a fixed base date
            // keeps this test's period apart from rows written by other runs.
            DateTime day = new DateTime(1990, 1, 1).AddMinutes(Random.Shared.Next(500000));
            Log(day.ToString("yyyy-MM-dd HH:mm:ss"));
            Log(day.AddSeconds(30).ToString("yyyy-MM-dd HH:mm:ss"));
            Log(day.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"));
            // The period runs from day to one minute later. The rows at +0s and +30s fall inside
            // it and the one at +5min does not, so 2 are purged and 1 remains.
            JsonElement purged = await Post("api/ErrorHandling/PurgeArchiveErrorLogs", new { SearchCriteria = new { TenantCode = "T1", CurrentUser = "admin", FromDate = day, ToDate = day.AddMinutes(1) } });
            Assert.Equal(2, purged.GetInt32());
            Assert.Equal(1L, Convert.ToInt64(Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM TrnExceptionHandling WHERE Message = @M", ("@M", message))));
            Api.Scalar("eservice_t1", "DELETE FROM TrnExceptionHandling WHERE Message = @M", ("@M", message));
        }
    }
}
