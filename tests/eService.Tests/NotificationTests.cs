/*
 * Tests the notification endpoints end to end. It checks saved rows in the eservice_t1 and
 * eservice_erp databases and outgoing requests through Api.ExternalRequestsSince. The rule and
 * template tests work on company 200, module 2, and first soft-delete earlier rows so that
 * duplicate checks and lookups start clean. The assignment tests build their data with
 * NewAssignment, then add allocation log rows with Pending, and then send with SendRequest, whose
 * dates match those rows. Remove, used with using, deletes the data again. Mail sent in the
 * background is polled through Api.Eventually instead of being read once.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>
    /// Notification rules and templates, the admin's notice, the test SMS and pushes, the pending
    /// queue and the notice of an assignment. Mail of a notice goes to the eTools queue
    /// (eservice_erp.EToolsNotification), SMS and push to the outside-services stand-in.
    /// </summary>
    public class NotificationTests : IClassFixture<Api>
    {
        private readonly Api api;
        public NotificationTests(Api api) => this.api = api;

        [Fact]
        public async Task ARuleIsSavedOnceEditedCopiedAndDeleted()
        {
            Api.Scalar("eservice_t1", "UPDATE TrnNotifSetup SET IsDelete = 1 WHERE Company = '200' AND ModuleId = 2");
            HttpClient client = await api.SignedIn();
            var request = new { TenantCode = "T1", CurrentUser = "admin" };

            JsonElement form = await Api.PostOrDefault(client, "api/NotificationSetUp/Add", new { TenantCode = "T1", CurrentUser = "admin", Company = "200" });
            Assert.Contains(form.GetProperty("serviceCenters").EnumerateArray(), s => s.GetProperty("value").GetString() == "SC3");
            // The new-rule form offers three advanced rows of recipients.
            Assert.Equal(3, form.GetProperty("listNotifAdv").GetArrayLength());
            JsonElement actions = await Api.PostOrDefault(client, "api/NotificationSetUp/GetAction", new { TenantCode = "T1", CurrentUser = "admin", ModuleId = "1" });
            Assert.Contains(actions.GetProperty("actions").EnumerateArray(), a => a.GetProperty("text").GetString() == "Allocation");

            var rule = new
            {
                NotifSetUpId = 0, TenantCode = "T1", CreatedBy = "admin", Company = "200", ServiceCenter = "SC3", ModuleId = 2, ActionId = 1,
                EmailGenTo = "sc3@eservice.local", IsDefault = false,
                ListNotifAdv = new[]
                {
                    new { SendToId = 2, Email = "Immediate", SMS = "Delayed", SMSTime = "01:30", IsEnable = true },
                    new { SendToId = 3, Email = "Immediate", SMS = "", SMSTime = "", IsEnable = false }
                }
            };
            // The rule travels as a JSON string inside the NotificationSetUp field, not as nested
            // JSON.
            JsonElement saved = await Api.PostOrDefault(client, "api/NotificationSetUp/Save", new { NotificationSetUp = JsonSerializer.Serialize(rule) });
            int id = saved.GetProperty("notifSetUpId").GetInt32();
            Assert.False(saved.GetProperty("chkDuplicateRecord").GetBoolean());
            // The same company, centre, module and action again: refused, nothing stored.
            JsonElement again = await Api.PostOrDefault(client, "api/NotificationSetUp/Save", new { NotificationSetUp = JsonSerializer.Serialize(rule) });
            Assert.True(again.GetProperty("chkDuplicateRecord").GetBoolean());

            JsonElement list = await Api.PostOrDefault(client, "api/NotificationSetUp/GetNotifList", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "10", SearchCriteria = "SC3" });
            // SearchCriteria "SC3" narrows the list. Single fails if the refused duplicate had
            // been stored after all.
            JsonElement listed = Assert.Single(list.EnumerateArray(), n => n.GetProperty("moduleId").GetInt32() == 2);
            Assert.Equal("Allocation", listed.GetProperty("actionName").GetString());

            JsonElement edited = await Api.PostOrDefault(client, "api/NotificationSetUp/Edit", new { TenantCode = "T1", CurrentUser = "admin", NotifSetUpId = id.ToString() });
            // Edit returns the advanced rows as saved: recipient 2 is enabled with SMS time 01:30,
            // and recipient 3 is disabled.
            JsonElement employee = edited.GetProperty("listNotifAdv").EnumerateArray().Single(a => a.GetProperty("sendToId").GetInt32() == 2);
            Assert.True(employee.GetProperty("isEnable").GetBoolean());
            Assert.Equal("01:30", employee.GetProperty("smsTime").GetString());
            Assert.False(edited.GetProperty("listNotifAdv").EnumerateArray().Single(a => a.GetProperty("sendToId").GetInt32() == 3).GetProperty("isEnable").GetBoolean());

            // The update sends only recipient 1 in ListNotifAdv.
            var changed = new { rule.TenantCode, rule.CreatedBy, ModifiedBy = "admin", NotifSetUpId = id, rule.Company, rule.ServiceCenter, rule.ModuleId, rule.ActionId, EmailGenTo = "new@eservice.local", rule.IsDefault, ListNotifAdv = new[] { new { SendToId = 1, Email = "Immediate", SMS = "", SMSTime = "", IsEnable = true } } };
            await Api.PostOrDefault(client, "api/NotificationSetUp/Update", new { NotificationSetUp = JsonSerializer.Serialize(changed) });
            Assert.Equal("new@eservice.local", Api.Scalar("eservice_t1", "SELECT EmailGenTo FROM TrnNotifSetup WHERE NotifSetupId = @Id", ("@Id", id)));
            // GROUP_CONCAT gives "1", so the update replaced the advanced rows instead of adding
            // to them.
            Assert.Equal("1", Convert.ToString(Api.Scalar("eservice_t1", "SELECT GROUP_CONCAT(SendToId) FROM TrnNotifSetupAdvanced WHERE NotifSetupId = @Id", ("@Id", id))));

            await Api.PostOrDefault(client, "api/NotificationSetUp/CopyNotification", new { TenantCode = "T1", CurrentUser = "admin", NotifSetUpId = id.ToString(), Company = "200", ServiceCenter = "all" });
            // The copy to service centre "all" is found by its keys. The soft-delete at the start
            // keeps older copies from matching.
            object copy = Api.Scalar("eservice_t1", "SELECT NotifSetupId FROM TrnNotifSetup WHERE Company = '200' AND ServiceCenter = 'all' AND ModuleId = 2 AND IsDelete = 0");
            // The copy carries the updated advanced row for recipient 1.
            Assert.Equal(1L, Api.Scalar("eservice_t1", "SELECT COUNT(*) FROM TrnNotifSetupAdvanced WHERE NotifSetupId = @Id AND SendToId = 1", ("@Id", copy)));

            await Api.PostOrDefault(client, "api/NotificationSetUp/Delete", new { TenantCode = "T1", CurrentUser = "admin", NotifSetUpId = id.ToString() });
            // The copy is deleted too, or the check below would still find a module-2 rule of
            // company 200.
            await Api.PostOrDefault(client, "api/NotificationSetUp/Delete", new { TenantCode = "T1", CurrentUser = "admin", NotifSetUpId = Convert.ToString(copy) });
            list = await Api.PostOrDefault(client, "api/NotificationSetUp/GetNotifList", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "10", SearchCriteria = "200" });
            Assert.DoesNotContain(list.EnumerateArray(), n => n.GetProperty("moduleId").GetInt32() == 2);
        }

        [Fact]
        public async Task ATemplateIsSavedOnceEditedAndDeleted()
        {
            // Soft-deletes earlier templates of company 200 module 2 for the same reason as the
            // rules test.
            Api.Scalar("eservice_t1", "UPDATE TrnNotifTemplateSetup SET IsDelete = 1 WHERE Company = '200' AND ModuleId = 2");
            HttpClient client = await api.SignedIn();

            JsonElement form = await Api.PostOrDefault(client, "api/TemplateSetUp/Add", new { TenantCode = "T1", CurrentUser = "admin", Company = "200" });
            Assert.Contains(form.GetProperty("languages").EnumerateArray(), l => l.GetProperty("value").GetString() == "de-DE");
            // Device types come in the order android, then ios.
            Assert.Equal(new[] { "android", "ios" }, form.GetProperty("deviceTypes").EnumerateArray().Select(d => d.GetProperty("text").GetString()));
            JsonElement actions = await Api.PostOrDefault(client, "api/TemplateSetUp/GetAction", new { TenantCode = "T1", CurrentUser = "admin", ModuleId = "1" });
            Assert.Contains(actions.GetProperty("actions").EnumerateArray(), a => a.GetProperty("value").GetString() == "2");
            JsonElement attributes = await Api.PostOrDefault(client, "api/TemplateSetUp/GetTemplateAttributes", new { TenantCode = "T1", CurrentUser = "admin", ActionId = "1", Type = "email", IsSummarized = "false" });
            // These are the attributes for email templates of action 1, not summarised.
            Assert.Contains(attributes.GetProperty("tempAttrib").EnumerateArray(), a => a.GetProperty("attributeValue").GetString() == "<%StartTime%>");

            var template = new
            {
                TemplateSetUpId = 0, TenantCode = "T1", CurrentUser = "admin", Company = "200", ServiceCenter = "SC3", ModuleId = 2, ActionId = 1, Type = "push", DeviceId = 2,
                LanguageCode = "de-DE", SendToId = 2, Subject = "Zuweisung", AndroidTemplate = (string)null, IOSTemplate = "{\"notification\":{\"body\":\"Auftrag <%SO%>\"}}"
            };
            JsonElement saved = await Api.PostOrDefault(client, "api/TemplateSetUp/Save", new { TemplateSetUp = JsonSerializer.Serialize(template) });
            int id = saved.GetProperty("templateSetUpId").GetInt32();
            // The same keys again: refused, nothing stored.
            Assert.True((await Api.PostOrDefault(client, "api/TemplateSetUp/Save", new { TemplateSetUp = JsonSerializer.Serialize(template) })).GetProperty("chkDuplicateRecord").GetBoolean());

            JsonElement list = await Api.PostOrDefault(client, "api/TemplateSetUp/GetTemplatesList", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "10", SearchCriteria = "Zuweisung" });
            Assert.Equal("ios", Assert.Single(list.EnumerateArray(), t => t.GetProperty("templateSetUpId").GetInt32() == id).GetProperty("deviceText").GetString());
            JsonElement edited = await Api.PostOrDefault(client, "api/TemplateSetUp/Edit", new { TenantCode = "T1", CurrentUser = "admin", TemplateSetUpId = id.ToString() });
            // Edit returns the iOS template unchanged.
            Assert.Equal(template.IOSTemplate, edited.GetProperty("iosTemplate").GetString());

            // The update turns the template into an SMS: Type "sms", DeviceId 0 and a
            // TemplateBody.
            var changed = new { template.TenantCode, template.CurrentUser, TemplateSetUpId = id, template.Company, template.ServiceCenter, template.ModuleId, template.ActionId, Type = "sms", DeviceId = 0, template.LanguageCode, template.SendToId, Subject = "Zuweisung", TemplateBody = "Auftrag <%ServiceOrderNumber%>" };
            await Api.PostOrDefault(client, "api/TemplateSetUp/Update", new { TemplateSetUp = JsonSerializer.Serialize(changed) });
            // The same row is now stored with Type 'sms', and the new text is in Body.
            Assert.Equal("Auftrag <%ServiceOrderNumber%>", Api.Scalar("eservice_t1", "SELECT Body FROM TrnNotifTemplateSetup WHERE TemplateSetupId = @Id AND Type = 'sms'", ("@Id", id)));

            await Api.PostOrDefault(client, "api/TemplateSetUp/Delete", new { TenantCode = "T1", CurrentUser = "admin", TemplateSetUpId = id.ToString() });
            list = await Api.PostOrDefault(client, "api/TemplateSetUp/GetTemplatesList", new { TenantCode = "T1", CurrentUser = "admin", PageIndex = "1", PageSize = "10", SearchCriteria = "Zuweisung" });
            Assert.DoesNotContain(list.EnumerateArray(), t => t.GetProperty("templateSetUpId").GetInt32() == id);
        }

        [Fact]
        public async Task TheAdminsNoticeIsQueuedAsMailAndSentAsSms()
        {
            HttpClient client = await api.SignedIn();
            // A unique user name lets the mail and SMS of this test be told apart from others.
            string user = "user" + Guid.NewGuid().ToString("N")[..8];
            // The search window reaches back one second before now.
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // callFor picks the channel. toAddr and ccAddr are mail addresses or phone numbers,
            // depending on the channel.
            object Notice(string callFor, string to, string cc) => new
            {
                TenantCode = "T1", CurrentUser = "admin", UserId = "1", UserName = user, Company = "100", ServiceCenter = "SC1", FunctionalPoints = "3", Module = "1",
                SendTo = "1", Culture = "en-US", link = "http://127.0.0.1/Login/ResetPassword?u=" + user, toAddr = to, ccAddr = cc, callFor
            };

            await Api.PostOrDefault(client, "api/Notification/SendNotification", Notice("email", user + "@eservice.local", "boss@eservice.local"));
            // The mail is queued with subject "Set your password", with the cc address in
            // NotificationCC and a body greeting the user.
            Assert.Equal("Set your password|boss@eservice.local", Api.Scalar("eservice_erp", "SELECT CONCAT(Subject, '|', NotificationCC) FROM EToolsNotification WHERE NotificationTO = @To AND Body LIKE CONCAT('%Dear ', @User, '%')", ("@To", user + "@eservice.local"), ("@User", user)));

            await Api.PostOrDefault(client, "api/Notification/SendNotification", Notice("sms", "+4917010001", "+4917010002"));
            JsonElement sms = Assert.Single(Api.ExternalRequestsSince(since), r => r.GetProperty("path").GetString() == "/sms" && r.GetProperty("body").GetString().Contains(user));
            // A single SMS request goes to both the to and the cc number, in that order.
            Assert.Equal(new[] { "+4917010001", "+4917010002" }, JsonSerializer.Deserialize<JsonElement>(sms.GetProperty("body").GetString()).GetProperty("to").EnumerateArray().Select(n => n.GetString()));

            // The channel must be written in lower case: "Email" sends nothing.
            await Api.PostOrDefault(client, "api/Notification/SendNotification", Notice("Email", "other" + user + "@eservice.local", ""));
            // No queue row exists for the capitalised channel.
            Assert.Equal(0L, Api.Scalar("eservice_erp", "SELECT COUNT(*) FROM EToolsNotification WHERE NotificationTO = @To", ("@To", "other" + user + "@eservice.local")));
        }

        [Fact]
        public async Task ATestSmsGoesToEveryNumberOfTheList()
        {
            HttpClient client = await api.SignedIn();
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // A random seven-digit tail lets this test find its own SMS among others.
            string number = "+49170" + Random.Shared.Next(1000000, 9999999);

            // A doubled separator and a trailing blank leave empty pieces, which are not sent.
            JsonElement reply = await Api.PostOrDefault(client, "api/Notification/TestSMSNotification", new { TenantCode = "T1", CurrentUser = "admin", ContactNumber = number + ";;+4917000000 ", Company = "100", ServCntr = "SC1", Culture = "en-US" });
            // The reply has one key per number, with "Sent" as its value, and an overall SendSMS
            // flag.
            Assert.Equal("Sent", reply.GetProperty(number).GetString());
            Assert.Equal("true", reply.GetProperty("SendSMS").GetString());
            JsonElement sms = Assert.Single(Api.ExternalRequestsSince(since), r => r.GetProperty("path").GetString() == "/sms" && r.GetProperty("body").GetString().Contains(number));
            JsonElement body = JsonSerializer.Deserialize<JsonElement>(sms.GetProperty("body").GetString());
            // One SMS request carries every non-empty number, in list order.
            Assert.Equal(new[] { number, "+4917000000" }, body.GetProperty("to").EnumerateArray().Select(n => n.GetString()));
            Assert.Equal("This is a test message of eService.", body.GetProperty("message").GetString());
        }

        [Fact]
        public async Task TestPushesReachFcmAndApnsAndTheLastResponseIsKept()
        {
            HttpClient client = await api.SignedIn();
            string employee = "P" + Guid.NewGuid().ToString("N")[..8];
            // The device row is android with the token "token-<employee>".
            Api.Scalar("eservice_erp", "INSERT INTO EmployeeDevice VALUES ('100', 'SC1', @Emp, @Token, 'android', 'UTC')", ("@Emp", employee), ("@Token", "token-" + employee));
            using Cleanup removed = Remove(employee, order: "");
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // An empty UseFCM is sent for android. For ios, "false" and "true" choose between APNs
            // and FCM.
            object Push(string deviceType, string useFCM, string culture) => new { TenantCode = "T1", CurrentUser = "admin", Empid = employee, Company = "100", DeviceToken = "token-" + employee, DeviceType = deviceType, UseFCM = useFCM, ServCntr = "SC1", Culture = culture };

            JsonElement device = await Api.PostOrDefault(client, "api/Notification/GetDeviceToken", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", EmpCode = employee });
            Assert.Equal("android", device.GetProperty("deviceType").GetString());
            JsonElement types = await Api.PostOrDefault(client, "api/Notification/GetDeviceType", new { TenantCode = "T1", CurrentUser = "admin" });
            // The second device type is ios.
            Assert.Equal("ios", types[1].GetProperty("text").GetString());
            // GetUseFCMValue returns the setting as the JSON string "false".
            Assert.Equal("false", (await Api.PostOrDefault(client, "api/Notification/GetUseFCMValue", new { TenantCode = "T1", CurrentUser = "admin" })).GetString());

            JsonElement android = await Api.PostOrDefault(client, "api/Notification/TestPushNotification", Push("android", "", "en-US"));
            Assert.Equal("true", android.GetProperty("SendPushNotif").GetString());
            // The android push goes to /fcm/send, found by its token in the body, with the
            // authorization header "key=" followed by the configured android key.
            JsonElement fcm = Assert.Single(Api.ExternalRequestsSince(since), r => r.GetProperty("path").GetString() == "/fcm/send" && r.GetProperty("body").GetString().Contains("token-" + employee));
            Assert.Equal("key=stand-in-android-key", fcm.GetProperty("headers").GetProperty("Authorization").GetString());

            JsonElement ios = await Api.PostOrDefault(client, "api/Notification/TestPushNotification", Push("ios", "false", "en-US"));
            Assert.Equal("true", ios.GetProperty("SendPushNotif").GetString());
            // The APNs request is searched for by path, which ends in the device token. It is
            // polled until it appears.
            JsonElement apns = await Eventually(() => Api.ExternalRequestsSince(since).Cast<JsonElement?>().FirstOrDefault(r => r.Value.GetProperty("path").GetString() == "/3/device/token-" + employee));
            Assert.Contains("\"alert\":\"Test notification of", apns.GetProperty("body").GetString());
            // apns-topic carries the bundle id of the technician app.
            Assert.Equal("com.eservice.technician", apns.GetProperty("headers").GetProperty("apns-topic").GetString());

            // An ios push with UseFCM "true" goes through FCM, and its result comes back in
            // ResponseDetails.
            JsonElement iosFcm = await Api.PostOrDefault(client, "api/Notification/TestPushNotification", Push("ios", "true", "en-US"));
            Assert.Equal("Success: True, Status: OK, StatusDescription: OK", iosFcm.GetProperty("ResponseDetails").GetString());
            // GetResponseDetails returns the same text, so the response is stored per employee.
            Assert.Equal("Success: True, Status: OK, StatusDescription: OK", (await Api.PostOrDefault(client, "api/Notification/GetResponseDetails", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", EmpCode = employee })).GetString());

            // No template in that culture: nothing is sent, and the failure is the last response.
            JsonElement failed = await Api.PostOrDefault(client, "api/Notification/TestPushNotification", Push("android", "", "fr-FR"));
            Assert.Equal("false", failed.GetProperty("SendPushNotif").GetString());
            Assert.Contains("Please verify push notification setup.", (await Api.PostOrDefault(client, "api/Notification/GetResponseDetails", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", EmpCode = employee })).GetString());
        }

        [Fact]
        public async Task ThePendingQueueListsSendsAndDropsAssignmentNotices()
        {
            HttpClient client = await api.SignedIn();
            (string employee, string order) = NewAssignment();
            using Cleanup removed = Remove(employee, order);
            // Two allocation lines of segment 1 of the same order, neither notified yet.
            int first = Pending(employee, order, 1);
            int second = Pending(employee, order, 2);
            // The same lines of another order of the technician stay pending throughout.
            string otherOrder = "SO" + Guid.NewGuid().ToString("N")[..8];
            int[] others = { Pending(employee, otherOrder, 1), Pending(employee, otherOrder, 2) };
            // ServiceCenterList holds the centres as quoted SQL literals. The with expressions
            // below copy this body with only SearchText changed.
            var list = new { TenantCode = "T1", UserName = "admin", Company = "100", SearchText = order, PageSize = "10", PageIndex = "1", ServiceCenterList = "'SC1'", UserTimeZone = "UTC" };

            JsonElement pending = await Api.PostOrDefault(client, "api/PendingNotification/GetAllPendingNotifications", list);
            // The later log id comes first, so the list runs newest first.
            Assert.Equal(new[] { second, first }, pending.EnumerateArray().Select(p => p.GetProperty("assignmentLogId").GetInt32()));
            // The name comes from the local MstEmployee row that NewAssignment made.
            Assert.Equal("Tech " + employee, pending[0].GetProperty("employeeName").GetString());

            // Sending one line replies 1 and stamps its NotifyDate.
            Assert.Equal(1, (await Api.PostOrDefault(client, "api/PendingNotification/SendPendingNotifications", SendRequest(employee, order, 1, first))).GetInt32());
            Assert.NotNull(Api.Scalar("eservice_t1", "SELECT NotifyDate FROM TrnAssignmentLog WHERE AssignmentLogId = @Id", ("@Id", first)));

            // The ids come quoted from the page; an id that is not in the log is passed over.
            await Api.PostOrDefault(client, "api/PendingNotification/DeletePendingNotifications", new { TenantCode = "T1", UserName = "admin", selectedNotifList = $"'{second}',999999999" });
            // The deleted line is marked with NotifIsDelete and is not removed.
            Assert.Equal(true, Api.Scalar("eservice_t1", "SELECT NotifIsDelete FROM TrnAssignmentLog WHERE AssignmentLogId = @Id", ("@Id", second)));
            // The order shows nothing now: the first line is notified and the second is deleted.
            Assert.Empty((await Api.PostOrDefault(client, "api/PendingNotification/GetAllPendingNotifications", list)).EnumerateArray());
            // The other order's two lines are still pending, newest first.
            Assert.Equal(others.Reverse(), (await Api.PostOrDefault(client, "api/PendingNotification/GetAllPendingNotifications", list with { SearchText = otherOrder })).EnumerateArray().Select(p => p.GetProperty("assignmentLogId").GetInt32()));

            // A technician without a local employee row is listed without a name.
            Api.Scalar("eservice_t1", "DELETE FROM MstEmployee WHERE EmployeeCode = @Emp", ("@Emp", employee));
            Assert.All((await Api.PostOrDefault(client, "api/PendingNotification/GetAllPendingNotifications", list with { SearchText = otherOrder })).EnumerateArray(), p => Assert.Equal(JsonValueKind.Null, p.GetProperty("employeeName").ValueKind));

            // A notice that cannot go out, here as the ERP no longer knows the technician, fails and stays pending.
            Api.Scalar("eservice_erp", "DELETE FROM Employee WHERE EmpCode = @Emp", ("@Emp", employee));
            // Posted directly rather than through PostOrDefault, so that the failing status can be
            // checked.
            Assert.False((await client.PostAsJsonAsync("api/PendingNotification/SendPendingNotifications", SendRequest(employee, otherOrder, 1, others[0]), Api.AsWritten)).IsSuccessStatusCode);
            // The failed send leaves NotifyDate NULL, so the line remains pending.
            Assert.Equal(DBNull.Value, Api.Scalar("eservice_t1", "SELECT NotifyDate FROM TrnAssignmentLog WHERE AssignmentLogId = @Id", ("@Id", others[0])));
        }

        [Fact]
        public async Task TheNoticeOfAnAssignmentReachesEveryoneItsRuleNames()
        {
            HttpClient client = await api.SignedIn();
            (string employee, string order) = NewAssignment();
            using Cleanup removed = Remove(employee, order);
            // The allocation runs from 08:00 to 10:00 on 2030-12-20, as in SendRequest.
            int id = Pending(employee, order, 1);
            DateTime since = DateTime.UtcNow.AddSeconds(-1);

            await Api.PostOrDefault(client, "api/PendingNotification/SendPendingNotifications", SendRequest(employee, order, 1, id));

            // Convert.ToString turns a missing row into "", and the pattern at each call maps ""
            // to null, so Api.Eventually keeps polling until the mail is queued.
            string Mail(string to, string about) => Convert.ToString(Api.Scalar("eservice_erp", "SELECT CONCAT(Subject, '|', Body) FROM EToolsNotification WHERE NotificationTO = @To AND Subject LIKE CONCAT('%', @Order, '%')", ("@To", to), ("@Order", about)));
            string employeeMail = await Api.Eventually(() => Mail(employee + "@eservice.local", order) is { Length: > 0 } m ? m : null);
            // SDate 2030-12-20 08:00 appears as "12/20/2030 8:00". The greeting uses the ERP name
            // "Tech <employee>", and the site address comes from the segment.
            Assert.StartsWith($"Service order {order}/1 is assigned to you|<p>Dear Tech {employee}, you are assigned to service order {order}/1 of ACME at 1 Main St, from 12/20/2030 8:00", employeeMail);
            Assert.Contains("to 12/20/2030 10:00", employeeMail);
            Assert.Contains("Dear ACME", await Api.Eventually(() => Mail("customer@acme.local", order) is { Length: > 0 } m ? m : null));
            // The foreman gets his own mail. His code is "F" plus the employee code without its
            // first letter.
            Assert.Contains("Dear Foreman " + employee, await Api.Eventually(() => Mail("foreman" + employee + "@eservice.local", order) is { Length: > 0 } m ? m : null));
            Assert.Contains($"Tech {employee} is assigned", await Api.Eventually(() => Mail("dispatch@eservice.local", order) is { Length: > 0 } m ? m : null));

            JsonElement sms = await Eventually(() => Api.ExternalRequestsSince(since).Cast<JsonElement?>().FirstOrDefault(r => r.Value.GetProperty("body").GetString().Contains($"Dear Tech {employee}")));
            // The SMS number joins CountryCode "+49" and Mobile1 "1701234" into "+491701234".
            Assert.Equal("+491701234", JsonSerializer.Deserialize<JsonElement>(sms.GetProperty("body").GetString()).GetProperty("to")[0].GetString());
            JsonElement push = await Eventually(() => Api.ExternalRequestsSince(since).Cast<JsonElement?>().FirstOrDefault(r => r.Value.GetProperty("path").GetString() == "/fcm/send" && r.Value.GetProperty("body").GetString().Contains("token-" + employee)));
            // The push body carries the order, the segment number and the start time in ISO form.
            Assert.Contains($"\"SO\":\"{order}\",\"SN\":\"1\",\"ST\":\"2030-12-20T08:00:00\"", push.GetProperty("body").GetString());

            // An employee without a mail address gets his SMS but no mail.
            (string noMail, string otherOrder) = NewAssignment(withMail: false);
            using Cleanup removedNoMail = Remove(noMail, otherOrder);
            int other = Pending(noMail, otherOrder, 1);
            await Api.PostOrDefault(client, "api/PendingNotification/SendPendingNotifications", SendRequest(noMail, otherOrder, 1, other));
            // The technician's SMS arrives even though he has no mail address.
            await Eventually(() => Api.ExternalRequestsSince(since).Cast<JsonElement?>().FirstOrDefault(r => r.Value.GetProperty("body").GetString().Contains($"Dear Tech {noMail}")));
            Assert.Contains("Dear ACME", await Api.Eventually(() => Mail("customer@acme.local", otherOrder) is { Length: > 0 } m ? m : null));
            // No "assigned to you" mail exists for this order, while the customer's mail above
            // still went out.
            Assert.Equal(0L, Api.Scalar("eservice_erp", "SELECT COUNT(*) FROM EToolsNotification WHERE Subject LIKE CONCAT('%', @Order, '%is assigned to you')", ("@Order", otherOrder)));
        }

        /// <summary>An employee (with his foreman and device) and a segment of a new order in the ERP stand-ins.</summary>
        private static (string Employee, string Order) NewAssignment(bool withMail = true)
        {
            // "E" plus eight hex characters. The foreman's code replaces the first letter with
            // "F", so "E1a2b3c4d" gives "F1a2b3c4d".
            string employee = "E" + Guid.NewGuid().ToString("N")[..8];
            string order = "SO" + Guid.NewGuid().ToString("N")[..8];
            // Inserts the foreman first, with culture en-US and his own address, then the
            // technician, with culture en, Mobile1 1701234 and the foreman's code. @Mail is NULL
            // when withMail is false.
            Api.Scalar("eservice_erp", "INSERT INTO Employee (Company, EmpCode, EmpName, EmailId, NonServiceEmp, Culture, ForemanCode, Mobile1, Mobile2, CountryCode, ServCntr) VALUES ('100', @Foreman, CONCAT('Foreman ', @Emp), CONCAT('foreman', @Emp, '@eservice.local'), 0, 'en-US', NULL, NULL, NULL, '+49', 'SC1'), " +
                "('100', @Emp, CONCAT('Tech ', @Emp), @Mail, 0, 'en', @Foreman, '1701234', NULL, '+49', 'SC1')",
                ("@Emp", employee), ("@Foreman", "F" + employee[1..]), ("@Mail", withMail ? employee + "@eservice.local" : null));
            // Adds the order of customer ACME and its open segment 1 at service centre SC1, with
            // the customer's culture, mail, mobile and site address.
            Api.Scalar("eservice_erp", "INSERT INTO ServiceOrder (Company, SONo, CustName, OrderDate) VALUES ('100', @Order, 'ACME', UTC_DATE()); " +
                "INSERT INTO ServiceOrderSegment (Company, SONo, SOSNo, ServCntr, Status, SegmentDate, CustCulture, CustEmailId, CustMobile, UnitNo, ModelNo, SerialNo, WorksiteAddress, Complaint) " +
                "VALUES ('100', @Order, 1, 'SC1', 'Open', UTC_DATE(), 'en-US', 'customer@acme.local', '+4930123', 'U-7', 'M-1', 'S-9', '1 Main St', 'Pump leaks')", ("@Order", order));
            // The device row lets the allocation notice send an android push to
            // "token-<employee>".
            Api.Scalar("eservice_erp", "INSERT INTO EmployeeDevice VALUES ('100', 'SC1', @Emp, CONCAT('token-', @Emp), 'android', 'UTC')", ("@Emp", employee));
            // The local MstEmployee row gives the pending list its employee name.
            Api.Scalar("eservice_t1", "INSERT INTO MstEmployee (EmployeeCode, EmployeeName, Company, CreatedBy, CreatedOn) VALUES (@Emp, CONCAT('Tech ', @Emp), '100', 'test', UTC_TIMESTAMP())", ("@Emp", employee));
            return (employee, order);
        }

        /// <summary>Removes what NewAssignment made, the employee's allocations and his pushes' responses.</summary>
        private static Cleanup Remove(string employee, string order) => new Cleanup(() =>
        {
            // Deletes the technician and the foreman derived from the same code, the device, the
            // order and its segments in the ERP.
            Api.Scalar("eservice_erp", "DELETE FROM Employee WHERE EmpCode IN (@Emp, @Foreman); DELETE FROM EmployeeDevice WHERE ResourceId = @Emp; DELETE FROM ServiceOrder WHERE SONo = @Order; DELETE FROM ServiceOrderSegment WHERE SONo = @Order",
                ("@Emp", employee), ("@Foreman", "F" + employee[1..]), ("@Order", order));
            // Deletes every log row and push response of the employee, including those of a second
            // order that was never made with NewAssignment.
            Api.Scalar("eservice_t1", "DELETE FROM TrnAssignmentLog WHERE EmployeeCode = @Emp; DELETE FROM TrnPushNotification WHERE EmployeeCode = @Emp; DELETE FROM MstEmployee WHERE EmployeeCode = @Emp", ("@Emp", employee));
        });

        /// <summary>An allocation of the employee to line lineNo of segment 1 not notified yet; gives its log id.</summary>
        private static int Pending(string employee, string order, int lineNo)
        {
            // Inserts an allocation of segment 1 with ActivityHours 2, from 08:00 to 10:00 on
            // 2030-12-20, not deleted and with no NotifyDate. INSERT ... RETURNING hands the new
            // AssignmentLogId back as the scalar.
            return Convert.ToInt32(Api.Scalar("eservice_t1", "INSERT INTO TrnAssignmentLog (ServiceOrder, Company, ServiceCenter, EmployeeCode, Action, Source, UserTimeZone, SegmentNo, `LineNo`, ParentId, " +
                "RecurInterval, ActivityHours, AssignmentStartDate, AssignmentEndDate, NotifIsDelete, CreatedBy, CreatedOn) VALUES (@Order, '100', 'SC1', @Emp, 'Alloc', '', 'UTC', 1, @Line, 0, 0, 2, " +
                "'2030-12-20 08:00', '2030-12-20 10:00', 0, 'test', UTC_TIMESTAMP()) RETURNING AssignmentLogId", ("@Order", order), ("@Emp", employee), ("@Line", lineNo)));
        }

        /// <summary>
        /// SDate, EDate, Action "Alloc" and the segment match the row that Pending inserted.
        /// AssignmentId names the log row to send.
        /// </summary>
        private static object SendRequest(string employee, string order, int lineNo, int assignmentId) => new
        {
            TenantCode = "T1", UserName = "admin", UserId = 1, Company = "100", ServiceCenter = "SC1", ERPLanguage = "en", EmpTimezone = "UTC",
            SDate = new DateTime(2030, 12, 20, 8, 0, 0), EDate = new DateTime(2030, 12, 20, 10, 0, 0), ServiceOrder = order, SegmentNo = 1, Employee = employee,
            Action = "Alloc", LineNo = lineNo, AssignmentId = assignmentId, ParentId = 0, UserCulture = "en-US"
        };

        /// <summary>Notices go out in the background: waits up to ten seconds for one.</summary>
        private static async Task<JsonElement> Eventually(Func<JsonElement?> find) => (await Api.Eventually(find)).Value;
    }
}
