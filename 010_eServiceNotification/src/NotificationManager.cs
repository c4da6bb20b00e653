/*
 * Looks up a tenant's notification setup rows and sends notifications from them: a mobile push for
 * one recipient kind, and email or SMS either at once or as a pending log entry with a computed
 * UTC send time. The three lookups return the same list types that the send methods take as
 * parameters. Each public method builds a LocalRepository for its own tenant through the shared
 * ConnectionSetting. Most methods wrap their work in one NLogger pattern: start and end entries
 * when tracing is on, an exception entry when exception logging is on, then a rethrow. The
 * methodInput field carries logged parameters between those steps.
 */
using Azure.Identity;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Service;
using eService.Model.Transaction;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Net.Security;
using System.Reflection;
using eService.Data.Local;
using eService.Data.Common;
using eService.Data.Local.Models;


using eService.Logging;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        protected LocalDbContext _context;

        /// <summary>
        /// The first constructor stores these repositories, the cache and the HTTP context
        /// accessor; the parameterless constructor leaves them all null.
        /// </summary>
        private GenericRepository<TrnNotifSetup> _repoNotifSetup;
        private GenericRepository<TrnPushNotification> _repoPushNotif;
        private readonly IDistributedCache _distributedCache;
        private readonly IHttpContextAccessor _httpContextAccessor;
        TenantHelper tenantHelper;
        /// <summary>
        /// Each method passes its own tenantCode to SetContext and wraps the result in a new
        /// LocalRepository, so no repository is kept between calls.
        /// </summary>
        ConnectionSetting cs = new ConnectionSetting();

        /// <summary>
        /// Holds the serialized parameters of a call for log entries. It is filled at method start
        /// when tracing is on, otherwise in the catch block only if it is still empty, and as a
        /// field it is shared by all methods on this instance.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source value of every log entry these methods write.
        /// </summary>
        string source = "BAL";

        /// <summary>
        /// Stores the injected dependencies and creates an NLogger over the distributed cache as a
        /// local; any exception is rethrown unchanged.
        /// </summary>
        public NotificationManager(IHttpContextAccessor httpContextAccessor,
        GenericRepository<TrnNotifSetup> repoNotifSetup, IDistributedCache distributedCache, GenericRepository<TrnPushNotification> repoPushNotif)
        {
            try
            {
                _httpContextAccessor = httpContextAccessor;

                _repoNotifSetup = repoNotifSetup;
                _repoPushNotif = repoPushNotif;

                _distributedCache = distributedCache;

                NLogger nlog = new NLogger(_distributedCache);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Leaves every injected field null and cs at its initial ConnectionSetting.
        /// </summary>
        public NotificationManager()
        {

        }

        /// <summary>
        /// Returns the tenant's notification setup rows for one functional point and module; what
        /// an unmatched pair yields is decided by the repository query.
        /// </summary>
        public List<TrnNotifSetup> GetNotifSetupByFP(string tenantCode, int fuctionalPointId, short moduleId, string currentUser)
        {
            try
            {
                // Tracing needs both API logging enabled for the tenant and tracing enabled for
                // this user; when either is off, no start or end entries are written.
                bool traceEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fuctionalPointId, moduleId, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The repository is created for this call only, over the context built for
                // tenantCode.
                List<TrnNotifSetup> existingListSetup = new LocalRepository(cs.SetContext(tenantCode)).GetNotifSetup(fuctionalPointId, moduleId, tenantCode, currentUser);
                if (traceEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return existingListSetup;
            }
            catch (Exception ex)
            {
                // Exception logging is checked separately from tracing, so a failure can be logged
                // even when no start entry was written; methodInput is rebuilt here when tracing
                // did not fill it.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fuctionalPointId, moduleId, currentUser);
                    }
                    string inputParameter = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputParameter);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Follows the same logging pattern as GetNotifSetupByFP but is keyed by a setup id,
        /// returning the advanced rows whose SendToId, Push, Email, Sms and time fields drive the
        /// send methods.
        /// </summary>
        public List<TrnNotifSetupAdvanced> GetNotifSetupAdvByFP(string tenantCode, int notifSetupId, string currentUser)
        {
            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, notifSetupId, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<TrnNotifSetupAdvanced> existingListSetup = new LocalRepository(cs.SetContext(tenantCode)).GetNotifSetupAdv(notifSetupId, tenantCode, currentUser);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return existingListSetup;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, notifSetupId, currentUser);
                    }
                    string inputParameter = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputParameter);
                }
                throw;
            }
        }

        /// <summary>
        /// Loads the templates for a functional point and module; the send methods receive this
        /// list as trnNotifTemplate.
        /// </summary>
        public List<TrnNotifTemplateSetup> GetNotifTemplateSetupByFP(string tenantCode, int fuctionalPointId, short moduleId, string currentUser)
        {
            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fuctionalPointId, moduleId, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<TrnNotifTemplateSetup> notifTemplateList = new LocalRepository(cs.SetContext(tenantCode)).GetNotifTemplateSetupByFP(fuctionalPointId, moduleId, tenantCode, currentUser);

                if (traceEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return notifTemplateList;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fuctionalPointId, moduleId, currentUser);
                    }
                    string inputParameter = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputParameter);
                }
                throw;
            }
        }

        /// <summary>
        /// Sends one push to the employee's registered device when the setup enables push for
        /// recipient kind 2; no pending entry is made, so push is always immediate here.
        /// </summary>
        public void PushMobileNotifications(List<TrnNotifSetupAdvanced> trnNotifSetupAdv, string company, string empCode, string tenantCode, string currentUser, PendingNotifiSendRequest notifReq, string empTimezone, List<EmpAssignment> empAssignment, string serviceCenter, string soNo, List<TrnNotifTemplateSetup> trnNotifTemplate)
        {
            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), trnNotifSetupAdv, company, empCode, tenantCode, currentUser, notifReq, empTimezone, empAssignment, serviceCenter, soNo, trnNotifTemplate);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Only the first advanced row with SendToId 2 counts; if there is none, or its
                // Push is null or empty, nothing is sent. Where never returns null, so the
                // null-conditional operators matter only after FirstOrDefault.
                if (!string.IsNullOrEmpty(trnNotifSetupAdv.Where(a => a.SendToId == 2)?.FirstOrDefault()?.Push))
                {
                    // A missing device or one without a token is skipped without error.
                    EmployeeDeviceDetails employeeDevice = GetDevice(company, empCode, tenantCode, currentUser);
                    if (employeeDevice != null && !string.IsNullOrEmpty(employeeDevice.DeviceToken))
                    {
                        // UseFCM comes from the tenant's app config. Convert.ToBoolean turns a
                        // missing key (null) into false, while a value that is not a boolean
                        // string throws FormatException into the catch block.
                        string useFCM = new LocalRepository(cs.SetContext(tenantCode)).GetAllAppConfigDetails(tenantCode, "").Where(x => x.Key == "UseFCM")?.FirstOrDefault()?.Value;

                        int lineNo = 0;
                        // LineNo is assigned to an int, so its string form is never empty; in
                        // effect lineNo stays 0 only when notifReq is null or carries 0.
                        if (notifReq != null && !string.IsNullOrEmpty(Convert.ToString(notifReq.LineNo)))
                        {
                            lineNo = notifReq.LineNo;
                        }
                        // The device type comparison is case-sensitive, and any type other than
                        // ios or android sends nothing. Both branches need empAssignment to have
                        // at least one element, and they format its first start and end dates
                        // without offset or fractional seconds.
                        if (employeeDevice.DeviceType == "ios")
                        {
                            SendiOSPushNotif(employeeDevice.DeviceToken, empCode, company, serviceCenter, soNo, "alloc", empAssignment[0].SDate.ToString("yyyy-MM-dd'T'HH:mm:ss"), empAssignment[0].EDate.ToString("yyyy-MM-dd'T'HH:mm:ss"), tenantCode, Convert.ToBoolean(useFCM), trnNotifSetupAdv, trnNotifTemplate, currentUser, lineNo);
                        }
                        else if (employeeDevice.DeviceType == "android")
                        {
                            SendAndroidPushNotif(employeeDevice.DeviceToken, empCode, company, serviceCenter, soNo, "alloc", empAssignment[0].SDate.ToString("yyyy-MM-dd'T'HH:mm:ss"), empAssignment[0].EDate.ToString("yyyy-MM-dd'T'HH:mm:ss"), tenantCode, Convert.ToBoolean(useFCM), trnNotifSetupAdv, trnNotifTemplate, currentUser, lineNo);
                        }
                    }
                }
                if (traceEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), trnNotifSetupAdv, company, empCode, tenantCode, currentUser, notifReq, empTimezone, empAssignment, serviceCenter, soNo, trnNotifTemplate);
                    }
                    string inputParameter = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputParameter);
                }
                throw;
            }
        }

        /// <summary>
        /// Routes one email by the mode in the first sendTo row: Delayed and Fixed only record a
        /// pending entry, while Immediate builds and sends the mail now.
        /// </summary>
        public void SendEmail(List<TrnNotifSetupAdvanced> sendTo, LocalRepository repo,
            string currentUser, EmployeeDetails empDetails, List<TrnNotifSetupAdvanced> trnNotifSetupAdv, List<TrnNotifTemplateSetup> trnNotifTemplate,
            short sendToEmail, ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment, string culture,
            string company, string serviceCenter, string erpLanguage, string empTimezone, string empEmail, string ccAddress, string tenantCode, int fuctionalPointId, short moduleId, string technicianTimeZone, PendingNotifiSendRequest notifReq = null)
        {
            try
            {
                bool traceEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (traceEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), sendTo, notifReq, currentUser, empDetails, trnNotifSetupAdv, trnNotifTemplate, sendToEmail, segmentDetails, empAssignment, culture, company, serviceCenter, erpLanguage, empTimezone, empEmail, ccAddress, tenantCode, fuctionalPointId, moduleId);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                TimeSpan timeDifference = new TimeSpan(0, 0, 0);
                DateTime notifDate;
                // Only sendTo[0] is read, so the list must be non-empty and its Email non-null, or
                // ToLower throws. Mode names are compared case-insensitively by lowering both
                // sides. Delayed and Fixed dereference notifReq, so it must be passed for them
                // despite its null default.
                if (sendTo[0].Email.ToLower() == Enumerators.NotifSourceModeValue.Delayed.ToString().ToLower())
                {
                    if (sendTo[0].EmailTime != null && sendTo[0].EmailTime != string.Empty)
                    {
                        // EmailTime is read as hours:minutes. A value without a colon throws
                        // IndexOutOfRangeException, and a non-numeric part throws FormatException.
                        timeDifference = new TimeSpan(Convert.ToInt16(sendTo[0].EmailTime.Split(':')[0]), Convert.ToInt16(sendTo[0].EmailTime.Split(':')[1]), 0);
                        notifDate = DateTime.UtcNow;
                        // Only the Hours and Minutes components are added, so a span of a day or
                        // more loses its days: 25:10 adds 1 hour 10 minutes.
                        notifDate = notifDate.AddHours(timeDifference.Hours);
                        notifDate = notifDate.AddMinutes(timeDifference.Minutes);
                        // Subtracting the current second count drops the seconds. For example, at
                        // 10:15:42 UTC with 01:30, 11:45:42 becomes 11:45:00; milliseconds are
                        // kept.
                        var sendDate = notifDate.AddSeconds(-DateTime.UtcNow.Second);

                        // Rather than sending, this records a pending entry tagged as email with
                        // the computed UTC time, the summary flag and the recipient kind.
                        repo.InsertPendNotifLog(notifReq.TenantCode, notifReq.AssignmentId, Convert.ToString(notifReq.UserId), sendDate, sendTo[0].EmailIsSum, sendTo[0].SendToId, Enumerators.SourceType.email.ToString(), currentUser);
                    }
                }
                else if (sendTo[0].Email.ToLower() == Enumerators.NotifSourceModeValue.Fixed.ToString().ToLower())
                {
                    if (sendTo[0].EmailTime != null && sendTo[0].EmailTime != string.Empty)
                    {
                        timeDifference = new TimeSpan(Convert.ToInt16(sendTo[0].EmailTime.Split(':')[0]), Convert.ToInt16(sendTo[0].EmailTime.Split(':')[1]), 0);
                        notifDate = DateTime.UtcNow;

                        // Fixed adds the whole span and keeps seconds. For example, at 10:15:42
                        // UTC with 25:10, the entry is due at 11:25:42 the next day.
                        var sendDate = notifDate.Add(timeDifference);

                        repo.InsertPendNotifLog(notifReq.TenantCode, notifReq.AssignmentId, Convert.ToString(notifReq.UserId), sendDate, sendTo[0].EmailIsSum, sendTo[0].SendToId, Enumerators.SourceType.email.ToString(), currentUser);
                    }
                }
                else if (sendTo[0].Email.ToLower() == Enumerators.NotifSourceModeValue.Immediate.ToString().ToLower() && !string.IsNullOrEmpty(empEmail))
                {
                    // Immediate mail goes out only when empEmail has text. An empty address, an
                    // empty EmailTime in the other modes, or any other mode value produces neither
                    // mail nor log entry.
                    CreateMailContent(trnNotifSetupAdv, trnNotifTemplate, sendToEmail, empDetails, segmentDetails, empAssignment, culture, company, serviceCenter, erpLanguage, empTimezone, empEmail, ccAddress, tenantCode, fuctionalPointId, moduleId, technicianTimeZone, currentUser);
                }
                if (traceEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), sendTo, notifReq, currentUser, empDetails, trnNotifSetupAdv, trnNotifTemplate, sendToEmail, segmentDetails, empAssignment, culture, company, serviceCenter, erpLanguage, empTimezone, empEmail, ccAddress, tenantCode, fuctionalPointId, moduleId);
                    }
                    string inputParameter = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), inputParameter);
                }
                throw;
            }
        }

        /// <summary>
        /// Mirrors the scheduling in SendEmail for SMS, using Sms, Smstime and SmsisSum from the
        /// first row and tagging pending entries as sms. It has no try block or logging, so an
        /// exception such as an empty list or a malformed Smstime reaches the caller unlogged.
        /// </summary>
        public void SendTextSMS(List<TrnNotifSetupAdvanced> sendToSms, LocalRepository repo, string currentUser, string ToMobile, List<TrnNotifSetupAdvanced> trnNotifSetupAdv, List<TrnNotifTemplateSetup> trnNotifTemplate,
            EmployeeDetails empDetails, ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment, string culture,
            string company, string serviceCenter, string tenantCode, string empTimeZone, PendingNotifiSendRequest notifReq = null)
        {
            TimeSpan timeDifference = new TimeSpan(0, 0, 0);
            DateTime notifDate;
            if (sendToSms[0].Sms.ToLower() == Enumerators.NotifSourceModeValue.Delayed.ToString().ToLower())
            {
                if (sendToSms[0].Smstime != null && sendToSms[0].Smstime != string.Empty)
                {
                    timeDifference = new TimeSpan(Convert.ToInt16(sendToSms[0].Smstime.Split(':')[0]), Convert.ToInt16(sendToSms[0].Smstime.Split(':')[1]), 0);
                    notifDate = DateTime.UtcNow;
                    // As in the email path, only the hours and minutes components are added, and
                    // the seconds are dropped on the next line.
                    notifDate = notifDate.AddHours(timeDifference.Hours);
                    notifDate = notifDate.AddMinutes(timeDifference.Minutes);
                    var sendDate = notifDate.AddSeconds(-DateTime.UtcNow.Second);

                    // Needs notifReq; with the default null this line throws
                    // NullReferenceException.
                    repo.InsertPendNotifLog(notifReq.TenantCode, notifReq.AssignmentId, Convert.ToString(notifReq.UserId), sendDate, sendToSms[0].SmsisSum, sendToSms[0].SendToId, Enumerators.SourceType.sms.ToString(), currentUser);
                }
            }
            else if (sendToSms[0].Sms.ToLower() == Enumerators.NotifSourceModeValue.Fixed.ToString().ToLower())
            {
                if (sendToSms[0].Smstime != null && sendToSms[0].Smstime != string.Empty)
                {
                    timeDifference = new TimeSpan(Convert.ToInt16(sendToSms[0].Smstime.Split(':')[0]), Convert.ToInt16(sendToSms[0].Smstime.Split(':')[1]), 0);
                    notifDate = DateTime.UtcNow;

                    // The whole span is added and seconds are kept, as in the email Fixed branch.
                    var sendDate = notifDate.Add(timeDifference);

                    repo.InsertPendNotifLog(notifReq.TenantCode, notifReq.AssignmentId, Convert.ToString(notifReq.UserId), sendDate, sendToSms[0].SmsisSum, sendToSms[0].SendToId, Enumerators.SourceType.sms.ToString(), currentUser);
                }
            }
            else if (sendToSms[0].Sms.ToLower() == Enumerators.NotifSourceModeValue.Immediate.ToString().ToLower())
            {
                // Immediate mode does not check ToMobile for emptiness. TrimEnd strips trailing
                // commas from a comma-joined list, so 'a,b,' becomes 'a,b', and a null ToMobile
                // throws here. The first row's SendToId is passed on as the recipient kind.
                CreateSMSContent(trnNotifSetupAdv, trnNotifTemplate, sendToSms[0].SendToId, empDetails, segmentDetails, empAssignment, culture, ToMobile.TrimEnd(','), company, serviceCenter, tenantCode, currentUser, empTimeZone);
            }
        }

    }
}
