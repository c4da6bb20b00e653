/*
 * Sends service order notifications by push, email and SMS, choosing the channels from the
 * tenant's NotifyBy setting and the recipients from notification setups matched to the company and
 * service center. SendNotifications does its lookups and sending inside a task that it waits on.
 * It loads the setup, the advanced rules for each recipient type and the templates, then hands
 * each recipient group to SendEmail, SendTextSMS or PushMobileNotifications, and the generic To/Cc
 * list to the GenTo helpers. CreateMailContentForGenTo picks a template by company, service
 * center, recipient type and culture, falling back to an "all"/"all" default, fills its body and
 * subject and passes the message to SendNotificationToETools. When UseEToolsJob is "true", generic
 * messages are recorded through InsertPendNotifLog instead. Both methods set the methodInput
 * member for logging, and both log and then rethrow any exception.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Core;
using eService.Model.Master;
using eService.Model.Transaction;
using eService.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Web;
using eService.Model;
using eService.Data;
using eService.Common;
using System.Threading.Tasks;
using eService.Data.Common;
using static eService.Common.AppEnums;

namespace eService.Notification
{
    public partial class NotificationManager
    {
        /// <summary>
        /// This method is used to mail notification to the completed SO 
        /// </summary>
        /// <param name="soNo">Service Order Number</param>
        public void SendNotifications(string soNo, string empCode, string tenantCode, string company, string serviceCenter, int fuctionalPointId, short moduleId,
                                       string erpLanguage, List<EmpAssignment> empAssignment, string empTimezone, string currentUser, PendingNotifiSendRequest notifReq = null,
                                        string notifType = "", string userCulture = "", string rootPath = "")
        {
            // Every failure, including one from inside the task, is logged by the catch below when
            // exception logging is on, and is then rethrown to the caller.
            try
            {
                // Start and end tracing need both conditions: API logging enabled for the tenant
                // and tracing enabled for this user. Exception logging is checked separately in
                // the catch.
                bool isLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isLog == true)
                {
                    // methodInput and source are members declared outside these methods.
                    // methodInput is filled here only when tracing is on, which is why the catch
                    // rebuilds it when it is still empty.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), soNo, empCode, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, erpLanguage, empAssignment,
                                                                                empTimezone, currentUser, notifReq, notifType);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                                                        source, methodInput, "", "", "", "");
                }
                // The work runs on a thread-pool task that is waited for below, so an exception
                // thrown inside the task reaches the catch below and the caller.
                Task t = Task.Run(() => {
                    // notifCC is used only by the generic To/Cc branch further down. The employee,
                    // foreman and customer emails use notifyCC instead.
                    string notifCC = string.Empty;
                    string empCulture = string.Empty;
                    string foreManCulture = string.Empty;
                    string custCulture = string.Empty;
                    // Despite its name, empTimeZone is later set from the employee's CountryCode
                    // and is placed in front of each employee mobile number for SMS.
                    string empTimeZone = string.Empty;
                    // The setups come from the functional point and module. Only one of them,
                    // chosen below by company and service center, drives the rest of the method.
                    List<TrnNotifSetup> listSetup = GetNotifSetupByFP(tenantCode, fuctionalPointId, moduleId, currentUser);
                    // These stay as empty objects unless EMAIL or SMS is configured. In that case
                    // the push-only path never reads real employee or service order data from
                    // them.
                    EmployeeDetails empDetails = new EmployeeDetails();
                    ServiceOrderSegmentDetails segmentDetails = new ServiceOrderSegmentDetails();
                    // A single repository is reused for app configuration, SendEmail, SendTextSMS
                    // and InsertPendNotifLog.
                    LocalRepository objLocalRepo = new LocalRepository(cs.SetContext(tenantCode));
                    List<MstApplicationConfiguration> lstAppConfig = objLocalRepo.GetAllAppConfigDetails(tenantCode);
                    // When NotifyBy has no entry, nothing is sent and only the start and end trace
                    // entries are written.
                    var appConfigDetails = lstAppConfig.Where(x => x.Key == "NotifyBy").FirstOrDefault();

                    if (appConfigDetails != null)
                    {
                        // The checks use substring matches on the enum names. A value containing
                        // NONE anywhere turns off every channel. A value such as "EMAIL,TAB"
                        // enables push and email but not SMS.
                        if (!appConfigDetails.Value.Contains(NotifType.NONE.ToString()))
                        {
                            if (listSetup != null && listSetup.Count > 0)
                            {
                                string smsTo = string.Empty;
                                // The service order and employee lookups run only when email or
                                // SMS can be sent, because push notifications do not need the
                                // details loaded here.
                                if (appConfigDetails.Value.Contains(NotifType.EMAIL.ToString()) || appConfigDetails.Value.Contains(NotifType.SMS.ToString()))
                                {
                                    ServiceManager SOManager = new ServiceManager();
                                    Dictionary<string, string> param = new Dictionary<string, string>();

                                    // These five keys are the whole query for
                                    // GetServiceOrderSegmentDetails. The time zone given is the
                                    // caller's empTimezone, not the value looked up later.
                                    param.Add("ServiceOrder", soNo);
                                    param.Add("TenantCode", tenantCode);
                                    param.Add("Company", company);
                                    param.Add("UserTimeZone", empTimezone);
                                    param.Add("CurrentUser", currentUser);
                                    segmentDetails = SOManager.GetServiceOrderSegmentDetails(param).SODeatils;
                                    EmployeeManager empManager = new EmployeeManager();
                                    // Only the first employee record is used. An empty result
                                    // makes the indexer throw, and the catch then logs and
                                    // rethrows that exception.
                                    empDetails = empManager.GetEmployeeDetails(tenantCode, empCode, company, currentUser)[0];
                                    // A separate culture is resolved for each audience, so the
                                    // employee, the foreman and the customer can each get
                                    // templates in their own language.
                                    empCulture = GetCulture(empDetails.EmpCulture, tenantCode, currentUser);
                                    foreManCulture = GetCulture(empDetails.ForemanCulture, tenantCode, currentUser);
                                    custCulture = GetCulture(segmentDetails.CustCulture, tenantCode, currentUser);
                                    empTimeZone = empDetails.CountryCode;
                                }
                                // An exact company and service center match is preferred. Only
                                // when none exists does the default setup that is not deleted
                                // apply. In either case only the first setup in the list, index 0,
                                // is used below.
                                List<TrnNotifSetup> ListEmailSetup = listSetup.Where(m => m.Company == company && m.ServiceCenter == serviceCenter).ToList();
                                if (ListEmailSetup == null || ListEmailSetup.Count == 0)
                                {
                                    ListEmailSetup = listSetup.Where(n => n.IsDefault && !n.IsDelete).ToList();
                                }
                                if (ListEmailSetup != null && ListEmailSetup.Count() > 0)
                                {
                                    // The general email Cc of the chosen setup is copied onto
                                    // every employee, foreman and customer email. A null Cc
                                    // becomes an empty string.
                                    string notifyCC = ListEmailSetup[0].EmailGenCc ?? string.Empty;
                                    // The advanced rows say, for each recipient type (customer,
                                    // foreman or employee), how and when to notify. Without any of
                                    // them, nothing further is sent.
                                    List<TrnNotifSetupAdvanced> setupAdvDetail = GetNotifSetupAdvByFP(tenantCode, ListEmailSetup[0].NotifSetupId, currentUser);

                                    if (appConfigDetails.Value.Contains(NotifType.EMAIL.ToString()) || appConfigDetails.Value.Contains(NotifType.SMS.ToString()))
                                    {
                                        // The SMS To and Cc lists are merged into one
                                        // comma-separated list. Separators are ';', ',', ':',
                                        // space and '|'. For example, "a;;b c" splits into "a",
                                        // "", "b", "c"; the empty part is skipped, giving
                                        // "a,b,c,". The trailing comma is trimmed when the list is
                                        // used.
                                        if (ListEmailSetup[0].SmsgenTo != null && ListEmailSetup[0].SmsgenTo != string.Empty)
                                        {
                                            string[] notifToArray = ListEmailSetup[0].SmsgenTo.Split(';', ',', ':', ' ', '|');
                                            foreach (string emailTo in notifToArray)
                                            {
                                                if (emailTo != null && emailTo != string.Empty)
                                                {
                                                    smsTo = smsTo + emailTo + ",";
                                                }
                                            }
                                        }
                                        if (ListEmailSetup[0].SmsgenCc != null && ListEmailSetup[0].SmsgenCc != string.Empty)
                                        {
                                            string[] notifToArray = ListEmailSetup[0].SmsgenCc.Split(';', ',', ':', ' ', '|');
                                            foreach (string emailTo in notifToArray)
                                            {
                                                if (emailTo != null && emailTo != string.Empty)
                                                {
                                                    smsTo = smsTo + emailTo + ",";
                                                }
                                            }
                                        }
                                    }
                                    // Templates are loaded only when advanced rules exist. This
                                    // list is passed to push, SendEmail and SendTextSMS.
                                    if (setupAdvDetail != null && setupAdvDetail.Count() > 0)
                                    {
                                        List<TrnNotifTemplateSetup> listTemplateSetup = GetNotifTemplateSetupByFP(tenantCode, fuctionalPointId, moduleId, currentUser);

                                        // notifType selects the channels. An empty string runs
                                        // every branch, "push" runs only the push branch, and
                                        // "mailsms" runs both email/SMS sections but skips push.
                                        if (notifType == "" || notifType == "push")
                                        {
                                            if (appConfigDetails.Value.Contains(NotifType.TAB.ToString()))
                                            {
                                                // Push is used only when TAB appears in NotifyBy. It
                                                // receives the request and the assignments so it can
                                                // target devices, and it does not use the employee
                                                // lookups above.
                                                PushMobileNotifications(setupAdvDetail, company, empCode, tenantCode, currentUser, notifReq, empTimezone,
                                                                          empAssignment, serviceCenter, soNo, listTemplateSetup);
                                            }
                                        }

                                        if (notifType == "" || notifType == "mailsms")
                                        {
                                            // The advanced rules are split by recipient type. Each
                                            // type is sent only when it has at least one rule and
                                            // a usable address.
                                            List<TrnNotifSetupAdvanced> listCustSetupAdvanced = setupAdvDetail.Where(t => t.SendToId == Convert.ToInt16(NotifSendTo.CUSTOMER)).ToList();
                                            List<TrnNotifSetupAdvanced> listForemanSetupAdvanced = setupAdvDetail.Where(t => t.SendToId == Convert.ToInt16(NotifSendTo.FOREMAN)).ToList();
                                            List<TrnNotifSetupAdvanced> listEmpSetupAdvanced = setupAdvDetail.Where(t => t.SendToId == Convert.ToInt16(NotifSendTo.EMPLOYEE)).ToList();

                                            if (appConfigDetails.Value.Contains(NotifType.EMAIL.ToString()))
                                            {
                                                // An empty or missing employee email skips the
                                                // employee mail even when a rule exists. This also
                                                // covers the push-only case, where empDetails is
                                                // still empty.
                                                if (listEmpSetupAdvanced != null && listEmpSetupAdvanced.Count() > 0 && !string.IsNullOrEmpty(empDetails.EmployeeEmail))
                                                {
                                                    // A time zone looked up for this employee at this
                                                    // service center is preferred. When the lookup
                                                    // returns null or an empty string, the caller's
                                                    // empTimezone is used instead. Only the employee
                                                    // email receives this value; the foreman and
                                                    // customer calls pass an empty string.
                                                    string empTimeZones = GetEmployeeTimeZone(company, serviceCenter, empCode, tenantCode, currentUser);
                                                    if (empTimeZones == null || empTimeZones == "")
                                                    {
                                                        empTimeZones = empTimezone;
                                                    }
                                                    // Addresses are normalised to a comma-separated
                                                    // list. For example, ";a;b;" becomes ",a,b," and
                                                    // then "a,b" after both ends are trimmed.
                                                    SendEmail(listEmpSetupAdvanced, objLocalRepo, currentUser, empDetails, setupAdvDetail, listTemplateSetup,
                                                                    Convert.ToInt16(NotifSendTo.EMPLOYEE), segmentDetails, empAssignment, empCulture, company, serviceCenter, erpLanguage,
                                                                    empTimezone, empDetails.EmployeeEmail.Replace(";", ",").TrimEnd(',').TrimStart(','), notifyCC, tenantCode, fuctionalPointId,
                                                                    moduleId, empTimeZones, notifReq);
                                                }

                                                if (listForemanSetupAdvanced != null && listForemanSetupAdvanced.Count() > 0 && !string.IsNullOrEmpty(empDetails.ForemanEmailId))
                                                {
                                                    SendEmail(listForemanSetupAdvanced, objLocalRepo, currentUser, empDetails, setupAdvDetail, listTemplateSetup,
                                                                    Convert.ToInt16(NotifSendTo.FOREMAN), segmentDetails, empAssignment, foreManCulture, company, serviceCenter, erpLanguage,
                                                                    empTimezone, empDetails.ForemanEmailId.Replace(";", ",").TrimEnd(',').TrimStart(','), notifyCC, tenantCode, fuctionalPointId,
                                                                    moduleId, "", notifReq);
                                                }

                                                if (listCustSetupAdvanced != null && listCustSetupAdvanced.Count() > 0 && !string.IsNullOrEmpty(segmentDetails.CustEmailId))
                                                {
                                                    SendEmail(listCustSetupAdvanced, objLocalRepo, currentUser, empDetails, setupAdvDetail, listTemplateSetup,
                                                                    Convert.ToInt16(NotifSendTo.CUSTOMER), segmentDetails, empAssignment, custCulture, company, serviceCenter, erpLanguage,
                                                                    empTimezone, segmentDetails.CustEmailId.Replace(";", ",").TrimEnd(',').TrimStart(','), notifyCC, tenantCode, fuctionalPointId,
                                                                    moduleId, "", notifReq);
                                                }
                                            }
                                            if (appConfigDetails.Value.Contains(NotifType.SMS.ToString()))
                                            {
                                                string empMobile = string.Empty;
                                                // Numbers are collected only when the first employee
                                                // rule's Sms value is "immediate", compared without
                                                // regard to case. Otherwise an empty number list is
                                                // passed, but SendTextSMS is still called with the
                                                // rules.
                                                if (listEmpSetupAdvanced.Count > 0 && listEmpSetupAdvanced[0].Sms.ToLower() == "immediate")
                                                {
                                                    if (empDetails.EmpMobile1 != null && empDetails.EmpMobile1 != string.Empty)
                                                    {
                                                        // With country code "C" and mobiles "M1" and "M2",
                                                        // empMobile becomes "CM1,CM2,". The country code
                                                        // goes before each number, and each number is
                                                        // followed by a comma.
                                                        empMobile = empTimeZone + empDetails.EmpMobile1 + ",";
                                                    }
                                                    if (empDetails.EmpMobile2 != null && empDetails.EmpMobile2 != string.Empty)
                                                    {
                                                        empMobile = empMobile + empTimeZone + empDetails.EmpMobile2 + ",";
                                                    }
                                                }
                                                if (listEmpSetupAdvanced.Count > 0)
                                                    SendTextSMS(listEmpSetupAdvanced, objLocalRepo, currentUser, empMobile, setupAdvDetail, listTemplateSetup,
                                                            empDetails, segmentDetails, empAssignment, empCulture, company, serviceCenter, tenantCode,
                                                            empTimezone, notifReq);

                                                string custMobile = string.Empty;
                                                // The customer gets a single number, taken straight
                                                // from the service order details with no country
                                                // code added. As with the employee, it is filled
                                                // only when the first customer rule says
                                                // "immediate".
                                                if (listCustSetupAdvanced.Count > 0 && listCustSetupAdvanced[0].Sms.ToLower() == "immediate")
                                                {
                                                    custMobile = segmentDetails.CustMobile;
                                                }
                                                if (listCustSetupAdvanced.Count > 0)
                                                    SendTextSMS(listCustSetupAdvanced, objLocalRepo, currentUser, custMobile, setupAdvDetail, listTemplateSetup,
                                                            empDetails, segmentDetails, empAssignment, custCulture, company, serviceCenter, tenantCode,
                                                            empTimezone, notifReq);
                                            }
                                        }

                                        // This second "mailsms" section handles the generic To/Cc
                                        // lists from the setup. It is separate from the
                                        // per-recipient messages above and needs its own
                                        // templates.
                                        if (notifType == "" || notifType == "mailsms")
                                        {
                                            List<TrnNotifTemplateSetup> listGenTemplateSetup = GetNotifTemplateSetupByFP(tenantCode, fuctionalPointId, moduleId, currentUser);
                                            if (listGenTemplateSetup != null && listGenTemplateSetup.Count() > 0)
                                            {
                                                notifCC = string.Empty;
                                                // The To list falls back to the Cc list. Cc is kept
                                                // as a Cc only when a real To list exists, so the Cc
                                                // addresses never appear as both To and Cc. For
                                                // example, To "" and Cc "x" gives To "x" and Cc "".
                                                // To "y" and Cc "x" gives To "y" and Cc "x".
                                                string notifTos = ListEmailSetup[0].EmailGenTo != null && ListEmailSetup[0].EmailGenTo != string.Empty ? ListEmailSetup[0].EmailGenTo : ListEmailSetup[0].EmailGenCc;
                                                string notifTosms = ListEmailSetup[0].SmsgenTo != null && ListEmailSetup[0].SmsgenTo != string.Empty ? ListEmailSetup[0].SmsgenTo : ListEmailSetup[0].SmsgenCc;
                                                if (ListEmailSetup[0].EmailGenTo == null || ListEmailSetup[0].EmailGenTo == string.Empty)
                                                {
                                                    notifCC = string.Empty;
                                                }
                                                else
                                                {
                                                    notifCC = ListEmailSetup[0].EmailGenCc != null && ListEmailSetup[0].EmailGenCc != string.Empty ? ListEmailSetup[0].EmailGenCc : string.Empty;
                                                }

                                                // This looks for a default, non-summarized email
                                                // template for recipient type 5. It uses the user's
                                                // culture, or "en-US" when no user culture is given.
                                                // The exact company and service center are tried
                                                // first, then the "all"/"all" entry.
                                                List<TrnNotifTemplateSetup> listTemplateSetupTemp = listGenTemplateSetup.Where(m => m.Company == company
                                                                                                                     && m.ServiceCenter == serviceCenter && m.IsDefault == true
                                                                                                                     && m.SendToId == 5 && m.Culture == (!string.IsNullOrEmpty(userCulture) ? userCulture : "en-US")
                                                                                                                     && m.Type.ToLower() == "email"
                                                                                                                     && m.IsSummarized == false).ToList();

                                                if (!(listTemplateSetupTemp.Any()))
                                                {
                                                    listTemplateSetupTemp = listGenTemplateSetup.Where(n => n.Company.ToLower() == "all"
                                                                                                                         && n.ServiceCenter.ToLower() == "all" && n.IsDefault == true
                                                                                                                         && n.SendToId == 5 && n.Culture == (!string.IsNullOrEmpty(userCulture) ? userCulture : "en-US")
                                                                                                                         && n.Type.ToLower() == "email"
                                                                                                                         && n.IsSummarized == false).ToList();
                                                }
                                                // Both filters keep only templates of that same
                                                // culture, so cultTemla always ends up as
                                                // userCulture, or "en-US" when userCulture is empty.
                                                // This holds whether or not a template matched.
                                                string cultTemla = listTemplateSetupTemp.FirstOrDefault()?.Culture ?? (!string.IsNullOrEmpty(userCulture) ? userCulture : "en-US");

                                                if (appConfigDetails.Value.Contains(NotifType.EMAIL.ToString()))
                                                {
                                                    // The comparison is case-sensitive, so only the
                                                    // exact value "true" leads to the recording path.
                                                    // Any other value, including "True", builds and
                                                    // sends the mail here.
                                                    if ((lstAppConfig.Where(x => x.Key == "UseEToolsJob").FirstOrDefault().Value) != "true")
                                                    {
                                                        CreateMailContentForGenTo(listGenTemplateSetup, Convert.ToInt16(NotifSendTo.GENERICMAIL), empDetails,
                                                                                  segmentDetails, empAssignment, cultTemla, company, serviceCenter, erpLanguage, empTimezone,
                                                                                  (notifTos ?? string.Empty).TrimEnd(',').TrimStart(','), notifCC, tenantCode, fuctionalPointId, moduleId, currentUser);
                                                    }
                                                    else
                                                    {
                                                        // Recording needs a To or Cc address and the
                                                        // originating request, because the assignment and
                                                        // user are taken from notifReq. Without a request,
                                                        // the generic email is neither sent nor recorded.
                                                        if (notifTos != null && notifTos != string.Empty && notifReq != null)
                                                        {
                                                            objLocalRepo.InsertPendNotifLog(notifReq.TenantCode,
                                                                    notifReq.AssignmentId,
                                                                    Convert.ToString(notifReq.UserId),
                                                                    Convert.ToDateTime("1970/01/01", CultureInfo.InvariantCulture),
                                                                    false,
                                                                    Convert.ToInt16(NotifSendTo.GENERICMAIL),
                                                                    "email",
                                                                    currentUser);
                                                        }
                                                    }
                                                }

                                                if (appConfigDetails.Value.Contains(NotifType.SMS.ToString()))
                                                {
                                                    if ((lstAppConfig.Where(x => x.Key == "UseEToolsJob").FirstOrDefault().Value) != "true")
                                                    {
                                                        // smsTo is the merged SMS To and Cc list from above,
                                                        // with its trailing comma removed.
                                                        CreateSMSContentForGenTo(listGenTemplateSetup, Convert.ToInt16(NotifSendTo.GENERICMAIL), empDetails, segmentDetails,
                                                                                    empAssignment, cultTemla, smsTo.TrimEnd(','), company, serviceCenter, tenantCode,
                                                                                    fuctionalPointId, currentUser, empTimezone);
                                                    }
                                                    else
                                                    {
                                                        // SMS recording follows the same rules as email, but
                                                        // it checks the SMS To/Cc lists and records the
                                                        // "sms" type.
                                                        if (notifTosms != null && notifTosms != string.Empty && notifReq != null)
                                                        {
                                                            objLocalRepo.InsertPendNotifLog(notifReq.TenantCode,
                                                                    notifReq.AssignmentId,
                                                                    Convert.ToString(notifReq.UserId),
                                                                    Convert.ToDateTime("1970/01/01", CultureInfo.InvariantCulture),
                                                                    false,
                                                                    Convert.ToInt16(NotifSendTo.GENERICMAIL),
                                                                    "sms",
                                                                    currentUser);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
                // This blocks the caller until all sending finishes. GetResult rethrows the task's
                // original exception instead of wrapping it in an AggregateException, so the catch
                // logs the real error.
                t.GetAwaiter().GetResult();
                // The end of the method is logged only after the task succeeds. A failure skips
                // this line and goes to the catch.
                if (isLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                                                    source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging is checked separately from tracing, so errors can be logged
                // even when start and end tracing is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), soNo, empCode, tenantCode, company, serviceCenter, fuctionalPointId, moduleId, erpLanguage, empAssignment,
                                                                                    empTimezone, currentUser, notifReq, notifType);
                    }
                    string serializeObject = NLogger.GetSerializedData(ex, currentUser);
                    // The log entry holds the parameters, the message, the stack trace and a
                    // serialized form of the exception. This gives enough detail to reproduce the
                    // failed call.
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                                                    source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeObject);
                }
                // A bare throw keeps the original stack trace, so callers see where the failure
                // happened inside the task.
                throw;
            }
        }

        /// <summary>
        /// This method is used to connect to eTools and to insert mail content into tempMailContent
        /// </summary>
        /// <param name="listTemplateSetup">Notification template setup details</param>
        /// <param name="sendTo">Notification send to</param>
        /// <param name="empDetails">Employee Details</param>
        /// <param name="segmentDetails">SO Segment Details</param>
        /// <param name="empAssignment">Employee Assignment</param>
        /// <param name="culture">Employee Culture</param>
        /// <param name="company">Company</param>
        /// <param name="serviceCenter">Service Center</param>
        /// <param name="erpLanguage">Employee Erp Language</param>
        /// <param name="empTimezone">Employee Time Zone</param>
        /// <param name="toAddress">Mail To Address</param>
        /// <param name="ccAddress">Mail Cc Address</param>
        public void CreateMailContentForGenTo(List<TrnNotifTemplateSetup> listTemplateSetup, short sendTo, EmployeeDetails empDetails,
                                        ServiceOrderSegmentDetails segmentDetails, List<EmpAssignment> empAssignment, string culture, string company,
                                        string serviceCenter, string erpLanguage, string empTimezone, string toAddress, string ccAddress,
                                         string tenantCode, int fuctionalPointId, int moduleId, string currentUser)
        {
            try
            {
                // Tracing for this method is separate from the caller's, but it writes to the same
                // methodInput member.
                bool isLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isLog == true)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), listTemplateSetup, sendTo, empDetails, segmentDetails, empAssignment, culture, company,
                                                                            serviceCenter, erpLanguage, empTimezone, toAddress, ccAddress, tenantCode, fuctionalPointId, moduleId,
                                                                            currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START,
                                                        source, methodInput, "", "", "", "");
                }
                // The exact match needs company, service center, recipient type and culture, but
                // not IsDefault. The "all"/"all" fallback below does need IsDefault. Only the
                // first matching template is used.
                List<TrnNotifTemplateSetup> listTemplateSetupTemp = listTemplateSetup.Where(m => m.Company == company
                                                                                                     && m.ServiceCenter == serviceCenter && m.SendToId == sendTo
                                                                                                     && m.Culture == culture && m.Type.ToLower() == "email"
                                                                                                     && m.IsSummarized == false).ToList();
                if (listTemplateSetupTemp == null || listTemplateSetupTemp.Count() == 0)
                {
                    listTemplateSetupTemp = listTemplateSetup.Where(n => n.Company.ToLower() == "all"
                                                                        && n.ServiceCenter.ToLower() == "all" && n.IsDefault == true && n.SendToId == sendTo
                                                                        && n.Culture == culture && n.Type.ToLower() == "email" && n.IsSummarized == false).ToList();
                }
                if (listTemplateSetupTemp != null && listTemplateSetupTemp.Count() > 0)
                {
                    // FillMailContent fills the template placeholders from the service order, the
                    // employee and foreman names, the assignments and the time zone. It is called
                    // twice, once for the body and once for the subject.
                    string mailBody = FillMailContent(listTemplateSetupTemp[0].Body, segmentDetails, erpLanguage, empDetails.EmployeeName,
                                                        empDetails.ForemanCode, empDetails.ForemanName, empAssignment, empTimezone, "", tenantCode, currentUser);
                    mailBody = mailBody.Trim();

                    // Carriage returns and line feeds in the subject become spaces before filling,
                    // so the subject stays on a single line.
                    string mailSubject = FillMailContent(listTemplateSetupTemp[0].Subject.Trim().Replace('\r', ' ').Replace('\n', ' '), segmentDetails, erpLanguage,
                                                empDetails.EmployeeName, empDetails.ForemanCode, empDetails.ForemanName, empAssignment, empTimezone, "", tenantCode, currentUser);

                    // The content is built even when the To list is empty. In that case nothing is
                    // handed to SendNotificationToETools.
                    if (toAddress != null && toAddress != string.Empty)
                    {
                        SendNotificationToETools(tenantCode, "mail", "servicemail", mailBody, mailSubject, toAddress, ccAddress, "webstore@sender.example",
                                                    true, "1", currentUser);
                    }
                }
                if (isLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END,
                                                 source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // The parameters are rebuilt only when tracing did not already fill
                    // methodInput, so a value set at the start is kept.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), listTemplateSetup, sendTo, empDetails, segmentDetails, empAssignment, culture, company,
                                                                        serviceCenter, erpLanguage, empTimezone, toAddress, ccAddress, tenantCode, fuctionalPointId, moduleId,
                                                                        currentUser);
                    }
                    string serializeObject = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                                                    source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializeObject);
                }
                // The exception is rethrown after logging. When called from SendNotifications, it
                // also goes through that method's catch and is logged there as well.
                throw;
            }
        }
    }
}
