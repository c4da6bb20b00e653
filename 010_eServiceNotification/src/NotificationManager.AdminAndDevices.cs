/*
 * Builds and sends notifications to admins, pushes messages to mobile devices and looks up an
 * employee's device. CreateSMSMailContentForAdmin picks a send-to setup and a template, fills the
 * template's placeholders through FillSMSMailContentForAdmin, and sends the result as email or SMS
 * using settings read from the tenant's application configuration. FCMPushNotification posts a
 * caller-built JSON message to a push endpoint whose URL and keys come from the same
 * configuration. GetDevice reads device details from a stored procedure, and GetFuncPtCode passes
 * a lookup through to the local repository. Every method writes start and end trace entries when
 * tracing is on for the tenant and user, and writes an exception entry under a separate setting;
 * all of them store the parameter snapshot in the shared methodInput field.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Model.Common;
using eService.Model.Transaction;
using eService.Common;
using Microsoft.Graph;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Graph.Models;
using static eService.Data.Local.Models.MstNotifFunctionalPoint;
using System.Reflection.Metadata;
using eService.Logging;

namespace eService.Notification
{ 
    public partial class NotificationManager
    {
        /// <summary>
        /// Fills an admin template and sends it by email or SMS, depending on callFor. Only the
        /// exact lowercase values "email" and "sms" do any work; any other value just logs.
        /// Exceptions are logged and not rethrown, so the caller sees no failure.
        /// </summary>
        public void CreateSMSMailContentForAdmin(List<TrnNotifSetupAdvanced> notifSetupAdvanced, List<TrnNotifTemplateSetup> listTemplateSetup, int userId, string userName, string tenantCode, string company, string serviceCenter, int fuctionalPointId, Int16 moduleId, int sendTo, string culture, string link, string time, string toAddress, string ccAddress, string callFor, string currentUser)
        {
            try
            {
                // Start and end entries need both the tenant logging switch and user tracing. The
                // catch block uses its own switch, so an exception can be logged even when tracing
                // is off.
                bool isEnableNLog = NLogger.CheckEnableNLog(tenantCode) && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), notifSetupAdvanced, listTemplateSetup, userId, userName, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, sendTo, culture, link, time, toAddress, ccAddress, callFor, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                 LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Keeps only the setup rows for this recipient type. Only the first match,
                // sendToDetails[0], decides the delivery mode and the summarized flag.
                var sendToDetails = notifSetupAdvanced.Where(t => t.SendToId == sendTo).ToList();

                // The configuration is loaded once per call with an empty filter, and every key
                // lookup below reads this list.
                LocalRepository localRepository = new LocalRepository(cs.SetContext(tenantCode));
                List<MstApplicationConfiguration> appConfig = new List<MstApplicationConfiguration>();
                appConfig = localRepository.GetAllAppConfigDetails(tenantCode, "");

                if (callFor == "email")
                {
                    // Email is sent only when the setup row has a non-empty Email mode, such as
                    // "immediate".
                    if (sendToDetails != null && sendToDetails.Count > 0 && !string.IsNullOrEmpty(sendToDetails[0].Email))
                    {
                        // Looks first for a template for this company and service center that
                        // matches recipient type, culture, type "email" and the setup's EmailIsSum
                        // flag.
                        var mailTemplate = listTemplateSetup.Where(m => m.Company == company
                       && m.ServiceCenter == serviceCenter
                       && m.SendToId == sendTo && m.Culture == culture && m.Type.ToLower() == "email" && m.IsSummarized == sendToDetails[0].EmailIsSum).ToList();

                        if (mailTemplate == null || mailTemplate.Count() == 0)
                        {
                            // If there is no company-specific template, falls back to a default
                            // template with the same recipient, culture, type and summarized flag.
                            // Company and service center are ignored here.
                            mailTemplate = listTemplateSetup.Where(n => n.IsDefault == true && n.SendToId == sendTo && n.Culture == culture && n.Type.ToLower() == "email" && n.IsSummarized == sendToDetails[0].EmailIsSum).ToList();
                        }

                        // When several templates match, only the first is used. If neither lookup
                        // finds one, nothing is sent.
                        if (mailTemplate != null && mailTemplate.Count() > 0)
                        {
                            string body = FillSMSMailContentForAdmin(mailTemplate[0].Body, link, time, userName, serviceCenter, tenantCode, currentUser);
                            body = body.Trim();

                            // Carriage returns and line feeds in the subject become spaces, so a
                            // subject of "Alert\r\nNow" becomes "Alert  Now" and stays on one
                            // line.
                            string subject = FillSMSMailContentForAdmin(mailTemplate[0].Subject.Trim().Replace('\r', ' ').Replace('\n', ' '), link, time, userName, serviceCenter, tenantCode, currentUser);

                            // The mode check ignores case, so "Immediate" and "IMMEDIATE" both
                            // send at once. The notification type, the vendor and the admin sender
                            // address come from configuration keys that are also matched without
                            // regard to case.
                            if (sendToDetails[0].Email.ToLower() == "immediate")
                            {
                                SendNotificationToETools(tenantCode, appConfig.Where(a => a.Key.ToLower() == "mailnotificationtype").Select(a => a.Value).SingleOrDefault().ToString(), appConfig.Where(a => a.Key.ToLower() == "mailvendor").Select(a => a.Value).SingleOrDefault().ToString(), body, subject, toAddress, ccAddress, appConfig.Where(a => a.Key.ToLower() == "adminemailid").Select(a => a.Value).SingleOrDefault().ToString(), true, "1", currentUser);
                            }
                            if (sendToDetails[0].Email.ToLower() == "delayed")
                            {
                                var timeInSec = sendToDetails[0].EmailTime;

                            }
                            if (sendToDetails[0].Email.ToLower() == "fixed")
                            {
                                var timeInSec = sendToDetails[0].EmailTime;
                            }
                        }
                    }
                }
                else if ( callFor == "sms" && sendToDetails != null && sendToDetails.Count() > 0  && !string.IsNullOrEmpty(sendToDetails[0].Sms))
                {

                    // SMS uses the same two-step template search as email, with type "sms" and the
                    // setup's SmsisSum flag.
                    var smsTemplate = listTemplateSetup.Where(m => m.Company == company
                   && m.ServiceCenter == serviceCenter
                   && m.SendToId == sendTo && m.Culture == culture && m.Type.ToLower() == "sms" && m.IsSummarized == sendToDetails[0].SmsisSum).ToList();

                    if (smsTemplate == null || smsTemplate.Count() == 0)
                    {
                        smsTemplate = listTemplateSetup.Where(n => n.IsDefault == true && n.SendToId == sendTo && n.Culture == culture && n.Type.ToLower() == "sms" && n.IsSummarized == sendToDetails[0].SmsisSum).ToList();
                    }

                    if (smsTemplate != null && smsTemplate.Count() > 0)
                    {

                        // The filled body can still hold HTML from the template editor, which the
                        // next steps strip for plain-text SMS.
                        string body = FillSMSMailContentForAdmin(smsTemplate[0].Body, link, time, userName, serviceCenter, tenantCode, currentUser);

                        // to remove HTML tag
                        body = Regex.Replace(body, "<.*?>", string.Empty);
                        // Each line break and each &nbsp; becomes a single space. For example
                        // "Hi\r\nthere&nbsp;now" becomes "Hi there now".
                        body = string.Join(" ", Regex.Split(body, @"(?:\r\n|\n|\r|&nbsp;)"));
                        body = body.Trim();

                        if (sendToDetails[0].Sms.ToLower() == "immediate")
                        {
                            // This key is matched with its exact case, unlike the lowercased keys
                            // elsewhere, and only the exact string "true" sends through
                            // SendNotificationToETools. "True" or "1" takes the direct SendSMS
                            // route.
                            var useETools = appConfig.Where(x => x.Key == "UseEToolsJob").FirstOrDefault().Value;
                            if (useETools == "true")
                            {
                                SendNotificationToETools(tenantCode, appConfig.Where(a => a.Key.ToLower() == "smsnotificationtype").Select(a => a.Value).SingleOrDefault().ToString(), appConfig.Where(a => a.Key.ToLower() == "smsvendor").Select(a => a.Value).SingleOrDefault().ToString(), body, smsTemplate[0].Subject, toAddress, ccAddress, appConfig.Where(a => a.Key.ToLower() == "adminemailid").Select(a => a.Value).SingleOrDefault().ToString(), true, "1", currentUser);
                            }
                            else
                            {
                                // Builds a single message for the direct route, with the template
                                // subject left out.
                                List<NotificationInfo> SMSData = new List<NotificationInfo>();

                                // The To and CC strings are split on ';', ',', ':', space and '|'.
                                // "a;b c" gives three entries, and adjacent separators such as
                                // "a;;b" leave an empty entry between them.
                                SMSData.Add(new NotificationInfo()
                                {
                                    Body = body,
                                    To = toAddress.Split(new char[] { ';', ',', ':', ' ', '|' }).ToList(),
                                    CCTo = ccAddress.Split(new char[] { ';', ',', ':', ' ', '|' }).ToList()
                                });

                                this.SendSMS(SMSData, tenantCode, currentUser);
                            }
                        }
                        if (sendToDetails[0].Sms.ToLower() == "delayed")
                        {
                            var timeInSec = sendToDetails[0].Smstime;

                        }
                        if (sendToDetails[0].Sms.ToLower() == "fixed")
                        {
                            var timeInSec = sendToDetails[0].Smstime;
                        }

                    }
                }

                // Written only when the method finishes without an exception.
                if (isEnableNLog) NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             LoggingConstants.MSG_METHOD_END, source);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode))
                {
                    // Fills the parameter snapshot here if the start trace did not already set it.
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), notifSetupAdvanced, listTemplateSetup, userId, userName, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, sendTo, culture, link, time, toAddress, ccAddress, callFor, currentUser);
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
            }
        }

        /// <summary>
        /// Replaces the Link, Time, UserName and ServiceCenter placeholders in a template string
        /// and returns the result. Each placeholder is written either raw, as &lt;%Name%&gt;, or
        /// HTML-encoded, as &amp;lt;%Name%&amp;gt;. For a given name, the encoded form is replaced
        /// only when the raw form is absent. Errors are logged and rethrown, so they reach
        /// CreateSMSMailContentForAdmin's catch block.
        /// </summary>
        public string FillSMSMailContentForAdmin(string mailStructure, string link, string time, string userName, string serviceCenter, string tenantCode, string currentUser)
        {
            try
            {
                bool isEnableNLog = NLogger.CheckEnableNLog(tenantCode) && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), mailStructure, link, time, userName, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                 LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // All copies of the placeholder are replaced. For example, "Open <%Link%> now"
                // with link " x " becomes "Open x now", because only the link is trimmed.
                if (mailStructure.Contains("<%Link%>"))
                {
                    mailStructure = mailStructure.Replace("<%Link%>", link.Trim());
                }
                else if (mailStructure.Contains("&lt;%Link%&gt;"))
                {
                    // Encoded placeholders come from HTML-edited templates, where the angle
                    // brackets are stored as entities.
                    mailStructure = mailStructure.Replace("&lt;%Link%&gt;", link.Trim());
                }

                // Time is inserted exactly as the caller formatted it; it is neither trimmed nor
                // reformatted.
                if (mailStructure.Contains("<%Time%>"))
                {
                    mailStructure = mailStructure.Replace("<%Time%>", time);
                }
                else if (mailStructure.Contains("&lt;%Time%&gt;"))
                {
                    mailStructure = mailStructure.Replace("&lt;%Time%&gt;", time);
                }

                // Under the else-if, a template holding both <%UserName%> and &lt;%UserName%&gt;
                // has only the raw copy filled, and the encoded copy stays in the output.
                if (mailStructure.Contains("<%UserName%>"))
                {
                    mailStructure = mailStructure.Replace("<%UserName%>", userName);
                }
                else if (mailStructure.Contains("&lt;%UserName%&gt;"))
                {
                    mailStructure = mailStructure.Replace("&lt;%UserName%&gt;", userName);
                }

                // The service center value is inserted as given, so a template without this
                // placeholder is returned unchanged apart from the earlier substitutions.
                if (mailStructure.Contains("<%ServiceCenter%>"))
                {
                    mailStructure = mailStructure.Replace("<%ServiceCenter%>", serviceCenter);
                }
                else if (mailStructure.Contains("&lt;%ServiceCenter%&gt;"))
                {
                    mailStructure = mailStructure.Replace("&lt;%ServiceCenter%&gt;", serviceCenter);
                }

                if (isEnableNLog) NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             LoggingConstants.MSG_METHOD_END, source);

                return mailStructure;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), mailStructure, link, time, userName, tenantCode, currentUser);
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the functional point rows for a module and point from the local repository. The
        /// repository takes moduleId first, while this method takes the point id first, so keep the
        /// swap when changing either signature.
        /// </summary>
        public List<MstNotifFunctionalPoint> GetFuncPtCode(int fuctionalPointId, Int16 moduleId, string tenantCode, string currentUser)
        {
            try
            {
                bool isEnableNLog = NLogger.CheckEnableNLog(tenantCode) && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), fuctionalPointId, moduleId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                 LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                LocalRepository localRepository = new LocalRepository(cs.SetContext(tenantCode));
                var funPoint = localRepository.GetFuncPtCode(moduleId, fuctionalPointId, tenantCode, currentUser);
                if (isEnableNLog) NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             LoggingConstants.MSG_METHOD_END, source);
                return funPoint;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), fuctionalPointId, moduleId, tenantCode, currentUser);
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }

        /// <summary>
        /// Posts msg as a UTF-8 JSON body to the configured push URL and returns the HTTP response.
        /// The caller must supply the full JSON payload, because nothing is added to it here.
        /// Errors are logged and rethrown.
        /// </summary>
        public HttpWebResponse FCMPushNotification(string msg, string deviceId, string deviceType, string tenantCode, string currentUser)
        {
            HttpWebResponse result = null;
            try
            {
                bool isEnableNLog = NLogger.CheckEnableNLog(tenantCode) && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), msg, deviceId, deviceType, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                 LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                string MsgResponse = string.Empty;

                CodeSecurity sec = new CodeSecurity();
                LocalRepository localRepository = new LocalRepository(cs.SetContext(tenantCode));
                List<MstApplicationConfiguration> appConfig = localRepository.GetAllAppConfigDetails(tenantCode, "");
                // The key names are built from deviceType, so a deviceType of "Android" reads
                // "AndroidFCMAuthKey" and "AndroidGoogleSenderId". The key lookups match case
                // exactly.
                var FCMAuthKey = appConfig.Where(x => x.Key == deviceType + "FCMAuthKey").FirstOrDefault().Value;
                var FCMGoogleSenderId = appConfig.Where(x => x.Key == deviceType + "GoogleSenderId").FirstOrDefault().Value;
                var PushNotifURL = appConfig.Where(x => x.Key == "PushNotifURL").FirstOrDefault().Value;
                sec.HttpUrl = PushNotifURL;
                HttpWebRequest request = sec.CallWebRequest();
                request.Method = "post";
                request.ContentType = "application/json";
                // The headers follow the "Authorization: key=..." and "Sender: id=..." form of the
                // Firebase legacy HTTP API.
                request.Headers.Add(string.Format("Authorization: key={0}", FCMAuthKey));
                request.Headers.Add(string.Format("Sender: id={0}", FCMGoogleSenderId));
                Byte[] byteArray = Encoding.UTF8.GetBytes(msg);
                // The content length must equal the encoded byte count, not the string length,
                // because multi-byte characters make the two differ.
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
                // GetResponse throws a WebException when the status is not a success, so the catch
                // block handles failed pushes.
                WebResponse responsePush = request.GetResponse();
                dataStream = responsePush.GetResponseStream();
                using (StreamReader tReader = new StreamReader(dataStream))
                {
                    MsgResponse = tReader.ReadToEnd();
                    // The response object is returned after its body stream has been read and
                    // closed, so callers can read its status and headers but not its body.
                    result = (HttpWebResponse)responsePush;
                    tReader.Close();
                    dataStream.Close();
                }
                if (isEnableNLog) NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             LoggingConstants.MSG_METHOD_END, source);
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), msg, deviceId, deviceType, tenantCode, currentUser);
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads the device token, device type and time zone for an employee of a company through a
        /// stored procedure on the eservicetech database. The connection is chosen from the
        /// tenant's data.
        /// </summary>
        public EmployeeDeviceDetails GetDevice(string company, string empCode, string tenantCode, string currentUser)
        {
            try
            {
                bool isEnableNLog = NLogger.CheckEnableNLog(tenantCode) && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isEnableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), company, empCode, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                 LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                TenantData objTenant = new TenantHelper().GetTenantData(tenantCode);
                // Starts as an empty object, so the method returns an empty EmployeeDeviceDetails
                // rather than null when the procedure returns no rows.
                var emp = new EmployeeDeviceDetails();
                DBHelper dbHelper = new DBHelper(objTenant, DBHelper.DatabaseType.eservicetech);
                List<System.Data.Common.DbParameter> dbParams = new List<System.Data.Common.DbParameter>()
                {
                   dbHelper.GetParameter(DBParameter.Company, company ),
                   dbHelper.GetParameter(DBParameter.ResourceId, empCode ),
                };
                using (var dr = dbHelper.GetDataReader(DBProperty.eServiceTech_GetDevice, dbParams, System.Data.CommandType.StoredProcedure))
                {
                    if (dr != null)
                    {
                        if (dr.HasRows)
                        {
                            // Every row overwrites emp, so when the procedure returns several
                            // rows, the last one read wins.
                            while (dr.Read())
                            {
                                emp = new EmployeeDeviceDetails()
                                {
                                    EmployeeTimeZone = dr["EmployeeTimeZone"].ToString(),
                                    DeviceToken = dr["DeviceToken"].ToString(),
                                    DeviceType = dr["DeviceType"].ToString(),
                                   
                                };
                            }
                        }
                    }
                }
                if (isEnableNLog) NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             LoggingConstants.MSG_METHOD_END, source);
                return emp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode))
                {
                    if (methodInput == string.Empty) methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), company, empCode, tenantCode, currentUser);
                    var serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // On any exception the error is logged and null is returned instead of rethrown,
                // so callers must handle both null and an empty result.
                return null;
            }
        }
    }
}
