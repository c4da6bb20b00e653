/*
 * Builds an iOS push notification from a stored template and sends it either through FCM or
 * directly to APNs, recording the outcome. A push template is chosen, and its placeholders are
 * filled from the employee, company, service center, order and date arguments. Each placeholder is
 * matched in both its literal and its HTML-encoded form. The UseFCM flag then selects the send
 * path. The FCM path turns the HTTP response into a status string and saves it with
 * SavePushNotifLogData. The APNs path builds a payload with GeneratPayload, reads the signing
 * settings from tenant configuration and hands everything to ApnHttp2SenderByToken.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using Microsoft.Graph;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        /// <summary>
        /// soNo must hold at least two '|'-separated parts, because arrSO[1] is read both for the
        /// SN placeholder and for the saved log record. Example: "SO100|3" gives SO "SO100" and a
        /// line value of 3. The methodInput field is shared with the catch block, which fills it
        /// only if it was not already set here.
        /// </summary>
        public void SendiOSPushNotif(string mobileDeviceToken, string empCode, string company, string serviceCenter, string soNo, string type, string startDate, string endDate, string tenantCode, bool UseFCM, List<TrnNotifSetupAdvanced> listNotifSetupAdv, List<eService.Data.Local.Models.TrnNotifTemplateSetup> listTemplateSetup, string currentUser, int LineNo)
        {
            string responseCode = string.Empty;
            string success = string.Empty;
            string resReason = string.Empty;
            string data = string.Empty;
            // This hint is appended to every failure message written from the catch block.
            string ResponseReq = "Please verify push notification setup.";
            string body = string.Empty;
            string[] arrSO = soNo.Split('|');
            try
            {
                // Start-of-method logging happens only when API logging is enabled for the tenant
                // and tracing is on for this user.
                if (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON))
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), mobileDeviceToken, empCode, company, serviceCenter, soNo, type, startDate, endDate, tenantCode, UseFCM, listNotifSetupAdv, listTemplateSetup, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // When there are no templates or none match, body stays empty and that empty body
                // is still sent below.
                if (listTemplateSetup != null && listTemplateSetup.Count() > 0)
                {
                    // Only the first template whose Type is "push" (compared in lowercase) and
                    // whose DeviceId and SendToId both equal 2 is used; any later matches are
                    // ignored.
                    var selectedTemplate = listTemplateSetup.Where(a => a.Type.ToLower() == "push" && a.DeviceId == 2 && a.SendToId == 2)
                        .FirstOrDefault();

                    if (selectedTemplate != null)
                    {
                        body = selectedTemplate.Body;
                        // Templates are stored as HTML-encoded rich text. Quotes are restored and
                        // paragraph tags stripped so the body can be used as JSON. Removing "amp;"
                        // turns "&amp;lt;" into "&lt;", which the encoded placeholder checks below
                        // then match.
                        body = body.Replace("&quot;", "\"").Replace("amp;", "").Replace("<p>", "").Replace("</p>", "");

                        // Each placeholder is checked twice, as "<%X%>" and as "&lt;%X%&gt;", so
                        // templates saved in either form are filled in. Replace acts on every
                        // occurrence, so the Contains checks only skip work.
                        if (body.Contains("<%DeviceId%>"))
                        {
                            body = body.Replace("<%DeviceId%>", mobileDeviceToken);
                        }
                        if (body.Contains("&lt;%DeviceId%&gt;"))
                        {
                            body = body.Replace("&lt;%DeviceId%&gt;", mobileDeviceToken);
                        }
                        if (body.Contains("<%currDate%>"))
                        {
                            // The date is the current UTC date in the server culture's short
                            // format, not a local time.
                            body = body.Replace("<%currDate%>", DateTime.UtcNow.ToShortDateString());
                        }
                        if (body.Contains("&lt;%currDate%&gt;"))
                        {
                            body = body.Replace("&lt;%currDate%&gt;", DateTime.UtcNow.ToShortDateString());
                        }
                        if (body.Contains("<%ACT%>"))
                        {
                            // ACT becomes "1" only when the template's FunctionalPointId is 2;
                            // every other value gives "0".
                            body = body.Replace("<%ACT%>", selectedTemplate.FunctionalPointId == 2 ? "1" : "0");
                        }
                        if (body.Contains("&lt;%ACT%&gt;"))
                        {
                            body = body.Replace("&lt;%ACT%&gt;", selectedTemplate.FunctionalPointId == 2 ? "1" : "0");
                        }
                        // The substituted values are trimmed before insertion, but they are not
                        // JSON-escaped.
                        if (body.Contains("<%EID%>"))
                        {
                            body = body.Replace("<%EID%>", empCode.Trim());
                        }
                        if (body.Contains("&lt;%EID%&gt;"))
                        {
                            body = body.Replace("&lt;%EID%&gt;", empCode.Trim());
                        }
                        if (body.Contains("<%COM%>"))
                        {
                            body = body.Replace("<%COM%>", company.Trim());
                        }
                        if (body.Contains("&lt;%COM%&gt;"))
                        {
                            body = body.Replace("&lt;%COM%&gt;", company.Trim());
                        }
                        if (body.Contains("<%SC%>"))
                        {
                            body = body.Replace("<%SC%>", serviceCenter.Trim());
                        }
                        if (body.Contains("&lt;%SC%&gt;"))
                        {
                            body = body.Replace("&lt;%SC%&gt;", serviceCenter.Trim());
                        }
                        if (body.Contains("<%SO%>"))
                        {
                            body = body.Replace("<%SO%>", arrSO[0].Trim());
                        }
                        if (body.Contains("&lt;%SO%&gt;"))
                        {
                            body = body.Replace("&lt;%SO%&gt;", arrSO[0].Trim());
                        }
                        // SN takes the second part of soNo. This is the same value that is later
                        // converted to an integer for the log record.
                        if (body.Contains("<%SN%>"))   
                        {
                            body = body.Replace("<%SN%>", arrSO[1].Trim());
                        }
                        if (body.Contains("&lt;%SN%&gt;"))   
                        {
                            body = body.Replace("&lt;%SN%&gt;", arrSO[1].Trim());
                        }
                        if (body.Contains("<%ST%>"))
                        {
                            body = body.Replace("<%ST%>", startDate.Trim());
                        }
                        if (body.Contains("&lt;%ST%&gt;"))
                        {
                            body = body.Replace("&lt;%ST%&gt;", startDate.Trim());
                        }
                        if (body.Contains("<%ET%>"))
                        {
                            body = body.Replace("<%ET%>", endDate.Trim());
                        }
                        if (body.Contains("&lt;%ET%&gt;"))
                        {
                            body = body.Replace("&lt;%ET%&gt;", endDate.Trim());
                        }
                    }
                }

                // Only the FCM branch saves a log record on normal completion. The APNs branch
                // leaves that to the sender it calls.
                if(UseFCM)
                {
                    HttpWebResponse response = FCMPushNotification(body, mobileDeviceToken, "ios", tenantCode, currentUser);
                    if (response != null)
                    {
                        // StatusCode is converted to its enum name, so success is recognised only
                        // when the text is exactly "OK".
                        responseCode = Convert.ToString(response.StatusCode);
                        resReason = Convert.ToString(response.StatusDescription);

                        if (responseCode == "OK")
                        {
                            success = "Success: True,";
                        }
                        else
                        {
                            success = "Success: False,";
                        }

                        // Example: a 200 response with description "OK" gives "Success: True,
                        // Status: OK, StatusDescription: OK".
                        data = success + " Status: " + responseCode + ", StatusDescription: " + resReason;
                    }
                    else
                    {
                        // A null response is recorded as a BadRequest failure so that a log row is
                        // still written.
                        data = "Success: False, Status: BadRequest, StatusDescription: BadRequest";
                    }

                    // Convert.ToInt32 throws if the second part of soNo is not numeric, and that
                    // exception is handled by the catch block below.
                    SavePushNotifLogData(empCode, company, serviceCenter, Convert.ToInt32(arrSO[1]), LineNo, body, tenantCode, currentUser, data);
                }
                else
                {
                    JObject payload = GeneratPayload(body, tenantCode, currentUser);

                    // The APNs token-signing settings are read from the tenant's application
                    // configuration on every call.
                    List<MstApplicationConfiguration> listAppConfig = new LocalRepository(cs.SetContext(tenantCode)).GetAllAppConfigDetails(tenantCode, "");
                    // Each of these keys must be present, since a missing key makes FirstOrDefault
                    // return null and reading .Value then throws into the catch block.
                    string P8key = listAppConfig.Where(x => x.Key == "APNp8key").FirstOrDefault().Value;
                    string p8KeyId = listAppConfig.Where(x => x.Key == "APNp8keyid").FirstOrDefault().Value;
                    string APNTeamId = listAppConfig.Where(x => x.Key == "APNTeamid").FirstOrDefault().Value;
                    string APNBundleId = listAppConfig.Where(x => x.Key == "APNBundleid").FirstOrDefault().Value;
                    string CertHostname = listAppConfig.Where(x => x.Key == "APNCertificateHostname").FirstOrDefault().Value;
                    ApnHttp2SenderByToken asb = new ApnHttp2SenderByToken(P8key, p8KeyId, APNTeamId, APNBundleId, CertHostname);
                    // The call's result is not observed here, so outcomes of this send are not
                    // turned into the data string used by the FCM path.
                    asb.SendTestAsync(empCode, company, mobileDeviceToken, payload, tenantCode, currentUser, null, "0", "10");
                }

            }
            catch (Exception ex)
            {
                // The failure is logged and saved as a push record only when exception logging is
                // enabled for the tenant. Otherwise the exception is just rethrown.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // The method parameters are captured here when start-of-method logging was
                    // skipped, so the exception log still carries the inputs.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), mobileDeviceToken, empCode, company, serviceCenter, soNo, type, startDate, endDate, tenantCode, UseFCM, listNotifSetupAdv, listTemplateSetup, currentUser);
                    }

                    string exception = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exception);

                    if (ex.Message.Contains("(404)"))
                    {
                        // Periods in the exception message are turned into commas, for example
                        // "Not found." becomes "Not found,", before the setup hint is appended.
                        data = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + ResponseReq;
                    }
                    else
                    {
                        data = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + ResponseReq;
                    }
                    // The partly or fully substituted body is saved with the failure. This call
                    // reads arrSO[1] again, so a bad soNo can throw a second time inside the catch
                    // block.
                    SavePushNotifLogData(empCode, company, serviceCenter, Convert.ToInt32(arrSO[1]), LineNo, body, tenantCode, currentUser, data);
                }

                // A bare throw rethrows the original exception with its stack trace, so the caller
                // still sees the failure after it has been logged.
                throw;
            }
        }


    }
}
