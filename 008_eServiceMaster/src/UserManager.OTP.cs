/*
 * Adds a one-time-code sign-in flow for super users to UserManager, plus a user-name lookup.
 * GenerateOTP finds an active OTP record by encrypted email and user name, stores an encrypted
 * six-digit code with a UTC timestamp, adds a history row, and mails the plain code using the
 * tenant's configured template and sender. ValidateOTP matches the encrypted email and code,
 * checks the code's age against a minute limit passed in by the caller, and then clears the stored
 * code. Each method uses the same NLogger start, end and exception logging, shares the class-level
 * methodInput field, and rethrows after logging.
 */
using eService.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using System.Collections.Generic;
using System.Net.Mail;
using static eService.Common.Cryptography;
using System.Linq;
using System;
using System.Reflection;

namespace eService.Master
{
    public partial class UserManager
    {
        #region SuperAdmin

        public bool GenerateOTP(Dictionary<string, string> dictionary)
        {
            // Tracing runs only when API logging is on for the tenant and trace logging is on for
            // the current user.
            bool isEnableLoggg = false;
            bool IsValidUser = false;
            try
            {
                // The dictionary must hold TenantCode, CurrentUser, Email and UserName; a missing
                // key raises KeyNotFoundException, which the catch block logs and rethrows.
                isEnableLoggg = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], eService.Logging.LoggingConstants.CALL_FROM_AD);
                if (isEnableLoggg)
                {
                    // methodInput is a field shared with the catch block, which serializes the
                    // parameters again only if this field is still empty.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // The upper bound of GetInt32 is exclusive, so the code falls between 100000 and
                // 999998 and always has six digits.
                string OTPValue = System.Security.Cryptography.RandomNumberGenerator.GetInt32(100000, 999999).ToString();
                Cryptography generatePassword = new Cryptography();
                // Email is stored encrypted, so the input is encrypted before comparing; this
                // match depends on Encrypt giving the same text for the same input. The user name
                // comparison here is case-sensitive.
                var result = _repoOTPUser.GetAll(dictionary["TenantCode"], dictionary["CurrentUser"]).Where(x => x.Email == generatePassword.Encrypt(dictionary["Email"]) && x.IsActive == true && x.UserName == dictionary["UserName"]).FirstOrDefault();
                // With no active record for this email and user name, no code is stored or sent
                // and the method returns false.
                if (result != null)
                {
                    // Only the encrypted code is saved; the plain value stays in OTPValue for the
                    // email body.
                    result.OTP = generatePassword.Encrypt(OTPValue);
                    result.OTPCreatedOn = DateTime.UtcNow;
                    // The history row and the email depend on Update returning a record; a null
                    // result leaves IsValidUser false.
                    var resultOTP = _repoOTPUser.Update(result, result.OTPUserDetailId, dictionary["TenantCode"], dictionary["CurrentUser"]);
                    if (resultOTP != null)
                    {
                        // Each generated code adds one history row, linked to the OTP record by
                        // OTPUserDetailId.
                        TrnOTPHistory TrnHist = new TrnOTPHistory();
                        TrnHist.OTPUserDetailId = result.OTPUserDetailId;
                        TrnHist.CreatedBy = dictionary["CurrentUser"];
                        TrnHist.CreatedOn = DateTime.UtcNow;
                        _repoTrnHistOTPUser.Insert(TrnHist, dictionary["TenantCode"], dictionary["CurrentUser"]);
                        //used to get app configuraion details
                        LocalRepository u = new LocalRepository(cs.SetContext(dictionary["TenantCode"]));
                        // Configuration is loaded from the tenant's own context on every call.
                        List<MstApplicationConfiguration> aConfigList = u.GetAllAppConfigDetails(dictionary["TenantCode"], "");

                        // If any of these three keys is missing, FirstOrDefault returns null and
                        // reading Value throws, which the catch block logs and rethrows.
                        string OTPExpireMins = aConfigList.Where(x => x.Key == "OTPExpireMins").FirstOrDefault().Value;
                        string oTPEmailTemplate = aConfigList.Where(x => x.Key == "OTPEmailTemplate").FirstOrDefault().Value;
                        string adminEmailId = aConfigList.Where(x => x.Key == "AdminEmailId").FirstOrDefault().Value;

                        // With a template "Code ###OTP### expires in ###OTPExpireMins### min",
                        // code 123456 and setting "10", the body becomes "Code 123456 expires in
                        // 10 min".
                        string emailBody = oTPEmailTemplate.Replace("###OTPExpireMins###", OTPExpireMins).Replace("###OTP###", OTPValue).Trim();

                        string emailSubject = "eSerivce+ - Super User OTP Verification";

                        // The message goes to the plain email from the request, not to the
                        // encrypted value in the record.
                        var mail = new MailMessage(adminEmailId, dictionary["Email"])
                        {
                            Body = emailBody,
                            IsBodyHtml = true,
                            Subject = emailSubject
                        };
                        this.SendMail(mail, dictionary["TenantCode"], "");
                        // This is set only after SendMail returns, so true means a code was stored
                        // and the send call completed.
                        IsValidUser = true;
                    }
                }
                else
                {
                    IsValidUser = false;
                }
                if (isEnableLoggg)
                {
                    // The end entry is logged with an empty user name, unlike the start entry.
                    NLogger.AddLogDetails(dictionary["TenantCode"], string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    // Parameters are serialized here only when the start-of-method logging did not
                    // already fill the field.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, dictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return IsValidUser;
        }

        /// <summary>
        /// Method to check whether the user is Super Admin or Not
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns>True/False</returns>
        public bool? IsSuperAdmin(Dictionary<string, string> dictionary)
        {
            try
            {
                bool isEnableLoggg = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], eService.Logging.LoggingConstants.CALL_FROM_AD);
                if (isEnableLoggg)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Matches CurrentUser case-insensitively against active, non-deleted super admins.
                // Any match returns true.
                if (_repoUser.GetAll(dictionary["TenantCode"], dictionary["CurrentUser"]).Where(x => x.IsSuperAdmin == true && x.IsActive == true && x.IsDelete == false).Any(x => x.UserName.ToLower() == dictionary["CurrentUser"].ToLower()))
                {
                    if (isEnableLoggg)
                    {
                        NLogger.AddLogDetails(dictionary["TenantCode"], string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    }
                    return true;
                }
                if (isEnableLoggg)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Although the return type is nullable, this method returns only true or false, or
                // it throws.
                return false;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, dictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
        public bool ValidateOTP(Login login, string otpExptime)
        {
            bool IsValidOTP = false;            
            try
            {
                bool isEnableLoggg = NLogger.CheckEnableNLog(login.TenantCode, "api") && NLogger.CheckUserTraceNLog(login.TenantCode, login.UserName, eService.Logging.LoggingConstants.CALL_FROM_AD);
                if (isEnableLoggg)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { login });
                    NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                Cryptography generatePassword = new Cryptography();
                // Both email and code are compared in encrypted form. The null checks keep ToLower
                // from throwing, so a record or login with no user name never matches. The user
                // name comparison here ignores case.
                var result = _repoOTPUser.GetAll(login.TenantCode, login.UserName).Where(x => x.Email == generatePassword.Encrypt(login.Email) && x.OTP == generatePassword.Encrypt(login.OTP) && x.UserName != null && login.UserName != null && x.UserName.ToLower() == login.UserName.ToLower()).FirstOrDefault();
                if (result != null)
                {
                    // With a code created 9 minutes 30 seconds ago and otpExptime "10", 570 is
                    // less than 600, so it is valid; at exactly 600 seconds it is not. A null
                    // creation time converts to DateTime.MinValue, so the code counts as expired.
                    if ((DateTime.UtcNow - Convert.ToDateTime(result.OTPCreatedOn)).TotalSeconds < Convert.ToDouble(otpExptime) * 60)
                    {
                        IsValidOTP = true;
                    }
                    // The code is cleared whether or not it was in time, so a matched code cannot
                    // be checked again. A fresh GenerateOTP call is needed.
                    result.OTP = null;
                    _repoOTPUser.Update(result, result.OTPUserDetailId, login.TenantCode, login.UserName);
                }
                // A wrong code or unknown user leaves the record unchanged and returns false.
                if (isEnableLoggg)
                {
                    NLogger.AddLogDetails(login.TenantCode, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(login.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { login });
                    }
                    string serializedData = NLogger.GetSerializedData(ex, login.UserName, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
            return IsValidOTP;            
        }
        #endregion

        public List<User> GetUserNames(Dictionary<string, string> dictionary)
        {
            try
            {
                // Uses the common call-source constant for the trace check instead of the AD one
                // used by the OTP methods.
                bool flag = NLogger.CheckEnableNLog(dictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), eService.Logging.LoggingConstants.CALL_FROM_COMMON);
                if (flag)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Filling data into User list
                List<User> users = new List<User>();

                LocalRepository u = new LocalRepository(cs.SetContext(dictionary["TenantCode"]));

                var adEnabled = Convert.ToBoolean(u.GetAppConfigDetails("EnableADAuthentication", dictionary["TenantCode"]).Value);
                // Users are looked up by the Prefix value from the dictionary; a missing Prefix
                // key throws.
                var userListData = u.GetUserNameByPrefix(dictionary["Prefix"]);
                // A null or empty result gives an empty list, not null.
                if (userListData != null && userListData.Count() > 0)

                {
                    foreach (var userData in userListData)
                    {
                        // Only the id and user name are copied into each returned User.
                        User userslist = new User();
                        userslist.UserId = userData.UserId;
                        userslist.UserName = userData.UserName;
                        users.Add(userslist);
                    }
                }
                if (flag)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return users;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    }
                    // Unlike the other methods, the exception data is serialized with an empty
                    // user name.
                    string serializedData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }
    }
}
