/*
 * Sends one-off test notifications for a tenant: an SMS to typed-in contact numbers, or a push
 * message to one Android or iOS device token. Every send loads the same template setup list and
 * prefers a row that matches company, service center, channel, device and culture exactly, falling
 * back to the row whose company and service center are both "all". Push sends fill the template's
 * device and date placeholders, deliver through FCM or, for iOS without FCM, through an APNs
 * HTTP/2 sender built from app config keys, and record the outcome through SavePushNotifLogData.
 * GetResponseDetails reads back the newest stored response text, while the dropdown helpers list
 * device types and read an Attrib1 value through an ERP stored procedure. All methods share the
 * class's methodInput field for log input and log entry and exceptions through NLogger when the
 * tenant enables it; the SMS and device-type methods rethrow, the others swallow errors.
 */
using eService.Common;
using eService.Data.Local;
using eService.Data.Common;
using eService.Logging;
using System;
using System.Net;
using System.Net.Mail;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using eService.Data.Local.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Graph.Models;
using Microsoft.Identity.Client;
using Microsoft.Kiota.Abstractions.Authentication;
using Microsoft.Graph;
using Azure.Identity;
using Azure.Core;
using System.Data.Common;
using eService.Model.Transaction;
using eService.Data.ERP;
using System.Reflection;
using System.Linq.Expressions;

