/*
 * Decides whether a login may sign in for a tenant and, if it may, builds the signed-in user model
 * and issues a signed JWT for it. ValidateUser finds the user row, then picks one check by tenant
 * configuration: an LDAP directory bind, an Azure AD token, the stored encrypted password, or an
 * OTP. Superadmins skip both directory checks. On success it collects the default company and
 * service center, an active-session flag and the default menu URL, then calls GenerateJwtToken,
 * which signs an HMAC-SHA256 token with a tenant-specific key and saves it per user on a
 * background task. Both methods write NLog start, end and exception entries through the shared
 * methodInput and source fields, and rethrow failures.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using eService.Data.Local.Models;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Common;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel.Tokens.Jwt;
using eService.Model.Master;
using eService.Common;
using System.Security.Claims;
using eService.Data.Common;
using System.Linq.Expressions;
using System.Web;


namespace eService.Master
{
    public partial class UserManager
    {
        // user validation 
        public Model.Master.User ValidateUser(Login login, IOptions<DefaultSetting> defaultSetting)
        {
            // Any exception from the steps below is logged in the catch block at the end and
            // rethrown. A login that fails validation does not throw: it returns null.
            try
            {
                // This one flag is passed to every WriteLogFile call in this method and also to
                // GetAzureAdResp in the background task.
                var logToTextFile = defaultSetting.Value.LogToTextFile;
                WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " started");
                // is NLog enable
                bool isNlogEnabled = NLogger.CheckEnableNLog(login.TenantCode, "api") && NLogger.CheckUserTraceNLog(login.TenantCode, login.UserName, LoggingConstants.CALL_FROM_COMMON);
                // NLog
                if (isNlogEnabled)
                {
                    // converting input parameters to string
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { login.UserName, login.Email, login.TenantCode, login.LastActivityDate, login.RememberMe, login.IsSuper });
                    // NLog method start log
                    NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Tenant-scoped repository used only to read the application configuration rows.
                LocalRepository repo = new LocalRepository(cs.SetContext(login.TenantCode));
                MstUser? mstUser = null;
                // All configuration rows for the tenant are loaded once. The switches below are
                // read from this list by exact key match and compared as strings such as "true".
                List<MstApplicationConfiguration> appConfigList = repo.GetAllAppConfigDetails(login.TenantCode, "");
                WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " app config fetched");
                // Only this lookup tolerates a missing key, turning it into an empty string. The
                // next three read Value directly from the matched row.
                string? enableadauthentication = Convert.ToString(appConfigList.Where(x => x.Key == "EnableADAuthentication").FirstOrDefault()?.Value) ?? string.Empty;
                string? enableAzureAdAuthentication = Convert.ToString(appConfigList.Where(x => x.Key == "EnableAzureADAuthentication").FirstOrDefault().Value);
                string? usePrincipleName = Convert.ToString(appConfigList.Where(x => x.Key == "UsePrincipleName").FirstOrDefault().Value);
                string? nlogEnabled = Convert.ToString(appConfigList.Where(x => x.Key == "EnableNLog").FirstOrDefault().Value);
                string? isTrace = "false";
                string? traceData = string.Empty;
                MstEmployee? mstEmployee = null;
                Expression<Func<MstUser, bool>> filter = x => true;
                Expression<Func<MstUser, bool>> condition = PredicateBuilder.True<MstUser>();
                // The Azure filter is used only when the setting is exactly "true"
                // (case-sensitive) and a token came with the login. For example, "True" or a null
                // token selects the non-Azure filter, so only users with IsAzureADuser false can
                // match.
                if (enableAzureAdAuthentication == "true" && login.azureAdToken != null)
                {
                    condition = PredicateBuilder.And(condition, d => d.IsDelete == false && (d.UserName == login.UserName || d.PrincipleName == login.UserName) && d.IsAzureADuser == true);
                }
                else
                {
                    // In either branch a deleted user never matches, and the typed name may equal
                    // either the stored UserName or the PrincipleName.
                    condition = PredicateBuilder.And(condition, d => d.IsDelete == false && (d.UserName == login.UserName || d.PrincipleName == login.UserName) && d.IsAzureADuser == false);
                }
                // The typed password is encrypted the same way as the stored value, so the
                // password branch below can compare two encrypted strings.
                string encodedPassword = new Cryptography().Encrypt(login.Password);
                filter = condition;
                WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " check user started");
                // If both a UserName and a PrincipleName match, the first row returned is used.
                mstUser = _repoUser.GetWithFilter(login.TenantCode, login.UserName, filter).FirstOrDefault();
                WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " check user ended");
                if (mstUser != null)
                {
                    // Loads the user's company and service center row here. It is loaded again,
                    // with a stricter filter, once validation has passed.
                    Expression<Func<MstCompanyAndServiceCenterDetail, bool>> expressionDefault = x => true;
                    expressionDefault = PredicateBuilder.And(expressionDefault, d => d.IsDelete == false && d.UserId == mstUser.UserId);
                    var compSC = _repoCompSC.GetWithFilter(login.TenantCode, login.UserName, expressionDefault)?.FirstOrDefault();
                    string empCode = mstUser.EmployeeCode;
                    string empCompany = compSC?.DefaultCompany;
                    // Looks up the employee on a separate task with its own repository, disposed
                    // by the using block. The result reaches the outer code only through the
                    // captured mstEmployee variable.
                    Task.Run(() =>
                    {
                        using (LocalRepository local = new LocalRepository(cs.SetContext(login.TenantCode)))
                        {
                            List<MstEmployee> empDetails = local.GetOne(login.TenantCode, login.UserName, x => x.EmployeeCode == empCode)?.ToList();
                            if (empDetails != null && empDetails.Any())
                            {
                                mstEmployee = empDetails.FirstOrDefault();
                            }
                        }
                    });
                    WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " AD validation started");
                    // Holds "true" when the user is a superadmin. Both directory branches check
                    // it, so a superadmin always falls through to the password or OTP check.
                    isTrace = mstUser.IsSuperAdmin == true ? "true" : "false";

                    // skip for systemadmin or Superadmin Role to login with DB password
                    if (enableadauthentication.ToLower() == "true" && Convert.ToString(isTrace ?? "false").ToLower() != "true")
                    {
                        // default authentication

                        try
                        {
                            CodeSecurity obj = new CodeSecurity();
                            // Binds with the user's own typed name and password. The configured
                            // path has leading and trailing slashes trimmed first.
                            LDAPParam ldapParam = new LDAPParam { LdapPath = appConfigList.Where(x => x.Key == "ADLDAPPath").FirstOrDefault().Value.Trim(new char[] { '/' }), AdUserName = login.UserName, AdPassword = login.Password, Auth = AuthenticationTypes.Secure | AuthenticationTypes.Encryption };
                            DirectoryEntry directoryEntry = obj.GetDirectoryEntry(ldapParam);
                            // After the entry is obtained, its authentication type is narrowed to
                            // Secure only.
                            directoryEntry.AuthenticationType = AuthenticationTypes.Secure;

                            //Create a search searcher object
                            DirectorySearcher search = new DirectorySearcher(directoryEntry);
                            // Matches person user objects. The negated bitwise match on
                            // userAccountControl leaves out accounts whose disabled flag is set.
                            search.Filter = "(&(objectClass=user)(objectCategory=person)(!userAccountControl:1.2.840.113556.1.4.803:=2))";
                            SearchResult result = search.FindOne();
                            if (result != null)
                            {
                                // Once the directory has answered, the typed name must also equal
                                // the stored PrincipleName (when UsePrincipleName is "true") or
                                // the stored UserName, ignoring case. For example, "JDoe" against
                                // stored "jdoe" passes.
                                if ((usePrincipleName == "true" ? login.UserName.ToLower() != mstUser.PrincipleName.ToLower() : login.UserName.ToLower() != mstUser.UserName.ToLower()))
                                {
                                    mstUser = null;
                                }
                            }
                            if (result == null)
                            {
                                mstUser = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // NLog exception log
                            if (NLogger.CheckExceptionNLog(login.TenantCode, "api"))
                            {
                                if (methodInput == string.Empty)
                                {
                                    // converting input parameters to string
                                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { login.UserName, login.Email, login.TenantCode, login.LastActivityDate, login.RememberMe, login.IsSuper });
                                }
                                // getting serialized exception
                                string exceptionMessage = NLogger.GetSerializedData(ex, login.UserName, "", "", "");
                                NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionMessage);
                            }
                            // A failed bind or search is treated as a rejected login. The
                            // exception is logged but not rethrown.
                            mstUser = null;
                        }
                    }
                    else if (enableAzureAdAuthentication.ToLower() == "true" && Convert.ToString(isTrace ?? "false").ToLower() != "true") // skip for systemadmin or Superadmin Role to login with DB password
                    {
                        // Azure ad authentication

                        SecurityToken validatedToken;
                        string azureAdJwtToken = string.Empty;
                        // A null result means the Azure token did not validate, and the login is
                        // rejected in the else branch.
                        validatedToken = ValidateAzureJwtToken(login);

                        if (validatedToken != null) // authentication is succesfull
                        {
                            // Reads the preferred_username claim from the validated token payload.
                            azureAdJwtToken = ((JwtSecurityToken)(validatedToken)).Payload["preferred_username"].ToString();
                            // The login is rejected only when the lowercased typed name matches
                            // neither the stored UserName nor the token's preferred_username. The
                            // token value itself is compared without lowercasing.
                            if (login.UserName.ToLower() != mstUser.UserName.ToLower() && login.UserName.ToLower() != azureAdJwtToken)
                            {
                                mstUser = null;
                            }
                        }
                        else
                        {
                            mstUser = null;
                        }
                    }
                    else if (mstUser.Password != encodedPassword && string.IsNullOrEmpty(login.OTP))
                    {
                        mstUser = null;
                    }
                    else if (!string.IsNullOrEmpty(login.OTP))
                    {
                        // The expiry minutes are passed as the raw configuration string, and
                        // ValidateOTP decides whether the OTP is still valid.
                        var expiryMinutes = appConfigList.Where(x => x.Key == "OTPExpireMins").FirstOrDefault().Value;
                        if (!ValidateOTP(login, expiryMinutes))
                        {
                            mstUser = null;
                        }
                    }
                    WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " AD validation ended");
                }
                // Remains null unless every check above left mstUser set; null is what the caller
                // receives on a failed login.
                Model.Master.User? user = null;
                if (mstUser != null)
                {
                    var tlsCondition = PredicateBuilder.True<MstCompanyAndServiceCenterDetail>();
                    // Selects the row whose default company and default service center equal that
                    // row's own company and service center. When there is none, both defaults
                    // become empty strings.
                    tlsCondition = PredicateBuilder.And(PredicateBuilder.True<MstCompanyAndServiceCenterDetail>(), x => x.UserId == mstUser.UserId && x.DefaultCompany == x.Company && x.DefaultServiceCenter == x.ServiceCenter && x.IsDelete == false);
                    var tls = _repoCompSC.GetWithFilter(login.TenantCode, login.UserName, tlsCondition)?.FirstOrDefault();
                    WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " fetched company sc data");
                    if (mstUser.UserName != null)
                    {
                        // active login check
                        Expression<Func<TrnSessionLog, bool>> expressionLoginLog = x => true;
                        // A session log row with an empty Reason counts as a login that is still
                        // active. It only sets CheckLoginExist and does not block sign-in.
                        expressionLoginLog = PredicateBuilder.And(PredicateBuilder.True<TrnSessionLog>(), x => x.UserName == login.UserName && x.Reason == "");
                        var loginLog = _repoTrnSessionLog.GetWithFilter(login.TenantCode, login.UserName, expressionLoginLog).ToList()?.FirstOrDefault();
                        bool isActiveLogin = false;
                        if (loginLog != null)
                        {
                            isActiveLogin = true;
                        }
                        WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " checked login exist");
                        Expression<Func<MstMenu, bool>> expressionDefaultMenu = x => true;
                        expressionDefaultMenu = PredicateBuilder.And(PredicateBuilder.True<MstMenu>(), x => x.MenuCode == mstUser.DefaultMenu && x.IsActive == true);
                        // The model is filled from the stored user row, not from the typed login.
                        // ActualUserName always keeps the stored UserName, even when UserName
                        // shows the principal name.
                        user = new Model.Master.User
                        {
                            UserId = mstUser.UserId,
                            UserName = (enableadauthentication.ToLower() == "true" && usePrincipleName.ToLower() == "true") ? (mstUser.PrincipleName != null && mstUser.PrincipleName != string.Empty ? mstUser.PrincipleName : mstUser.UserName) : mstUser.UserName,
                            EmployeeCode = mstUser.EmployeeCode,
                            EmployeeName = string.Empty,
                            Culture = mstUser.Culture,
                            TimeZone = mstUser.TimeZone,
                            DefaultCompany = tls != null ? tls.DefaultCompany : string.Empty,
                            DefaultServCenter = tls != null ? tls.DefaultServiceCenter : string.Empty,
                            TenantCode = login.TenantCode,
                            Email = mstUser.Email,
                            LastActivityDate = mstUser.LastActivityDate,
                            IsActive = mstUser.IsActive,
                            UserImgPath = string.Empty,
                            IsSuperAdmin = mstUser.IsSuperAdmin,
                            DefaultMenu = mstUser.DefaultMenu,
                            DefaultMenuUrl = (_repoMenu.GetWithFilter(login.TenantCode, login.UserName, expressionDefaultMenu)?.FirstOrDefault()?.Url),
                            CheckLoginExist = isActiveLogin,
                            ActualUserName = mstUser.UserName,
                            ErpDataLang = mstUser.ErpDataLang,
                        };
                        WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " user model ready");

                        // The token is built from this model before EmployeeName is filled in, and
                        // it carries the UserName chosen above.
                        user.JwtToken = GenerateJwtToken(user, defaultSetting);
                        WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " gwt token generated");

                        if (traceData != string.Empty)
                        {
                            user.IsNLogTracingEnable = true;
                            user.TracingModule = traceData;
                        }
                        // EmployeeName stays empty unless the employee lookup task started earlier
                        // has already assigned mstEmployee by this point.
                        if (mstEmployee != null)
                        {
                            user.EmployeeName = mstEmployee.EmployeeName;
                        }
                        mstUser.LastActivityDate = DateTime.UtcNow;
                        Task.Run(() =>
                        {
                            // Queries with the part of the principal name before the first "@", or
                            // with the UserName when the principal name is empty.
                            string azureAdResp = GetAzureAdResp(string.IsNullOrEmpty(mstUser?.PrincipleName) ? mstUser?.UserName : mstUser.PrincipleName.Split("@")[0], logToTextFile);
                            List<Claim> claims = null;
                            if (!string.IsNullOrEmpty(azureAdResp))
                            {
                                // The response is deserialized as a JSON list of claims. A null
                                // result is logged rather than thrown.
                                claims = JsonHelper<List<Claim>>.To(azureAdResp);
                            }
                            if (claims != null)
                            {
                                // The fetched claims are stored in the shared list field,
                                // replacing whatever it held before.
                                list = claims;
                            }
                            else
                            {
                                WriteLogFile(logToTextFile, "AD claims error got from VBA SP for user " + login.UserName);
                            }
                        });
                    }

                }
                WriteLogFile(logToTextFile, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + " ended. Trace data: " + traceData + "emp name: " + (user == null ? string.Empty : user.EmployeeName));
                // NLog method end log
                if (isNlogEnabled)
                {
                    NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // Returns the filled model on success, or null when the user was not found or any
                // check rejected it.
                return user;
            }
            catch (Exception ex)
            {
                // NLog exception log
                if (NLogger.CheckExceptionNLog(login.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // converting input parameters to string
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { login.UserName, login.Email, login.TenantCode, login.LastActivityDate, login.RememberMe, login.IsSuper });
                    }
                    // getting serialized exception
                    string exceptionMessage = NLogger.GetSerializedData(ex, login.UserName, "", "", "");
                    NLogger.AddLogDetails(login.TenantCode, login.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionMessage);
                }
                // Rethrows with the original stack after logging.
                throw;
            }
        }

        // JWT Token generation
        public string GenerateJwtToken(Model.Master.User user, IOptions<DefaultSetting> defaultSetting)
        {
            TrnUserToken userToken;
            try
            {
                // is NLog enable
                bool isNlogEnabled = NLogger.CheckEnableNLog(user.TenantCode, "api") && NLogger.CheckUserTraceNLog(user.TenantCode, user.UserName, LoggingConstants.CALL_FROM_AD);
                // NLog
                if (isNlogEnabled)
                {
                    // converting input parameters to string
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    // NLog method start log
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The token carries exactly two claims: a unique id and the name identifier.
                var claims = new List<Claim>();

                // A fresh GUID each call makes every issued token distinct, even for the same user
                // and expiry.
                claims.Add(new Claim(JwtRegisteredClaimNames.Jti, Guid.NewGuid().ToString()));
                // Uses the model's UserName, which may be the principal name as chosen by
                // ValidateUser.
                claims.Add(new Claim(ClaimTypes.NameIdentifier, user.UserName));


                // The signing key is the tenant code followed by the configured key, so tokens
                // signed for one tenant will not verify with another tenant's key.
                var secretKey = user.TenantCode + defaultSetting.Value.JwtKey;
                var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secretKey));
                var signinCredentials = new SigningCredentials(key, SecurityAlgorithms.HmacSha256);
                // Expiry is local time plus the configured hours; for example, "8" gives a token
                // that expires eight hours from now.
                var expirydate = DateTime.Now.AddHours(Convert.ToDouble(defaultSetting.Value.JwtExpireHours));
                // The same configured issuer value is used as both the issuer and the audience.
                var tokeOptions = new JwtSecurityToken(
                    issuer: defaultSetting.Value.JwtIssuer,
                    audience: defaultSetting.Value.JwtIssuer,
                    claims: claims,
                    expires: expirydate,
                    signingCredentials: signinCredentials
                );

                /* Adding secret key id in header because of multi tenant */
                tokeOptions.Header.Add("kid", user.TenantCode);

                // Serializes the header, payload and signature into the compact dot-separated JWT
                // string.
                var tokenString = new JwtSecurityTokenHandler().WriteToken(tokeOptions);


                // The row to store for this user; CreatedDate records when the token was issued.
                userToken = new TrnUserToken
                {
                    JwtToken = tokenString.ToString(),
                    UserId = user.UserId,
                    CreatedDate = DateTime.Now,
                };

                /* update token to db*/
                Task.Run(() =>
                {
                    // Runs on a background task, so the token is returned to the caller before
                    // this save has finished.
                    Expression<Func<TrnUserToken, bool>> expressionLoginToken = x => true;
                    expressionLoginToken = PredicateBuilder.And(PredicateBuilder.True<TrnUserToken>(), x => x.UserId == userToken.UserId);
                    // Keeps one token row per user: an existing row is overwritten with the new
                    // token and date, and otherwise a new row is inserted.
                    var tokenExist = _repoTrnUserToken.GetWithFilter(user.TenantCode, user.UserName, expressionLoginToken)?.ToList()?.FirstOrDefault();
                    if (tokenExist != null)
                    {
                        tokenExist.JwtToken = userToken.JwtToken;
                        tokenExist.CreatedDate = userToken.CreatedDate;
                        _repoTrnUserToken.Update(tokenExist, tokenExist.UserTokenId, user.TenantCode, user.UserName);
                    }
                    else
                    {
                        _repoTrnUserToken.Insert(userToken, user.TenantCode, user.UserName);
                    }
                });

                // NLog method end log
                if (isNlogEnabled)
                {
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }


                // The same string that was queued for saving is returned for the caller to send to
                // the client.
                return tokenString;
            }
            catch (Exception ex)
            {
                // NLog exception log
                if (NLogger.CheckExceptionNLog(user.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // converting input parameters to string
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { user });
                    }
                    // getting serialized exception
                    string exceptionMessage = NLogger.GetSerializedData(ex, user.UserName, "", "", "");
                    NLogger.AddLogDetails(user.TenantCode, user.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionMessage);
                }
                // Rethrows after logging, so ValidateUser's own catch block logs the same failure
                // again.
                throw;
            }
        }

    }
}
