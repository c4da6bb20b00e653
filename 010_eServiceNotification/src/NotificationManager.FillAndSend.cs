/*
 * Builds and sends notices. It picks the culture for templates, fills mail and SMS templates from
 * a service order segment, queues messages in the tenant's eTools database and posts SMS texts to
 * an HTTP gateway. SendNotifFrmAdmin drives an administrative notice: it chooses a notification
 * setup for the functional point and module, then passes that setup's advanced settings, the
 * templates, the resolved culture and the current UTC time to CreateSMSMailContentForAdmin.
 * FillMailContent and FillSMSContent both end in FillPlaceholders, which adds the segment and
 * employee values to a dictionary and replaces each key's raw and HTML-encoded token.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.SMS;
using eService.Model.Transaction;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        /// <summary>
        /// The culture the templates are taken in: the active culture of the tenant that has this
        /// code, or this ERP culture code (an employee's or customer's culture from the ERP), else
        /// en-US.
        /// </summary>
        public string GetCulture(string culture, string tenantCode, string currentUser)
        {
            // An empty culture skips the lookup. A row matches by its own code or by its ERP code,
            // and must not be marked inactive. The ordering puts a CultureCode match first: for
            // "de-DE", a row with that CultureCode wins over one whose ERP code is "de-DE".
            MstCulture offered = string.IsNullOrEmpty(culture) ? null : new GenericRepository<MstCulture>(null)
                .GetWithFilter(tenantCode, currentUser, c => (c.CultureCode == culture || c.ErpcultureCode == culture) && c.IsActive != false)
                .OrderBy(c => c.CultureCode == culture ? 0 : 1).FirstOrDefault();
            // No culture, no matching row, or a row without a CultureCode gives "en-US".
            return offered?.CultureCode ?? "en-US";
        }

        /// <summary>
        /// Fills the placeholders of a mail template (raw or HTML-encoded) with the segment, the
        /// employee and foreman, and the first assignment's times in the employee's time zone.
        /// </summary>
        public string FillMailContent(string mailStructure, ServiceOrderSegmentDetails segmentDetails, string erpLanguage, string employeeName, string foremanCode,
            string foremanName, List<EmpAssignment> empAssignment, string empTimezone, string technicianTimeZone, string tenantCode, string currentUser)
        {
            // Only the first assignment supplies the times; a null or empty list leaves StartTime
            // and EndTime empty.
            EmpAssignment assignment = empAssignment?.FirstOrDefault();
            // The technician's time zone wins when set; otherwise the employee's is used.
            string timeZone = string.IsNullOrEmpty(technicianTimeZone) ? empTimezone : technicianTimeZone;
            // Converts the time through GetLocalDateTime to the chosen zone and formats it with
            // the "g" pattern.
            string Local(DateTime date) => date.GetLocalDateTime(timeZone).ToString("g");
            return FillPlaceholders(mailStructure, segmentDetails, employeeName, new Dictionary<string, string>
            {
                ["ForemanCode"] = foremanCode,
                ["ForemanName"] = foremanName,
                ["StartTime"] = assignment == null ? string.Empty : Local(assignment.SDate),
                ["EndTime"] = assignment == null ? string.Empty : Local(assignment.EDate)
            });
        }

        /// <summary>Fills the placeholders of an SMS template with the segment and the employee.</summary>
        public string FillSMSContent(string smsStructure, ServiceOrderSegmentDetails segmentDetails, string employeeName, string tenantCode, string currentUser, string empTimezone)
        {
            // Only the segment and employee keys are filled, so any foreman or time tokens in an
            // SMS template stay as written.
            return FillPlaceholders(smsStructure, segmentDetails, employeeName, new Dictionary<string, string>());
        }

        /// <summary>
        /// Adds the segment and employee keys to the caller's dictionary, overwriting any of the
        /// same name, then substitutes every entry.
        /// </summary>
        private static string FillPlaceholders(string structure, ServiceOrderSegmentDetails segment, string employeeName, Dictionary<string, string> values)
        {
            values["ServiceOrderNumber"] = segment?.SONo;
            // SOSNo is turned into text. A null segment leaves every segment key null, and the
            // loop below replaces null with an empty string.
            values["SegmentNumber"] = segment == null ? null : Convert.ToString(segment.SOSNo);
            values["Company"] = segment?.Company;
            values["ServiceCenter"] = segment?.ServOfcId;
            values["CustomerName"] = segment?.CustName;
            values["UnitNumber"] = segment?.UnitNo;
            values["Model"] = segment?.ModelNo;
            values["SerialNumber"] = segment?.SerialNo;
            values["Address"] = segment?.WorksiteAddress;
            values["Complaint"] = segment?.Complaint;
            values["EmployeeName"] = employeeName;
            foreach (KeyValuePair<string, string> value in values)
            {
                // Each key is replaced in its raw form <%Key%> and its HTML-encoded form
                // &lt;%Key%&gt;. Example: with SONo "1001", both forms of ServiceOrderNumber
                // become "1001".
                structure = structure.Replace("<%" + value.Key + "%>", value.Value ?? string.Empty).Replace("&lt;%" + value.Key + "%&gt;", value.Value ?? string.Empty);
            }
            return structure;
        }

        /// <summary>
        /// Queues a mail or SMS for the eTools notification job (the procedure eJob_SaveNotification
        /// of the tenant's eTools database).
        /// </summary>
        public void SendNotificationToETools(string tenantCode, string notificationType, string vendor, string body, string subject, string to, string cc, string from,
            bool isBodyHtml, string priority, string currentUser)
        {
            // Connects to the eTools database of the tenant found through TenantHelper.
            DBHelper dbHelper = new DBHelper(TenantHelper.Instance.GetTenantData(tenantCode), DBHelper.DatabaseType.etools);
            List<DbParameter> parameters = new List<DbParameter>
            {
                dbHelper.GetParameter(DBParameter.NotificationType, notificationType), dbHelper.GetParameter(DBParameter.Vendor, vendor),
                dbHelper.GetParameter(DBParameter.CreatedDate, DateTime.UtcNow), dbHelper.GetParameter(DBParameter.Subject, subject),
                dbHelper.GetParameter(DBParameter.Body, body), dbHelper.GetParameter(DBParameter.NotificationTO, to),
                dbHelper.GetParameter(DBParameter.NotificationCC, cc), dbHelper.GetParameter(DBParameter.ApplicationName, AppEnums.ApplicationName),
                dbHelper.GetParameter(DBParameter.TenantCode, tenantCode), dbHelper.GetParameter(DBParameter.NotificationFrom, from),
                dbHelper.GetParameter(DBParameter.IsBodyHtml, isBodyHtml), dbHelper.GetParameter(DBParameter.Priority, priority)
            };
            // The parameters go to the stored procedure named by DBProperty.SaveEmailInEtools,
            // with the current UTC time as the creation date.
            dbHelper.ExecuteNonQuery(DBProperty.SaveEmailInEtools, parameters, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Sends each text to its numbers (To and CCTo) through the SMS gateway at the tenant's
        /// setting SMSGatewayUrl; gives the gateway's status per number (and "SendSMS": "true").
        /// </summary>
        public Dictionary<string, string> SendSMS(List<NotificationInfo> notifications, string tenantCode, string currentUser)
        {
            string url = new LocalRepository(cs.SetContext(tenantCode)).GetAppConfigDetails("SMSGatewayUrl", tenantCode).Value;
            Dictionary<string, string> statuses = new Dictionary<string, string>();
            using HttpClient client = new HttpClient();
            foreach (NotificationInfo notification in notifications)
            {
                // Recipients are To followed by CCTo; a null CCTo counts as empty and blank
                // numbers are dropped. Example: To ["111", ""] with CCTo null sends to ["111"].
                string request = JsonConvert.SerializeObject(new { to = notification.To.Concat(notification.CCTo ?? new List<string>()).Where(n => !string.IsNullOrWhiteSpace(n)).ToList(), message = notification.Body });
                // Blocks on the post and, two lines down, on reading the body.
                HttpResponseMessage response = client.PostAsync(url, new StringContent(request, Encoding.UTF8, "application/json")).Result;
                // A non-success status throws. Later notifications are then not sent and no
                // statuses are returned, though earlier texts have already gone out.
                response.EnsureSuccessStatusCode();
                SMSResponse smsResponse = JsonConvert.DeserializeObject<SMSResponse>(response.Content.ReadAsStringAsync().Result);
                // A response without messageStatus adds nothing.
                foreach (SMSStatus status in smsResponse.messageStatus ?? Array.Empty<SMSStatus>())
                {
                    // Keyed by number, so a number that appears in several notifications keeps the
                    // status of the last one.
                    statuses[status.receiverNumber] = status.message;
                }
            }
            // Reached only when every post succeeded, so its presence marks a completed run.
            statuses["SendSMS"] = "true";
            return statuses;
        }

        /// <summary>
        /// Sends an administrative notice (callFor "email" or "sms") of a functional point, with
        /// the setup of the company and service centre (else the default setup) and its templates.
        /// </summary>
        public void SendNotifFrmAdmin(int userId, string userName, string tenantCode, string company, string serviceCenter, int fuctionalPointId, short moduleId, int sendTo,
            string culture, string link, string toAddress, string ccAddress, string callFor, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, userName, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, sendTo, culture, link, toAddress, ccAddress, callFor, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                List<TrnNotifSetup> setups = GetNotifSetupByFP(tenantCode, fuctionalPointId, moduleId, currentUser);
                // A setup for the exact company and service centre wins; otherwise the first
                // default setup is used. With neither, nothing is sent and the method just ends.
                TrnNotifSetup setup = setups.FirstOrDefault(s => s.Company == company && s.ServiceCenter == serviceCenter) ?? setups.FirstOrDefault(s => s.IsDefault);
                if (setup != null)
                {
                    // The time passed is the current UTC time in the current culture's "g" short
                    // date and time format, and a null cc becomes an empty string.
                    CreateSMSMailContentForAdmin(GetNotifSetupAdvByFP(tenantCode, setup.NotifSetupId, currentUser), GetNotifTemplateSetupByFP(tenantCode, fuctionalPointId, moduleId, currentUser),
                        userId, userName, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, sendTo, GetCulture(culture, tenantCode, currentUser), link,
                        DateTime.UtcNow.ToString("g"), toAddress, ccAddress ?? string.Empty, callFor, currentUser);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, userName, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, sendTo, culture, link, toAddress, ccAddress, callFor, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrows after logging so the caller sees the failure.
                throw;
            }
        }
    }
}
