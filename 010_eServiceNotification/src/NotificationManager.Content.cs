/*
 * Builds notification text from stored templates and sends it as email or SMS for one recipient
 * type (sendTo). Each method first picks a template that matches the company, service center,
 * culture and channel, and falls back to a default set when none match. It then fills the
 * placeholders through FillMailContent or FillSMSContent and hands the text to
 * SendNotificationToETools or SendSMS. Start and end trace entries are written only when both the
 * API-level and the per-user NLog switches are on. Exceptions are logged under a separate switch
 * and rethrown. The methodInput and source fields used by that logging are instance state shared
 * by all three methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Transaction;
using LoggingConstants = eService.Logging.LoggingConstants;
using System.Net.Http;
using Newtonsoft.Json;
using Azure.Identity;
using Microsoft.Graph;
using System.Reflection;
using System.Net.Http.Headers;
using System.Web;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        /// <summary>
        /// Sends nothing unless the advanced setup row for sendTo has a non-empty Email setting, a
        /// template is found, and that setting is "immediate" in any letter case. Any other setting
        /// still selects and fills the template, but the result is discarded.
        /// </summary>
        public void CreateMailContent(List<TrnNotifSetupAdvanced> notifSetupAdvanced, 
            List<TrnNotifTemplateSetup> listTemplateSetup, short sendTo, EmployeeDetails empDetails,
            ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment, string culture,
            string company, string serviceCenter, string erpLanguage, string empTimezone, string toAddress, 
            string ccAddress, string tenantCode, int fuctionalPointId, int moduleId, string technicianTimeZone,
            string currentUser)
        {
            try
            {
                // Both checks must pass for start and end tracing. Exception logging in the catch
                // block uses only CheckExceptionNLog, so failures can be logged even when tracing
                // is off.
                bool enableNlog = NLogger.CheckEnableNLog(tenantCode, "api")
                    && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNlog)
                {
                    // methodInput is an instance field, not a local. The catch block rebuilds it
                    // only when it is still empty, so a value stored here by an earlier traced
                    // call is what gets logged.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), 
                        new object[] { notifSetupAdvanced, listTemplateSetup, sendTo, empDetails, segmentDetails, 
                            empAssignment, culture, company, serviceCenter, erpLanguage, empTimezone, toAddress, 
                            ccAddress, tenantCode, fuctionalPointId, moduleId, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, 
                        methodInput);
                }
                // Only the first matching setup row is used from here on. Its Email and EmailIsSum
                // values drive both the send decision and the template choice, and any further
                // rows for the same sendTo are ignored.
                var sendToDetails = notifSetupAdvanced.Where(t => t.SendToId == sendTo).ToList();

                if (sendToDetails != null && sendToDetails.Count > 0 && !string.IsNullOrEmpty(sendToDetails[0].Email))
                {
                    // The first pass needs an exact company and service center match. The channel
                    // test lowercases Type, so "Email" and "EMAIL" also match. The summarized flag
                    // must equal the setup row's EmailIsSum, so a summarized setup never falls
                    // back to a single-item template.
                    var seltedTemplate = listTemplateSetup.Where(m => m.Company == company && m.ServiceCenter == serviceCenter 
                        && m.SendToId == sendTo && m.Culture == culture && m.Type.ToLower() == "email" 
                        && m.IsSummarized == sendToDetails[0].EmailIsSum).ToList();
                    if (seltedTemplate == null || seltedTemplate.Count() == 0)
                    {
                        // The fallback drops company and service center and takes templates
                        // flagged IsDefault with the same recipient, culture, channel and
                        // summarized flag. If this list is also empty, nothing is built or sent.
                        var seltedTemplate1 = listTemplateSetup.Where(n => n.IsDefault && n.SendToId == sendTo 
                            && n.Culture == culture && n.Type.ToLower() == "email" 
                            && n.IsSummarized == sendToDetails[0].EmailIsSum).ToList();
                        seltedTemplate = seltedTemplate1;
                    }
                    if (seltedTemplate != null && seltedTemplate.Count() > 0)
                    {
                        // When several templates match, only the first in list order is used. The
                        // filled body is trimmed only at its ends, and inner line breaks are kept
                        // for the mail format.
                        var mailBody = FillMailContent(seltedTemplate[0].Body, segmentDetails, erpLanguage, empDetails.EmployeeName,
                            empDetails.ForemanCode, empDetails.ForemanName, empAssignment, empTimezone, technicianTimeZone,
                            tenantCode, currentUser);                        
                        mailBody = mailBody.Trim();
                        // Unlike the body, the subject is trimmed and cleaned before placeholders
                        // are filled. Each CR or LF becomes one space, so "Job\r\n#12" becomes
                        // "Job  #12" with two spaces, and line breaks introduced by filled values
                        // are not removed.
                        var mailSubject = FillMailContent(seltedTemplate[0].Subject.Trim().Replace('\r', ' ').Replace('\n', ' '), segmentDetails,
                            erpLanguage, empDetails.EmployeeName, empDetails.ForemanCode, empDetails.ForemanName,
                                empAssignment, empTimezone, technicianTimeZone, tenantCode, currentUser);

                        if (sendToDetails[0].Email.ToLower() == "immediate")
                            {
                            // The fixed "mail" and "servicemail" arguments and the literal sender
                            // address are passed as-is. toAddress and ccAddress go through
                            // unchanged, without the splitting the SMS path applies.
                            SendNotificationToETools(tenantCode, "mail", "servicemail", mailBody, mailSubject, toAddress, ccAddress,
                                "webstore@shop.example", true, "1", currentUser);
                        }
                        
                    }
                }
                if (enableNlog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // Parameters are serialized here only if the traced path did not already fill
                // methodInput. The exception is serialized separately and logged with its message
                // and stack trace.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), 
                            new object[] { notifSetupAdvanced, listTemplateSetup, sendTo, empDetails, segmentDetails, 
                                    empAssignment, culture, company, serviceCenter, erpLanguage, empTimezone, toAddress, 
                                    ccAddress, tenantCode, fuctionalPointId, moduleId, currentUser });
                    }
                    string SerializedObject = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, 
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), SerializedObject);
                }
                // A bare throw keeps the original stack trace, so callers see the same exception
                // after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Unlike CreateSMSContent, this path does not consult any advanced setup row. It always
        /// uses non-summarized SMS templates, and its fallback looks for templates whose Company
        /// and ServiceCenter are literally "all" rather than IsDefault ones.
        /// </summary>
        public string CreateSMSContentForGenTo(List<TrnNotifTemplateSetup> listTemplateSetup, int sendTo,
            EmployeeDetails empDetails, ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment,
            string culture, string toAddress, string company, string serviceCenter, string tenantCode, 
            int fuctionalPointId, string currentUser, string empTimezone)
        {
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(tenantCode, "api") 
                    && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), 
                        new object[] { listTemplateSetup, sendTo, empDetails, segmentDetails, empAssignment, 
                            culture, toAddress, company, serviceCenter, tenantCode, fuctionalPointId, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                var seltedTemplate = listTemplateSetup.Where(m => m.Company == company && m.ServiceCenter == serviceCenter 
                    && m.SendToId == sendTo && m.Culture == culture && m.Type.ToLower() == "sms" && !m.IsSummarized).ToList();
                if (seltedTemplate == null || seltedTemplate.Count() == 0)
                {
                    // "all" is compared after lowercasing, so "ALL" or "All" also match. Both
                    // fields must be "all" for the same template.
                    var seltedTemplate1 = listTemplateSetup.Where(m => m.Company.ToLower() == "all" 
                        && m.ServiceCenter.ToLower() == "all" && m.SendToId == sendTo && m.Culture == culture 
                        && m.Type.ToLower() == "sms" && !m.IsSummarized).ToList();
                    seltedTemplate = seltedTemplate1;
                }
                if (seltedTemplate != null && seltedTemplate.Count() > 0)
                {
                    // Only the first template is used. Its body is filled with the employee name
                    // and timezone but, unlike the mail path, no foreman, assignment or ERP
                    // language data is passed.
                    var smsBody = FillSMSContent(seltedTemplate[0].Body, segmentDetails, empDetails.EmployeeName, tenantCode, 
                        currentUser, empTimezone);
                    // The lazy pattern removes each tag separately, so "<b>Hi</b> there" becomes
                    // "Hi there" instead of the greedy match eating the whole text. A tag that
                    // spans a line break is not matched, because "." does not cross newlines.
                    smsBody = Regex.Replace(smsBody, "<.*?>", string.Empty);
                    // Each CR, LF, CRLF or "&nbsp;" becomes one space, so "A\r\nB&nbsp;C" becomes
                    // "A B C". Repeated breaks leave repeated spaces; only the ends are trimmed
                    // below.
                    smsBody = string.Join(" ", Regex.Split(smsBody, @"(?:\r\n|\n|\r|&nbsp;)"));
                    smsBody = smsBody.Trim();

                    // A null or empty toAddress still selects and fills the template, but nothing
                    // is sent.
                    if (toAddress != null && toAddress != string.Empty)
                    {
                        // The app configuration is loaded on every call through a repository bound
                        // to the tenant's context, and it decides which delivery route is used.
                        ILocalRepository localRepository = new LocalRepository(cs.SetContext(tenantCode));
                        var appConfigDetails = localRepository.GetAllAppConfigDetails(tenantCode);

                        // The UseEToolsJob key is matched case-sensitively and its value must be
                        // exactly "true". Values such as "True" send directly through SendSMS
                        // instead.
                        if (appConfigDetails.Where(x => x.Key == "UseEToolsJob").FirstOrDefault().Value == "true")
                        {
                            // The notification type, vendor and sender come from config keys
                            // matched case-insensitively. SingleOrDefault throws if a key appears
                            // more than once, and the exception is then logged and rethrown. The
                            // raw toAddress is passed without splitting.
                            SendNotificationToETools(tenantCode,
                                appConfigDetails.Where(a => a.Key.ToLower() == "smsnotificationtype").Select(a => a.Value).SingleOrDefault().ToString(),
                                appConfigDetails.Where(a => a.Key.ToLower() == "smsvendor").Select(a => a.Value).SingleOrDefault().ToString(),
                                smsBody, seltedTemplate[0].Subject, toAddress,
                                string.Empty, appConfigDetails.Where(a => a.Key.ToLower() == "adminemailid").Select(a => a.Value).SingleOrDefault().ToString(), true, "1", currentUser);
                        }
                        else
                        {
                            List<NotificationInfo> sms = new List<NotificationInfo>();
                            sms.Add(new NotificationInfo()
                            {
                                Body = smsBody,
                                To = toAddress.Split(Convert.ToChar(';'), Convert.ToChar(','), Convert.ToChar(':'), Convert.ToChar(' '), Convert.ToChar('|')).ToList()
                            });

                            SendSMS(sms, tenantCode, currentUser);
                        }
                    }
                }
                if (enableNlog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), 
                            new object[] { listTemplateSetup, sendTo, empDetails, segmentDetails, empAssignment, 
                                    culture, toAddress, company, serviceCenter, tenantCode, fuctionalPointId, currentUser });
                    }
                    string SerializedObject = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, 
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), SerializedObject);
                }
                throw;
            }
            // Always returns an empty string. The built text is only sent, never returned, and an
            // exception is rethrown instead of reaching this line.
            return "";
        }

        /// <summary>
        /// Like CreateMailContent, this method is gated by the advanced setup row for sendTo, here
        /// its Sms and SmsisSum values. The Sms value only has to be non-empty, and the message
        /// always goes straight to SendSMS, never through the ETools route.
        /// </summary>
        public string CreateSMSContent(List<TrnNotifSetupAdvanced> listNotifSetupAdv, List<TrnNotifTemplateSetup> listTemplateSetup,
           int sendTo, EmployeeDetails empDetails, ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment, string culture,
           string toAddress, string company, string serviceCenter, string tenantCode, string currentUser, string empTimezone)
        {
            try
            {
                bool enableNlog = NLogger.CheckEnableNLog(tenantCode, "api")
                    && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { listNotifSetupAdv,
                        listTemplateSetup, sendTo, empDetails, segmentDetails, empAssignment, culture, toAddress,
                        company, serviceCenter, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Reassigning the parameter means that a failure after this line logs the filtered
                // list, not the caller's full list, in the catch block.
                listNotifSetupAdv = listNotifSetupAdv.Where(t => t.SendToId == sendTo).ToList();

                if (listNotifSetupAdv != null && listNotifSetupAdv.Count() > 0 && !string.IsNullOrEmpty(listNotifSetupAdv[0].Sms))
                {
                    var sendToDetails = listNotifSetupAdv[0];
                    // Same selection rule as the mail path, applied to "sms" templates: an exact
                    // company and service center match first, with the summarized flag taken from
                    // SmsisSum.
                    var seltedTemplate = listTemplateSetup.Where(m => m.Company == company && m.ServiceCenter == serviceCenter && m.SendToId == sendTo && m.Culture == culture && m.Type.ToLower() == "sms" && m.IsSummarized == sendToDetails.SmsisSum).ToList();
                    if (seltedTemplate == null || seltedTemplate.Count() == 0)
                    {
                        // The fallback uses IsDefault templates rather than the "all" company and
                        // service center rows used by CreateSMSContentForGenTo.
                        var seltedTemplate1 = listTemplateSetup.Where(n => n.IsDefault && n.SendToId == sendTo && n.Culture == culture && n.Type.ToLower() == "sms" && n.IsSummarized == sendToDetails.SmsisSum).ToList();
                        seltedTemplate = seltedTemplate1;
                    }
                    if (seltedTemplate != null && seltedTemplate.Count() > 0)
                    {
                        // The cleanup matches CreateSMSContentForGenTo: tags are stripped, each
                        // line break or "&nbsp;" becomes a space, and the ends are trimmed.
                        var smsBody = FillSMSContent(seltedTemplate[0].Body, segmentDetails, empDetails.EmployeeName, tenantCode, currentUser, empTimezone);
                        smsBody = Regex.Replace(smsBody, "<.*?>", string.Empty);
                        smsBody = string.Join(" ", Regex.Split(smsBody, @"(?:\r\n|\n|\r|&nbsp;)"));
                        smsBody = smsBody.Trim();

                        if (toAddress != null && toAddress != string.Empty)
                        {
                            List<NotificationInfo> sms = new List<NotificationInfo>();
                            sms.Add(new NotificationInfo()
                            {
                                Body = smsBody,
                                To = toAddress.Split(Convert.ToChar(';'), Convert.ToChar(','), Convert.ToChar(':'), Convert.ToChar(' '), Convert.ToChar('|')).ToList()
                            });

                            // One NotificationInfo carries every number split from toAddress, so
                            // SendSMS receives a single message with all recipients, including any
                            // empty entries the split leaves.
                            SendSMS(sms, tenantCode, currentUser);
                        }
                    }
                }
                if (enableNlog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // This reuses methodInput when it is already set, as in the other methods;
                    // otherwise it serializes the current parameter values.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), 
                            new object[] { listNotifSetupAdv, listTemplateSetup, sendTo, empDetails, segmentDetails, 
                                    empAssignment, culture, toAddress, company, serviceCenter, tenantCode, currentUser });
                    }
                    string SerializedObject = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name 
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, 
                        source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), 
                        SerializedObject);
                }
                throw;
            }
            // Like CreateSMSContentForGenTo, this always returns an empty string; the content is
            // only delivered through SendSMS.
            return "";
        }
    }
}
