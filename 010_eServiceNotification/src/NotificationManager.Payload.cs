/*
 * Turns a JSON notification string into a push payload with an "aps" block, meaning the alert text
 * plus fixed flags, sound and badge values. It also copies the strings under "data" to the top
 * level of the result. GeneratPayload parses the input, reads each field it can find into a local
 * string, and builds one of two payload shapes depending on callFrom. Parse failures are logged
 * through NLogger and give a null result. Logging reads and may fill the class member methodInput.
 */
using System;
using System.Dynamic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using eService.Logging;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        #region GeneratePayload
        /// <summary>
        /// Returns null when the input is the JSON literal null or fails to parse. Otherwise it
        /// returns a payload whose missing or unreadable fields are empty strings.
        /// </summary>
        public JObject GeneratPayload(string payload, string tenantCode, string currentUser, string callFrom = "")
        {
            JObject jPayload = null;
            try
            {
                // The JToken-backed result is used only for the null check below; every field is
                // read from the ExpandoObject instead.
                dynamic jsonPayload = JsonConvert.DeserializeObject<dynamic>(payload);
                // ExpandoObjectConverter turns nested objects into ExpandoObjects, so members such
                // as data.EID can be reached with dynamic member access.
                dynamic expandoObj = JsonConvert.DeserializeObject<ExpandoObject>(payload, new ExpandoObjectConverter());

                // Malformed JSON throws before this point and goes to the outer catch. The input
                // "null" gives null and skips building the payload.
                if (jsonPayload != null)
                {
                    string alert = string.Empty;
                    string body = string.Empty;

                    //--data EID
                    string EID = string.Empty;

                    //--data COM
                    string COM = string.Empty;

                    // --data SC
                    string SC = string.Empty;

                    // --data SO
                    string SO = string.Empty;

                    // --data SN
                    string SN = string.Empty;

                    // --data ST
                    string ST = string.Empty;

                    // --data ET
                    string ET = string.Empty;

                    // --data ACT
                    string ACT = string.Empty;

                    // The checks below are plain substring tests on the raw text, not key lookups.
                    // A match can come from a value or another level, and the dynamic access that
                    // follows then throws. The empty catch ends extraction at the first such
                    // failure. Fields read before it keep their values, and the rest stay empty.
                    try
                    {
                        // "body" is not quoted, so any occurrence of the word satisfies this half
                        // of the test.
                        if (payload.Contains("\"notification\"") &&
                            payload.Contains("body")
                            )
                        {
                            alert = expandoObj.notification.body.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"EID\"")
                            )
                        {
                            EID = expandoObj.data.EID.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"COM\"")
                            )
                        {
                            COM = expandoObj.data.COM.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"SC\"")
                            )
                        {
                            SC = expandoObj.data.SC.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"SO\"")
                            )
                        {
                            SO = expandoObj.data.SO.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"SN\"")
                            )
                        {
                            SN = expandoObj.data.SN.Trim();
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"ST\"")
                            )
                        {
                            // With Newtonsoft's default date handling, an ISO-like string is
                            // parsed to a DateTime. It is then written back without fraction or
                            // offset. A value that stays a plain string has no ToString(format)
                            // overload, and the call throws into the empty catch.
                            ST = expandoObj.data.ST.ToString("yyyy-MM-dd'T'HH:mm:ss");
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"ET\"")
                            )
                        {
                            ET = expandoObj.data.ET.ToString("yyyy-MM-dd'T'HH:mm:ss");
                        }

                        if (payload.Contains("\"data\"") &&
                            payload.Contains("\"ACT\"")
                            )
                        {
                            ACT = expandoObj.data.ACT.Trim();
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Only an exact empty string selects the full shape. A null callFrom goes to
                    // the else branch.
                    if (callFrom == "")
                    {
                        jPayload = new JObject (
                            new JProperty("aps",
                                        new JObject
                                        {
                                            { "alert", alert },
                                            { "content-available", 1 },
                                            { "mutable-content", 1 },
                                            { "sound", "default" },
                                            { "badge", 1 }
                                        }
                            ),
                            new JProperty("EID", EID),
                            new JProperty("COM", COM),
                            new JProperty("SC", SC),
                            new JProperty("SO", SO),
                            new JProperty("SN", SN),
                            new JProperty("ST", ST),
                            new JProperty("ET", ET),
                            new JProperty("ACT", ACT)
                        );
                    }
                    else
                    {
                        // Callers that pass callFrom get only the aps block and ACT, so EID
                        // through ET are left out even when they were read.
                        jPayload = new JObject(
                            new JProperty("aps",
                                        new JObject
                                        {
                                            { "alert", alert },
                                            { "content-available", 1 },
                                            { "mutable-content", 1 },
                                            { "sound", "default" },
                                            { "badge", 1 }
                                        }
                                    ),
                            new JProperty("ACT", ACT)
                        );
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded only when NLogger enables exception logging for this
                // tenant under "api". In every case the method still returns null.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // methodInput is filled only while it is still empty, so a value already
                    // stored on this instance is reused in later log entries. Only payload and
                    // tenantCode go into it.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { payload, tenantCode });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
            }
            // Stays null when the input parsed to null or parsing threw.
            return jPayload;

        }
        #endregion GeneratePayload

    }
}
