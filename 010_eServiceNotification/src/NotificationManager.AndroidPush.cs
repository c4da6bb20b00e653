/*
 * Builds an Android push notification from a stored template, sends it through FCMPushNotification
 * and records the outcome in a tenant's push notification log. SendAndroidPushNotif picks a
 * template and fills its placeholders from the call arguments. It then sends the payload, turns
 * the HTTP response into a one-line summary and passes everything to SavePushNotifLogData, which
 * writes a PushNotificationData row through a LocalRepository bound to the tenant. Both methods
 * use the class's methodInput and source members for NLogger tracing. Start and end entries are
 * written only when the tenant's "api" logging and the user's trace are both enabled. Each method
 * catches and logs its own exceptions instead of passing them to the caller.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using Task = System.Threading.Tasks.Task;
using eService.Data.Common;
using eService.Logging;
using eService.Data.Local;
using eService.Model.Common;
using eService.Data.Local.Models;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        #region "Push Notifications"

        /// <summary>
        /// Returns nothing, so the outcome shows only in the push log row and the NLogger entries.
        /// soNo must hold two '|'-separated parts with an integer second part, because that part is
        /// both a placeholder value and the log's segment number.
        /// </summary>
        public void SendAndroidPushNotif(string mobileDeviceToken, string empCode, string company, string serviceCenter, string soNo, string type, string startDate, string endDate, string tenantCode, bool UseFCM,
            List<TrnNotifSetupAdvanced> listNotifSetupAdv, List<TrnNotifTemplateSetup> listTemplateSetup, string currentUser, int LineNo)
        {
            string responseDetails = string.Empty;
            // Hint appended to the summary stored for any exception.
            string notMessages = "Please verify push notification setup.";
            // For example "SO123|4" gives SONumber[0] = "SO123" and SONumber[1] = "4"; index 1 is
            // read later without a length check.
            string[] SONumber = soNo.Split(new char[] { '|' });
            // Stays empty when no matching template exists, and an empty payload is still sent and
            // logged.
            string payload = string.Empty;
            try
            {
                // Computed once and reused for the end-of-method trace entry below.
                bool checkEnableEndpoint = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (checkEnableEndpoint)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mobileDeviceToken, empCode, company,
                           serviceCenter, soNo, type, startDate, endDate, tenantCode, UseFCM, listNotifSetupAdv, listTemplateSetup, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                       source, methodInput, "", "", "", "");
                }
                if (listTemplateSetup != null && listTemplateSetup.Count() > 0)
                {
                    // Only the first template whose type is "push" in any letter case, with
                    // DeviceId 1 and SendToId 2, is used; any other matches are ignored.
                    TrnNotifTemplateSetup objTemplateSetup = listTemplateSetup.Where(a => ((a.Type.ToLower() == "push" && a.DeviceId == 1) && a.SendToId == 2)).FirstOrDefault();
                    if (objTemplateSetup != null)
                    {
                        payload = objTemplateSetup.Body;
                        // The stored body holds HTML-escaped rich-text markup. Dropping "amp;"
                        // turns double-escaped text such as "&amp;lt;%EID%&amp;gt;" into
                        // "&lt;%EID%&gt;", which the escaped placeholder checks below then match.
                        // The removal applies to every "amp;" in the body, not only to
                        // placeholders.
                        payload = payload.Replace("&quot;", "\"")
                            .Replace("amp;", "")
                            .Replace("<p>", "")
                            .Replace("</p>", "");
                        // Each placeholder is replaced in both its raw form and its HTML-escaped
                        // form, since the body may carry either after the cleanup above. The
                        // Contains checks only skip Replace calls that would change nothing.
                        if (payload.Contains("<%DeviceId%>"))
                        {
                            payload = payload.Replace("<%DeviceId%>", mobileDeviceToken);
                        }
                        if (payload.Contains("&lt;%DeviceId%&gt;"))
                        {
                            payload = payload.Replace("&lt;%DeviceId%&gt;", mobileDeviceToken);
                        }
                        if (payload.Contains("<%currDate%>"))
                        {
                            // Uses the UTC date formatted with the current culture's short date
                            // pattern, so the resulting text depends on the server's culture.
                            payload = payload.Replace("<%currDate%>", DateTime.UtcNow.ToShortDateString());
                        }
                        if (payload.Contains("&lt;%currDate%&gt;"))
                        {
                            payload = payload.Replace("&lt;%currDate%&gt;", DateTime.UtcNow.ToShortDateString());
                        }
                        if (payload.Contains("<%ACT%>"))
                        {
                            // ACT becomes "1" when the template's FunctionalPointId is 2 and "0"
                            // otherwise.
                            payload = payload.Replace("<%ACT%>", objTemplateSetup.FunctionalPointId == 2 ? "1" : "0");
                        }
                        if (payload.Contains("&lt;%ACT%&gt;"))
                        {
                            payload = payload.Replace("&lt;%ACT%&gt;", objTemplateSetup.FunctionalPointId == 2 ? "1" : "0");
                        }
                        if (payload.Contains("<%EID%>"))
                        {
                            // Values are trimmed before insertion. Trim is only called when the
                            // placeholder is present, so a null argument matters only if its
                            // placeholder appears in the body.
                            payload = payload.Replace("<%EID%>", empCode.Trim());
                        }
                        if (payload.Contains("&lt;%EID%&gt;"))
                        {
                            payload = payload.Replace("&lt;%EID%&gt;", empCode.Trim());
                        }
                        if (payload.Contains("<%COM%>"))
                        {
                            payload = payload.Replace("<%COM%>", company.Trim());
                        }
                        if (payload.Contains("&lt;%COM%&gt;"))
                        {
                            payload = payload.Replace("&lt;%COM%&gt;", company.Trim());
                        }
                        if (payload.Contains("<%SC%>"))
                        {
                            payload = payload.Replace("<%SC%>", serviceCenter.Trim());
                        }
                        if (payload.Contains("&lt;%SC%&gt;"))
                        {
                            payload = payload.Replace("&lt;%SC%&gt;", serviceCenter.Trim());
                        }
                        if (payload.Contains("<%SO%>"))
                        {
                            // SO takes the part of soNo before the '|'.
                            payload = payload.Replace("<%SO%>", SONumber[0].Trim());
                        }
                        if (payload.Contains("&lt;%SO%&gt;"))
                        {
                            payload = payload.Replace("&lt;%SO%&gt;", SONumber[0].Trim());
                        }
                        if (payload.Contains("<%SN%>"))
                        {
                            // SN takes the part after the '|', the same text later converted to
                            // the log's segment number.
                            payload = payload.Replace("<%SN%>", SONumber[1].Trim());
                        }
                        if (payload.Contains("&lt;%SN%&gt;"))
                        {
                            payload = payload.Replace("&lt;%SN%&gt;", SONumber[1].Trim());
                        }
                        if (payload.Contains("<%ST%>"))
                        {
                            payload = payload.Replace("<%ST%>", startDate.Trim());
                        }
                        if (payload.Contains("&lt;%ST%&gt;"))
                        {
                            payload = payload.Replace("&lt;%ST%&gt;", startDate.Trim());
                        }
                        if (payload.Contains("<%ET%>"))
                        {
                            payload = payload.Replace("<%ET%>", endDate.Trim());
                        }
                        if (payload.Contains("&lt;%ET%&gt;"))
                        {
                            payload = payload.Replace("&lt;%ET%&gt;", endDate.Trim());
                        }
                    }
                }
                // Called even when the payload is empty; a null response is handled as a failure
                // below.
                HttpWebResponse response = FCMPushNotification(payload, mobileDeviceToken, "android", tenantCode, currentUser);
                string status = string.Empty;
                string statusDesc = string.Empty;
                string success = string.Empty;
                if (response != null)
                {
                    status = response.StatusCode.ToString();
                    statusDesc = response.StatusDescription.ToString();
                    // Compares the enum name, so only HttpStatusCode.OK counts as success. A 200
                    // response described as "OK" yields "Success: True, Status: OK,
                    // StatusDescription: OK".
                    if (status == "OK")
                    {
                        success = "Success: True,";
                    }
                    else
                    {
                        success = "Success: False,";
                    }
                    responseDetails = success + " Status: " + status + ", StatusDescription: " + statusDesc;
                }
                else
                {
                    // Without a response object, a fixed failure summary in the same format is
                    // stored.
                    responseDetails = "Success: False, Status: BadRequest, StatusDescription: BadRequest";
                }
                // Convert.ToInt32 throws on a non-numeric second part of soNo, which moves control
                // to the catch block.
                SavePushNotifLogData(empCode, company, serviceCenter, Convert.ToInt32(SONumber[1]), LineNo, payload, tenantCode, currentUser, responseDetails);
                if (checkEnableEndpoint)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                bool check = NLogger.CheckExceptionNLog(tenantCode, "api");
                if (check)
                {
                    // Parameters are captured here only when the start trace above left the shared
                    // methodInput empty.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mobileDeviceToken, empCode, company,
                           serviceCenter, soNo, type, startDate, endDate, tenantCode, UseFCM, listNotifSetupAdv, listTemplateSetup, currentUser);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source,
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                    if (ex.Message.Contains("(404)"))
                    {
                        // Periods in the exception message become commas. For example, "Not
                        // found." is stored as "Not found," followed by the setup hint.
                        responseDetails = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notMessages + "";
                    }
                    else
                    {
                        responseDetails = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notMessages + "";
                    }
                    // The failure row is written only when exception logging is on for the tenant.
                    // It reads SONumber[1] as the segment number again.
                    SavePushNotifLogData(empCode, company, serviceCenter, Convert.ToInt32(SONumber[1]), LineNo, payload, tenantCode, currentUser, responseDetails);
                }
            }
          
        }

        /// <summary>
        /// Writes one push notification log row, and responseDetails is an empty string when the
        /// caller omits it. Errors are logged and not rethrown, so the caller cannot tell whether
        /// the row was saved.
        /// </summary>
        public void SavePushNotifLogData(string empCode, string company, string serviceCenter, int SegmentNo, int lineNo, string payLoad, string tenantCode, string currentUser, string responseDetails = "")
        {
            try
            {
                bool checkEnableEndpoint = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (checkEnableEndpoint)
                {
                    // The payload and response text are not part of the traced parameters.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empCode, company, serviceCenter, SegmentNo, lineNo, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                       source, methodInput, "", "", "", "");
                }
                PushNotificationData objData = new PushNotificationData();
                objData.EmployeeCode = empCode;
                objData.Company = company;
                objData.ServiceCenter = serviceCenter;
                objData.SegmentNo = SegmentNo;
                objData.LineNo = lineNo;
                objData.Payload = payLoad;
                // The timestamp is taken in UTC, matching the date placeholder filled by the
                // sender.
                objData.CreatedOn = DateTime.UtcNow;
                objData.CreatedBy = currentUser;
                objData.ResponseDetails = responseDetails;

                ConnectionSetting objcon = new ConnectionSetting();
                // The repository is built on a context selected by tenantCode, so the row is
                // written to that tenant's data store.
                var objdata = new LocalRepository(objcon.SetContext(tenantCode));
                // If the insert throws, the end trace below is skipped and the exception is logged
                // in the catch block.
                objdata.InsertPushNotifLog(objData, tenantCode, currentUser);
                if (checkEnableEndpoint)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source,
                       "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                bool check = NLogger.CheckExceptionNLog(tenantCode, "api");
                if (check)
                {
                    // Fills methodInput only if the start trace did not already set it.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empCode, company, serviceCenter, SegmentNo, lineNo, tenantCode, currentUser);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source,
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                }
            }
        }

        #endregion
    }
}
