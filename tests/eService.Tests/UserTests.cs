/*
 * Exercises sign-in and user administration through the API: anonymous requests through
 * `api.Client`, authorized ones through the client that `api.SignedIn` returns, and mail reads
 * through `Api.MailsSince`. Users and passwords are set up either directly in the `eservice_t1`
 * database or through the endpoints themselves. Tests that change shared state, such as admin's
 * password, restore it in `finally`. One-time passwords and reset links are read from the mails
 * sent after a start time, and mails already present at that time are excluded.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace eService.Tests
{
    /// <summary>Signing in (password, OTP, reset mail) and the user administration.</summary>
    public class UserTests : IClassFixture<Api>
    {
        private readonly Api api;
        public UserTests(Api api) => this.api = api;

        [Fact]
        public async Task TheTokenOfALoginOpensTheAuthorizedActions()
        {
            // Without a token the menu endpoint answers 401; the same URL succeeds once signed in.
            Assert.Equal(HttpStatusCode.Unauthorized, (await api.Client.GetAsync("api/Menu/getMenus/T1/admin")).StatusCode);
            HttpClient signedIn = await api.SignedIn();

            // For admin in T1, the first menu returned is the scheduling slate.
            JsonElement menus = await signedIn.GetFromJsonAsync<JsonElement>("api/Menu/getMenus/T1/admin");
            Assert.Equal("SCHSLATE", menus[0].GetProperty("menuCode").GetString());
            JsonElement enums = await signedIn.GetFromJsonAsync<JsonElement>("api/EnumData/GetEnumDetails/T1/admin");
            Assert.Contains(enums.EnumerateArray(), e => e.GetProperty("key").GetString() == "MaxSizeOfImage");
            // The body is serialized with `Api.AsWritten`, and the response is checked as raw text
            // for the culture code.
            HttpResponseMessage cultures = await signedIn.PostAsJsonAsync("api/Culture/GetAllCulture", new { TenantCode = "T1", CurrentUser = "admin" }, Api.AsWritten);
            Assert.Contains("en-US", await cultures.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "Admin@123")]
        public async Task AWrongPasswordOrNoUserNameIsRefused(string userName, string password)
        {
            // Both cases must give 401: a wrong password for an existing user, and a right
            // password with an empty user name.
            HttpResponseMessage response = await api.Client.PostAsJsonAsync("api/User/ValidateUser", new { UserName = userName, Password = password, TenantCode = "T1", OTP = "" }, Api.AsWritten);
            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }

        [Fact]
        public async Task AUserIsListedEditedAndDeleted()
        {
            // A unique name, such as "tech" followed by the first 8 hex digits of a GUID, gives
            // "tech3f9a1c2b". `SearchCriteria` therefore matches only this user, and
            // `Assert.Single` holds even when other users exist.
            string name = "tech" + Guid.NewGuid().ToString("N")[..8];
            // The user is inserted straight into the tenant database; `RETURNING UserId` yields
            // the new id used in every later call. The password 'x' is never used to sign in.
            int userId = Convert.ToInt32(Api.Scalar("eservice_t1", "INSERT INTO MstUser (UserName, Password, Email, Culture, TimeZone, IsActive, IsDelete, DeletedDate, CreatedBy, CreatedOn) VALUES (@Name, 'x', 'tech@test.local', 'en-US', 'UTC', 1, 0, '1900-01-01', 'test', UTC_TIMESTAMP()) RETURNING UserId", ("@Name", name)));
            HttpClient signedIn = await api.SignedIn();
            // This helper parses the body as JSON without checking the status code, so a failing
            // call only shows up in the assertions that follow.
            async Task<JsonElement> Post(string path, object body) => await (await signedIn.PostAsJsonAsync(path, body, Api.AsWritten)).Content.ReadFromJsonAsync<JsonElement>();

            JsonElement users = await Post("api/User/GetAllUsers", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "50", SearchCriteria = name, IsSuperAdmin = "true" });
            Assert.Equal(userId, Assert.Single(users.EnumerateArray()).GetProperty("userId").GetInt32());

            // `UserData`, `LstObject` and `UserRole` are JSON strings nested in the form body. The
            // edit changes only the email, which is then read back.
            string userData = JsonSerializer.Serialize(new { UserId = userId, UserName = name, TenantCode = "T1", Email = "tech@new.local", Culture = "de-DE", TimeZone = "UTC", IsActive = true, DefaultCompany = "100", DefaultServCenter = "SC1", ModifiedBy = "admin" });
            await Post("api/User/Edit", new { TenantCode = "T1", CurrentUser = "admin", Shift = "Day", UserData = userData, LstObject = "[{\"Company\":\"100\",\"ServiceCenter\":\"SC1\"}]", UserRole = "[]" });
            JsonElement edited = await Post("api/User/GetUserById", new { TenantCode = "T1", CurrentUser = "admin", UserId = userId.ToString(), CheckUserPrincipleName = "false" });
            Assert.Equal("tech@new.local", edited.GetProperty("email").GetString());

            // After the delete, the same search returns no rows: a deleted user is no longer
            // listed.
            await Post("api/User/DeleteUser", new { TenantCode = "T1", CurrentUser = "admin", UserId = userId.ToString(), DeleteDate = "2026-12-13" });
            users = await Post("api/User/GetAllUsers", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "50", SearchCriteria = name, IsSuperAdmin = "true" });
            Assert.Empty(users.EnumerateArray());
        }

        [Fact]
        public async Task AnOtpMailedToTheSuperUserSignsHimInOnce()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // An OTP mailed just before (within the second) is not this one.
            HashSet<string> earlier = Api.MailsSince(since).ToHashSet();
            var otpUser = new { TenantCode = "T1", CurrentUser = "otpadmin", UserName = "otpadmin", Email = "otpadmin@eservice.local" };
            Assert.True((await api.Post("api/User/GenerateOTP", otpUser)).GetBoolean());
            // The code is the six digits after "password is" in the first new mail that contains
            // them; mails in `earlier` are skipped.
            string otp = await Api.Eventually(() => Api.MailsSince(since).Except(earlier).Select(mail => Regex.Match(mail, @"password is (\d{6})").Groups[1].Value).FirstOrDefault(code => code != ""));

            var login = new { UserName = "otpadmin", Password = "", Email = "otpadmin@eservice.local", OTP = otp, TenantCode = "T1" };
            // The first use of the OTP signs in and returns the user name. The identical second
            // request on the next line gets 401, so the OTP is accepted once.
            Assert.Equal("otpadmin", (await api.Post("api/User/ValidateUser", login)).GetProperty("userName").GetString());
            Assert.Equal(HttpStatusCode.Unauthorized, (await api.Client.PostAsJsonAsync("api/User/ValidateUser", login, Api.AsWritten)).StatusCode);
        }

        [Fact]
        public async Task TheResetPasswordMailCarriesTheLinkAndTheNewPasswordIsSet()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            await api.Post("api/User/SendUserMail", new { TenantCode = "T1", UserId = "1", UserName = "admin", ToMail = "admin@eservice.local", Link = "http://127.0.0.1/Login/ResetPassword" });
            // The mail must contain both the "Set your password" text and the link extended with a
            // `userId` query.
            Assert.NotNull(await Api.Eventually(() => Api.MailsSince(since).FirstOrDefault(mail => mail.Contains("Set your password") && mail.Contains("ResetPassword?userId="))));

            try
            {
                await api.Post("api/User/UpdateNewPassword", new { TenantCode = "T1", UserId = "1", NewPassword = "Changed@1" });
                Assert.Equal("admin", (await api.Post("api/User/ValidateUser", new { UserName = "admin", Password = "Changed@1", TenantCode = "T1" })).GetProperty("userName").GetString());
            }
            finally
            {
                // Restores admin's original password even when the sign-in check fails, so later
                // sign-ins with Admin@123 keep working.
                await api.Post("api/User/UpdateNewPassword", new { TenantCode = "T1", UserId = "1", NewPassword = "Admin@123" });
            }
        }
    }
}