namespace eService.Notification
{
	public partial class NotificationManager
	{
        /// <summary>
        /// Builds a single SMS from the tenant's matching template body and hands it to SendSMS,
        /// returning whatever result dictionary SendSMS produces.
        /// </summary>
        public Dictionary<string, string> SendTestSMSNotification(string contactNo, string tenantCode, string currentUser, string company, string servCntr, string culture)
		{
			Dictionary<string, string> reponseDictionary = new Dictionary<string, string>();
			try
			{
				#region Log Method Entry with its Input Values
				// Entry logging needs both the tenant's API logging and the current user's trace
				// setting; the logged input covers contactNo, tenantCode and currentUser only.
				if (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD))
				{
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), contactNo, tenantCode, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
                #endregion

                //Initialization
                LocalRepository _repoLocal = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
				List<NotificationInfo> notifLst = new();

                // The same setup query with the same arguments is used by all three test senders;
                // each then narrows the list by channel and, for push, by DeviceId.
                var retNotifTempSetupLst = _repoLocal.GetNotifTemplateSetupByFP(6, 1, tenantCode, currentUser);

                //If Company and servicecenter value is not empty, get specific setup
                var retNotifTempSetup = retNotifTempSetupLst.Where(x => x.Company == company && x.ServiceCenter == servCntr && x.Type.ToLower() == "sms" && x.Culture == culture).ToList();

                #region if notif temp setup is empty, call catch all record
                // The fallback runs when no exact row matched. Here company and service center
                // compare case-insensitively against "all", while the exact match above is
                // case-sensitive; culture must match exactly in both.
                if (retNotifTempSetup == null || retNotifTempSetup.Count <= 0)
                {
                    //If Company or servicecenter value is empty, get catch all
                    retNotifTempSetup = retNotifTempSetupLst.Where(x =>
                        x.Company.ToLower() == "all" &&
                        x.ServiceCenter.ToLower() == "all" && x.Type.ToLower() == "sms" && x.Culture == culture
                        ).ToList();
                }

                #endregion

                // The first matching template supplies the body. Recipients come from splitting
                // contactNo on ';', ',', ':', space and '|', so "0911;0922|0933" gives three
                // numbers; "0911, 0922" gives "0911", an empty entry and "0922", because empty
                // entries are kept.
                notifLst.Add(new NotificationInfo()
				{
                    Body = retNotifTempSetup.FirstOrDefault().Body,
                    To = contactNo.Split(new Char[] { ';', ',', ':', ' ', '|' }).ToList()
                });

				// The dictionary returned by SendSMS replaces the empty one created above and
				// becomes the method's result.
				reponseDictionary = SendSMS(notifLst, tenantCode, currentUser);
			}
			catch (Exception ex)
			{
                #region Log Exception
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					// methodInput is a class field, so it is rebuilt here only when entry logging
					// left it empty.
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), contactNo, tenantCode, currentUser);
					}
					string SerializedString = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
							LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), SerializedString);
				}
				#endregion
				// The exception is rethrown after logging, so callers of the SMS test see the
				// failure instead of a result dictionary.
				throw;
			}

			return reponseDictionary;
		}

		/// <summary>
		/// Push notification for Android Devices
		/// </summary>
		public Dictionary<string, string> TestAndroidPush(string empid, string company, string deviceToken, string tenantCode, string currentUser, string deviceType, string servCntr, string culture)
		{
			Dictionary<string, string> reponseDictionary = new Dictionary<string, string>();
			string response = string.Empty;
			string success = string.Empty;
			string statusCode = string.Empty;
			string statusDescription = string.Empty;
			// This hint is appended to every error message the catch block builds.
			string notifResponse = "Please verify push notification setup.";
			string errorResp = string.Empty;
			string payload = string.Empty;
			try
			{
				#region Log Method Entry with its Input Values
				if (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD))
				{
					// The logged input omits deviceType, servCntr and culture.
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empid, company, deviceToken, tenantCode, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
				#endregion

				string deviceId = deviceToken;
				LocalRepository _repoLocal = new LocalRepository(cs.SetContext(tenantCode));
				// Android templates are those with DeviceId 1; TestIOSPush uses DeviceId 2 from
				// the same list.
				var retNotifTempSetupLst = _repoLocal.GetNotifTemplateSetupByFP(6, 1, tenantCode, currentUser);

                //If Company and servicecenter value is not empty, get specific setup
                var retNotifTempSetup = retNotifTempSetupLst.Where(x => x.Company == company && x.ServiceCenter == servCntr && x.Type.ToLower() == "push" && x.DeviceId == 1 && x.Culture == culture).ToList();

                #region if notif temp setup is empty, call catch all record
                // Same catch-all fallback as the SMS test, restricted to push rows for DeviceId 1.
                if (retNotifTempSetup == null || retNotifTempSetup.Count <= 0)
                {
                    //If Company or servicecenter value is empty, get catch all
                    retNotifTempSetup = retNotifTempSetupLst.Where(x =>
                        x.Company.ToLower() == "all" &&
                        x.ServiceCenter.ToLower() == "all" && x.Type.ToLower() == "push" && x.DeviceId == 1 && x.Culture == culture
                        ).ToList();
                }

                #endregion

                if (retNotifTempSetup != null)
				{
					// The template body is raw text that becomes the FCM payload after the cleanup
					// and placeholder substitution below.
					payload = retNotifTempSetup.ToList().FirstOrDefault().Body;
					// The stripping order matters: "&quot;" is decoded first, then every "amp;" is
					// dropped, so "&amp;" becomes "&" and "&amp;lt;" becomes "&lt;". For example,
					// "&amp;lt;%DeviceId%&amp;gt;" turns into "&lt;%DeviceId%&gt;", which the
					// encoded-placeholder check below then replaces.
					payload = payload.Replace("&quot;", "\"").Replace("amp;", "").Replace("<p>", "").Replace("</p>", "");
					// Placeholders are matched in both raw and HTML-encoded form because "&lt;"
					// and "&gt;" are not decoded above.
					if (payload.Contains("<%DeviceId%>"))
					{
						// The device token typed in for the test replaces the placeholder, so the
						// payload is addressed to that one device.
						payload = payload.Replace("<%DeviceId%>", deviceId);
					}
					if (payload.Contains("&lt;%DeviceId%&gt;"))
					{
						payload = payload.Replace("&lt;%DeviceId%&gt;", deviceId);
					}
					if (payload.Contains("<%currDate%>"))
					{
						// The date is the current UTC date, formatted with the running thread's
						// culture short-date pattern.
						payload = payload.Replace("<%currDate%>", DateTime.UtcNow.ToShortDateString());
					}
					if (payload.Contains("&lt;%currDate%&gt;"))
					{
						payload = payload.Replace("&lt;%currDate%&gt;", DateTime.UtcNow.ToShortDateString());
					}
				}
				// The finished payload, token and device type go to FCMPushNotification; a null
				// return is treated below as a bad request.
				HttpWebResponse responsePush = FCMPushNotification(payload, deviceId, deviceType, tenantCode, currentUser);

				if (responsePush != null)
				{
					statusCode = responsePush.StatusCode.ToString();
					statusDescription = responsePush.StatusDescription.ToString();
					// HttpStatusCode.OK renders as "OK", so only a 200 response counts as success;
					// any other status is reported as a failure with its code.
					if (statusCode == "OK")
					{
						success = "Success: True,";
						reponseDictionary.Add("SendPushNotif", "true");
					}
					else
					{
						success = "Success: False,";
						reponseDictionary.Add("SendPushNotif", "false");
					}
					// For a 200 reply this yields "Success: True, Status: OK, StatusDescription:
					// OK", which is both logged and returned.
					response = success + " Status: " + statusCode + ", StatusDescription: " + statusDescription;
				}
				else
				{
					// With no response object there is no status to report, so fixed BadRequest
					// text is used and an error entry is added.
					response = "Success: False, Status: BadRequest, StatusDescription: BadRequest";
					reponseDictionary.Add("SendPushNotif", "false");
					reponseDictionary.Add("SendPushNotifError", "Bad Request");
				}

				// The outcome is stored in both the success and failure cases, together with the
				// payload actually sent. GetResponseDetails later reads rows with an empty service
				// center and line number 0.
				SavePushNotifLogData(empid, company, "", 0, 0, payload, tenantCode, currentUser, response);
				// ResponseDetails carries the same text that was saved.
				reponseDictionary.Add("ResponseDetails", response);
			}
			catch (Exception ex)
			{
                #region Log Exception
                // The error entries and the log row are added only when exception logging is
                // enabled; otherwise the exception is swallowed and the dictionary is returned as
                // it stood.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empid, company, deviceToken, tenantCode, currentUser);
					}
					var serializeRex = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
						LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeRex);

					if (ex.Message.Contains("(404)"))
					{
						// Periods in the message become commas, so "The remote server returned an
						// error: (404) Not Found." ends as "... (404) Not Found, Please verify
						// push notification setup."
						errorResp = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notifResponse;
					}
					else
					{
						errorResp = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notifResponse;
					}

					// The failure is stored with the payload built so far, which stays empty if
					// the error came before the template was read.
					SavePushNotifLogData(empid, company, "", 0, 0, payload, tenantCode, currentUser, errorResp);
					reponseDictionary.Add("SendPushNotif", "false");
					reponseDictionary.Add("SendPushNotifError", errorResp);
					reponseDictionary.Add("ResponseDetails", errorResp);
				}
                #endregion
            }

            return reponseDictionary;
		}

		/// <summary>
		/// Push notification for iOS Devices
		/// </summary>
		public Dictionary<string, string> TestIOSPush(string empid, string company, string deviceToken, string tenantCode, string currentUser, string deviceType, string useFCM, string servCntr, string culture)
		{
			Dictionary<string, string> reponseDictionary = new Dictionary<string, string>();
			string response = string.Empty;
			string success = string.Empty;
			string statusCode = string.Empty;
			string statusDescription = string.Empty;
			string notifResponse = "Please verify push notification setup.";
			string errorResp = string.Empty;
			string payload = string.Empty;
			try
			{
				#region Log Method Entry with its Input Values
				if (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD))
				{
					// This logged input also includes deviceType, unlike the Android test.
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empid, company, deviceToken, tenantCode, currentUser, deviceType);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
				#endregion

				LocalRepository _repoLocal = new LocalRepository(cs.SetContext(tenantCode));
				var retNotifTempSetupLst = _repoLocal.GetNotifTemplateSetupByFP(6, 1, tenantCode, currentUser);

                //If Company and servicecenter value is not empty, get specific setup
                var retNotifTempSetup = retNotifTempSetupLst.Where(x => x.Company == company && x.ServiceCenter == servCntr && x.Type.ToLower() == "push" && x.DeviceId == 2 && x.Culture == culture).ToList();

                #region if notif temp setup is empty, call catch all record
                // Catch-all fallback for push rows with DeviceId 2.
                if (retNotifTempSetup == null || retNotifTempSetup.Count <= 0)
                {
                    //If Company or servicecenter value is empty, get catch all
                    retNotifTempSetup = retNotifTempSetupLst.Where(x =>
                        x.Company.ToLower() == "all" &&
                        x.ServiceCenter.ToLower() == "all" && x.Type.ToLower() == "push" && x.DeviceId == 2 && x.Culture == culture
                        ).ToList();
                }

                #endregion

                // With no matching template the payload stays empty, and the send below still
                // runs.
                if (retNotifTempSetup != null && retNotifTempSetup.Count > 0)
				{
					payload = retNotifTempSetup.ToList().FirstOrDefault().Body;
					payload = payload.Replace("&quot;", "\"").Replace("amp;", "").Replace("<p>", "").Replace("</p>", "");
					if (payload.Contains("<%DeviceId%>"))
					{
						payload = payload.Replace("<%DeviceId%>", deviceToken);
					}
					if (payload.Contains("&lt;%DeviceId%&gt;"))
					{
						payload = payload.Replace("&lt;%DeviceId%&gt;", deviceToken);
					}
					if (payload.Contains("<%currDate%>"))
					{
						payload = payload.Replace("<%currDate%>", DateTime.UtcNow.ToShortDateString());
					}
					if (payload.Contains("&lt;%currDate%&gt;"))
					{
						payload = payload.Replace("&lt;%currDate%&gt;", DateTime.UtcNow.ToShortDateString());
					}
				}
				// Only the exact lowercase string "true" routes iOS through FCM; any other value,
				// including "True" or null, takes the APNs path.
				if (useFCM == "true")
				{
					// This branch handles the response, logging and result exactly as
					// TestAndroidPush does.
					HttpWebResponse responsePush = FCMPushNotification(payload, deviceToken, deviceType, tenantCode, currentUser);

					if (responsePush != null)
					{
						statusCode = responsePush.StatusCode.ToString();
						statusDescription = responsePush.StatusDescription.ToString();
						if (statusCode == "OK")
						{
							success = "Success: True,";
							reponseDictionary.Add("SendPushNotif", "true");
						}
						else
						{
							success = "Success: False,";
							reponseDictionary.Add("SendPushNotif", "false");
						}
						response = success + " Status: " + statusCode + ", StatusDescription: " + statusDescription;
					}
					else
					{
						response = "Success: False, Status: BadRequest, StatusDescription: BadRequest";
						reponseDictionary.Add("SendPushNotif", "false");
						reponseDictionary.Add("SendPushNotifError", "Bad Request");
					}

					SavePushNotifLogData(empid, company, "", 0, 0, payload, tenantCode, currentUser, response);
					reponseDictionary.Add("ResponseDetails", response);
				}
				else
				{
					// The cleaned payload text is turned into a JSON object for APNs, tagged
					// "TestNotif".
					JObject jsonPayload = GeneratPayload(payload, tenantCode, currentUser, "TestNotif");

					#region Fetch Certificate Details for APN p8
					// Retrieve and Initialize Certificate for APN
					var retrieveCertDetails = _repoLocal.GetAllAppConfigDetails(tenantCode, "");
					// Each APNs setting is looked up by exact key in the tenant's app config. A
					// missing key leaves FirstOrDefault null, and the resulting exception is
					// handled by the catch below.
					var certKey = retrieveCertDetails.Where(x => x.Key == "APNp8key").FirstOrDefault().Value;
					var certificateKeyId = retrieveCertDetails.Where(x => x.Key == "APNp8keyid").FirstOrDefault().Value;
					var apnTeamid = retrieveCertDetails.Where(x => x.Key == "APNTeamid").FirstOrDefault().Value;
					var apnBundleid = retrieveCertDetails.Where(x => x.Key == "APNBundleid").FirstOrDefault().Value;
					var certificateHostname = retrieveCertDetails.Where(x => x.Key == "APNCertificateHostname").FirstOrDefault().Value;
					#endregion

					// The sender is configured from the p8 key, its key id, the team id, the
					// bundle id and the host name read above.
					var apnHTTP2Sender = new ApnHttp2SenderByToken(certKey, certificateKeyId, apnTeamid, apnBundleid, certificateHostname);
					// The test send gets the employee, company and device token so it can record
					// its own outcome.
					apnHTTP2Sender.SendTestAsync(empid, company, deviceToken, jsonPayload, tenantCode, currentUser, null, "0", "10");

					// These entries are set as soon as the send call returns and do not reflect
					// the APNs reply; ResponseDetails holds the literal "Response".
					reponseDictionary.Add("SendPushNotif", "true");
					reponseDictionary.Add("ResponseDetails", "Response");
				}
			}
			catch (Exception ex)
			{
				#region Log Exception
				if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empid, company, deviceToken, tenantCode, currentUser);
					}
					var serializeRex = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
						LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeRex);

					// The same error text is built as in the Android test, with periods turned
					// into commas.
					if (ex.Message.Contains("(404)"))
					{
						errorResp = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notifResponse;
					}
					else
					{
						errorResp = "Success: False, Status: NA, NotificationId: NA , Message: " + ex.Message.Replace('.', ',') + " " + notifResponse;
					}

					SavePushNotifLogData(empid, company, "", 0, 0, payload, tenantCode, currentUser, errorResp);
					reponseDictionary.Add("SendPushNotif", "false");
					reponseDictionary.Add("SendPushNotifError", errorResp);
					reponseDictionary.Add("ResponseDetails", errorResp);
				}
				#endregion
			}

			return reponseDictionary;
		}

		/// <summary>
		/// Returns the response text of the newest push log row for this employee and company that
		/// has an empty service center and line number 0, or an empty string when none exists or
		/// the lookup fails.
		/// </summary>
		public string GetResponseDetails(string empCode, string company, string tenantCode, string currentUser)
		{
			string ResponseDetails = string.Empty;
			string notifResponse = string.Empty;
			List<TrnPushNotification>? retNotifData = new List<TrnPushNotification>();
			try
			{
                #region Log Method Entry with its Input Values
                if (NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD))
				{
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empCode, company, tenantCode, tenantCode, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
				#endregion

				// The initial always-true predicate is replaced on the next line.
				Expression<Func<TrnPushNotification, bool>> predicate = c => true;
				predicate = PredicateBuilder.And(PredicateBuilder.True<TrnPushNotification>(), x => x.Company == company && x.EmployeeCode == empCode && x.ServiceCenter == "" && x.LineNo == 0);
				// _repoPushNotif is a class field, so this query runs against whatever tenant
				// context that repository already holds.
				retNotifData = _repoPushNotif.GetWithFilter(tenantCode, currentUser, predicate).ToList();
				if (retNotifData != null && retNotifData.Count > 0)
				{
					// The newest row by CreatedOn wins, so repeated tests return only the latest
					// outcome.
					ResponseDetails = retNotifData.OrderByDescending(x => x.CreatedOn).FirstOrDefault().ResponseDetails;
				}
				
			}
			catch (Exception ex)
			{
                #region Log Exception
                // Exceptions are logged but not rethrown; the caller receives the empty string.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), empCode, company, tenantCode, currentUser);
					}
					var serializeRex = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
						LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeRex);
				}
				#endregion
			}

			return ResponseDetails;
		}

		#region Dropdown

		/// <summary>
		/// Builds dropdown items from the tenant's device types, with DeviceId as the value and the
		/// DeviceType name as the text.
		/// </summary>
		public List<SelectListItem> GetDeviceType(string tenantCode, string currentUser)
		{
			try
			{
				#region Log Method Entry with its Input Values
				if ((NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD)))
				{
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
				#endregion

				LocalRepository _repoLocal = new LocalRepository(cs.SetContext(tenantCode));
				var retLst = _repoLocal.GetDeviceType(tenantCode, currentUser);

				// DeviceId is turned into text because SelectListItem values are strings; these
				// are the ids the push tests filter templates by.
				return retLst.Select(item => new SelectListItem
				{
					Value = item.DeviceId.ToString(),
					Text = item.DeviceType
				}).ToList();
			}
			catch (Exception ex)
			{
				#region Log Exception
				if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
					}
					var serializeRex = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
						LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeRex);
				}
				#endregion

				// Unlike the push tests, a failure here reaches the caller after logging.
				throw;
			}
		}

		/// <summary>
		/// Reads the Attrib1 column returned by an ERP stored procedure, yielding an empty string
		/// when there are no rows or an error occurs.
		/// </summary>
		public string GetuseFCMValue(string tenantCode, string currentUser)
		{
			string attrib1 = string.Empty;
			try
			{
				#region Log Method Entry with its Input Values
				// This method checks user tracing with CALL_FROM_ESCHTR instead of CALL_FROM_AD,
				// and keeps the result so the exit log uses the same decision.
				bool logEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
				if (logEnabled)
				{
					methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
				}
				#endregion

                // tenantHelper is a class field that is replaced on every call.
                tenantHelper = new TenantHelper();
                // The connection targets the tenant's ERP database rather than the local
                // repository used by the other methods.
                DBHelper _dBHelper = new DBHelper(tenantHelper.GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
				var param = new List<DbParameter>();
				// The stored procedure takes no parameters; the using block disposes the reader
				// after the rows are read.
				using (var dbReader = _dBHelper.GetDataReader(DBProperty.eServiceTech_GetPushIOSFCMValue, param, System.Data.CommandType.StoredProcedure))
				{
					if (dbReader != null && dbReader.HasRows)
					{
						var retAppConfig = new LocalRepository(new ConnectionSetting().SetContext(tenantCode)).GetAppConfigDetails("ShortDateFormat", tenantCode, currentUser);
						while (dbReader.Read())
						{
							// Each row overwrites attrib1, so with several rows the last one read
							// is returned.
							attrib1 = dbReader["Attrib1"].ToString();
						}
					}

				}
				#region Log Method Exit Values
				// The exit entry is written only when entry logging was enabled and no exception
				// occurred.
				if (logEnabled)
				{
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
				}
				#endregion
			}
			catch (Exception ex)
			{
                #region Log Exception
                // Exceptions are logged but not rethrown, so the caller gets the value read before
                // the failure, usually an empty string.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
				{
					if (methodInput == string.Empty)
					{
						methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
					}
					var serializeRex = NLogger.GetSerializedData(ex, currentUser);
					NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
						LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeRex);
				}
				#endregion
            }

            // The caller receives the raw Attrib1 text.
            return attrib1;
		}
		#endregion

	}
}
