/*
 * Serves a tenant's application configuration settings to callers and saves changes to them, along
 * with the tenant's list of company and service-centre pairs and a test e-mail send. Reads go
 * through LocalRepository (the tenant context comes from ConnectionSetting.SetContext) or through
 * the injected generic repositories, and the rows are mapped into ApplicationConfiguration
 * objects. Writes call FillAppconfigsDictionary on a LocalRepository once they have saved. Some
 * writes also start a sync job through SyncUtilityManager on a background task that is never
 * awaited. Every public method except ClearDictionaries wraps its work in the same NLogger
 * pattern: a start entry, an end entry and an exception entry. The methods share the instance
 * field methodInput, which keeps its value across calls on the same instance; the catch blocks
 * rebuild it only while it is still empty.
 */
using Azure.Identity;
using eService.Common;
using eService.Core;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.SendMail;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using static eService.Common.AppEnums;

namespace eService.Master
{
    public class AppConfigManager
    {
        /// <summary>
        /// Set only by GetConfigLocalizeValues, which decides logging from the tenant's NLog switch
        /// alone, without the per-user trace check that the other methods add.
        /// </summary>
        bool addNLog;
        /// <summary>
        /// Generic repositories, each scoped per call by the tenant code and user that are passed
        /// into every operation; this class creates none of them.
        /// </summary>
        private GenericRepository<MstApplicationConfiguration> _repoAppConfig;
        private GenericRepository<MstCompanyAndServiceCenterDetail> _repoCompSC;
        private GenericRepository<TrnTroubleShootAudit> _repoTrnAuditSyncData;
        private GenericRepository<MstEnumData> _repoEnumData;


        /// <summary>
        /// Handed to NLogger when the object is built; no other method here reads it.
        /// </summary>
        private readonly IDistributedCache _distributedCache;


        //method input data
        string methodInput = string.Empty;
        /// <summary>
        /// Written as the layer name on every log entry this class creates.
        /// </summary>
        string source = "BAL";

        /// <summary>
        /// Only stores the injected dependencies; the catch block rethrows, so any failure reaches
        /// the caller unchanged.
        /// </summary>
        public AppConfigManager(GenericRepository<MstApplicationConfiguration> repoAppConfig, IDistributedCache distributedCache, GenericRepository<MstCompanyAndServiceCenterDetail> repoCompSC, GenericRepository<TrnTroubleShootAudit> repoTrnAuditSyncData, GenericRepository<MstEnumData> repoEnumData)
        {
            try
            {
                _repoEnumData = repoEnumData;
                _repoTrnAuditSyncData = repoTrnAuditSyncData;
                _repoAppConfig = repoAppConfig;
                _distributedCache = distributedCache;
                // The new logger is not stored anywhere; the NLogger calls made later are static
                // and take no cache argument.
                _ = new NLogger(_distributedCache);
                _repoCompSC = repoCompSC;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets all application configuration records.
        /// </summary>
        /// <returns>List of application configuration records.</returns>
        /// 
        public List<ApplicationConfiguration> GetAllAppConfig(string tenantCode, string currentUser)
        {
            try
            {
                // Start and end entries are written only when NLog is on for the tenant's "api"
                // channel and trace is on for this user. The exception path checks its own switch
                // separately, so failures can be logged even when this flag is false.
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (log)
                {
                    // The serialized arguments are kept in the shared methodInput field, so the
                    // catch block can reuse them without serializing them again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }

                List<ApplicationConfiguration> lstAppConfig = new();
                List<MstApplicationConfiguration?> lstMstAppConfig = new();
                // A new LocalRepository is bound to the tenant's connection context on every call;
                // none is cached on the instance.
                LocalRepository objLocalRepo = new(new ConnectionSetting().SetContext(tenantCode));

                // This is the same call the write methods make after saving, so the list returned
                // here is what that call yields at this moment, not a separate query.
                lstMstAppConfig = objLocalRepo.FillAppconfigsDictionary(tenantCode, currentUser);

                foreach (var app in lstMstAppConfig)
                {
                    // Copies every field the caller may edit or display, including Module,
                    // IsKeyVault, IsVisible and DefaultValue. The login-oriented readers below
                    // leave these out.
                    ApplicationConfiguration appConfig = new()
                    {
                        ConfigurationId = app.ConfigurationId,
                        Company = app.Company,
                        Key = app.Key,
                        Value = app.Value,
                        ValueType = app.ValueType,
                        Module = (int)app.Module,
                        Description = app.Description,
                        GroupName = app.GroupName,
                        CreatedBy = app.CreatedBy,
                        CreatedOn = app.CreatedOn,
                        ModifiedBy = app.ModifiedBy,
                        ModifiedOn = app.ModifiedOn,
                        IsEETSettings = app.IsEETSettings,
                        IsKeyVault = app.IsKeyVault,
                        IsVisible = app.IsVisible,
                        DefaultValue = app.DefaultValue
                    };

                    lstAppConfig.Add(appConfig);
                }
                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }

                return lstAppConfig;
            }
            catch (Exception ex)
            {
                // Logs the exception with its message, stack trace and a serialized form, when
                // exception logging is on for the tenant, and then rethrows. Callers therefore
                // always see the failure, whether it was logged or not.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns a fixed whitelist of ten settings needed before or during sign-in. Every other
        /// key is filtered out, so adding a key to the login payload means adding it to the filter
        /// below.
        /// </summary>
        public List<ApplicationConfiguration> GetAppConfigOnLogin(string tenantCode, string currentUser)
        {
            try
            {
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }

                List<ApplicationConfiguration> lstAppConfig = new();
                // If the repository returns null, the method returns an empty list, not null.
                var appSettings = _repoAppConfig.GetAll(tenantCode, currentUser);

                if (appSettings != null)
                {
                    string? analyticsHeadScriptKeyVault = string.Empty;
                    KeyVaultSetup keyVault = new();
                    // When Key Vault is on for the tenant, the analytics head script is read from
                    // the vault once, before the loop, and replaces the database value for that
                    // single key.
                    bool enableKeyVault = keyVault.EnableKeyVault(tenantCode);

                    if (enableKeyVault)
                        analyticsHeadScriptKeyVault = keyVault.GetKeyVaultAppConfigByKey("AnalyticsHeadScript", tenantCode, currentUser);

                    // The match is exact and case-sensitive, so a stored key written as "version"
                    // would be dropped.
                    appSettings = appSettings.Where(x => x.Key == "EnableADAuthentication" ||
                                                     x.Key == "MessageDelay" ||
                                                     x.Key == "CheckUserSessionExists" ||
                                                     x.Key == "UsePrincipleName" ||
                                                     x.Key == "ShowPassword" ||
                                                     x.Key == "IsAnalyticsEnabled" ||
                                                     x.Key == "AnalyticsHeadScript" ||
                                                     x.Key == "Version" ||
                                                     x.Key == "EnableAzureADAuthentication" ||
                                                     x.Key == "CacheTimeOut");
                    foreach (var app in appSettings)
                    {
                        ApplicationConfiguration appConfig = new()
                        {
                            ConfigurationId = app.ConfigurationId,
                            Key = app.Key,
                            Value = app.Value,
                            Description = app.Description,
                            GroupName = app.GroupName,
                            CreatedBy = app.CreatedBy,
                            CreatedOn = app.CreatedOn,
                            ModifiedBy = app.ModifiedBy,
                            ModifiedOn = app.ModifiedOn,
                        };
                        // Only AnalyticsHeadScript is overridden. If the vault lookup returns
                        // null, the null replaces the database value.
                        if (enableKeyVault && app.Key == "AnalyticsHeadScript")
                        {
                            appConfig.Value = analyticsHeadScriptKeyVault;
                        }
                        lstAppConfig.Add(appConfig);
                    }
                }
                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }

                return lstAppConfig;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }
        /// <summary>
        /// Edits the specified application configuration entity.
        /// </summary>
        /// <param name="appConfig">The application configuration entity.</param>
        /// <returns>Returns updated application configuration entity</returns>
        public IList<ApplicationConfiguration> Edit(IList<ApplicationConfiguration> appConfig, string tenantCode, string currentUser)
        {
            try
            {
                // The log switch is read with the tenant code of the first item in the list, so
                // the list must not be empty. The trace check and the other log calls use the
                // tenantCode argument instead.
                bool log = NLogger.CheckEnableNLog(appConfig[0].TenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfig, tenantCode, currentUser);
                    NLogger.AddLogDetails(appConfig[0].TenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }
                ApplicationConfiguration appConfigEntity = new();
                List<ApplicationConfiguration> lstAppConfig = new();

                ConnectionSetting objconntxt = new();
                LocalRepository objLocalRepo = new(objconntxt.SetContext(tenantCode));

                //AD connection check
                var enableADAuth = appConfig.Where(a => a.Key.ToLower() == "enableadauthentication").SingleOrDefault();
                bool isSuccessfullyCon = true;
                // The AD connection is tested only when the submitted list holds
                // EnableADAuthentication with the exact lowercase value "true". If the key appears
                // more than once, SingleOrDefault throws InvalidOperationException, which goes to
                // the outer catch.
                if (enableADAuth != null && enableADAuth.Value == "true")
                {
                    Dictionary<string, string> reqDictionary = new();
                    reqDictionary.Add("TenantCode", tenantCode);
                    // Each AD value is taken from the submitted list, not from storage. A key
                    // missing from the list adds a null value to the dictionary; a key present
                    // twice throws.
                    reqDictionary.Add("VerifyADSetUp", appConfig.Where(a => a.Key.ToLower() == "enableadauthentication").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("ADLDAPPath", appConfig.Where(a => a.Key.ToLower() == "adldappath").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("ADUserName", appConfig.Where(a => a.Key.ToLower() == "adusername").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("ADPassword", appConfig.Where(a => a.Key.ToLower() == "adpassword").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("ADRoot", appConfig.Where(a => a.Key.ToLower() == "adroot").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("ADFilter", appConfig.Where(a => a.Key.ToLower() == "adfilter").Select(a => a.Value).SingleOrDefault());
                    reqDictionary.Add("CurrentUser", currentUser);
                    UserManager _userManager = new();
                    try
                    {
                        // The call is used only as a connectivity probe and its return value is
                        // ignored. Any exception from it, whatever the cause, counts as a failed
                        // connection.
                        _userManager.GetADUserList(reqDictionary);
                    }
                    catch
                    {
                        // A failed AD probe leaves storage untouched. The method then skips to the
                        // end and returns the caller's own list unchanged, so callers can tell
                        // this outcome apart from a save, which returns a freshly reloaded list.
                        isSuccessfullyCon = false;
                    }
                }

                // Saving goes ahead when the AD key is absent, when its value is anything other
                // than "true" (the probe was skipped and isSuccessfullyCon stayed true), or when
                // the probe succeeded.
                if (enableADAuth != null ? isSuccessfullyCon : true)
                {
                    bool isSOSStatusOrBlockChange = false;
                    string? statusValues = string.Empty;

                    // Only the flag on the first submitted item decides whether the SOS comparison
                    // runs. The comparison then needs AllowIsBlocked and ShowSOSByStatus in the
                    // submitted list and in storage; if either is missing, dereferencing it
                    // throws.
                    if (appConfig != null && appConfig.Count > 0 && appConfig.ToList().FirstOrDefault().IsSOSStatusOrBlockStatusChange)
                    {
                        var sosCurrentAllowIsBlocked = objLocalRepo.GetAppConfigDetails("AllowIsBlocked", tenantCode, currentUser).Value;
                        var sosNewAllowIsBlocked = appConfig.FirstOrDefault(x => x.Key == "AllowIsBlocked").Value;
                        // Both status lists are comma-separated strings split without trimming, so
                        // "A, B" yields " B", which is a different status from "B".
                        var oldShowSOSByStatus = objLocalRepo.GetAppConfigDetails("ShowSOSByStatus", tenantCode, currentUser).Value.Split(','); ;// get from database
                        var newShowSOSByStatus = appConfig.FirstOrDefault(x => x.Key == "ShowSOSByStatus").Value.Split(',');
                        // Except keeps only statuses that are newly added, each one once; removed
                        // statuses are ignored. Example: stored "A,B" and submitted "A,B,C" build
                        // statusValues "C,".
                        foreach (var item in newShowSOSByStatus.Except(oldShowSOSByStatus))
                        {
                            statusValues = statusValues + item + ",";
                        }

                        // A sync is flagged when a status was added, or when AllowIsBlocked
                        // changes to exactly "true". A change to "false" alone does not flag one.
                        if (statusValues != string.Empty || (sosCurrentAllowIsBlocked != sosNewAllowIsBlocked && sosNewAllowIsBlocked == "true"))
                        {
                            isSOSStatusOrBlockChange = true;
                        }
                    }
                    // One appConfigEntity instance is reused for every row, and only Key, Value,
                    // ModifiedBy and ModifiedOn are overwritten, so UpdateAppConfig receives just
                    // those four fields from each submitted item.
                    foreach (var app in appConfig)
                    {
                        appConfigEntity.Key = app.Key;
                        // A null value is saved as an empty string.
                        appConfigEntity.Value = app.Value ?? string.Empty;
                        appConfigEntity.ModifiedBy = app.ModifiedBy;
                        appConfigEntity.ModifiedOn = app.ModifiedOn;
                        objLocalRepo.UpdateAppConfig(appConfigEntity, tenantCode, currentUser);
                    }
                    // Runs after all rows are saved, so logging settings that were just edited are
                    // picked up by the next logging check.
                    NLogger.ClearNLogKeys();


                    string jobArgument = string.Empty;
                    if (isSOSStatusOrBlockChange)
                    {
                        // The task is started and not awaited. The method returns the reloaded
                        // settings before the audit row and the sync job finish, and exceptions
                        // raised inside the task do not reach this method's catch block.
                        Task.Run(() =>
                        {
                            // Starts from an always-true predicate and narrows it with And, so the
                            // filter matches active enum rows whose Key is SOSStagingSyncReason
                            // and whose Value is SOStatusChange.
                            Expression<Func<MstEnumData, bool>> andpredicate1 = c => true;
                            andpredicate1 = andpredicate1.And(x => x.IsActive
                                              && x.Key == "SOSStagingSyncReason"
                                              && x.Value == "SOStatusChange");
                            var enumdata = _repoEnumData.GetWithFilter(tenantCode, currentUser, andpredicate1);
                            // If no matching enum row exists, the audit reason is null.
                            var reason = enumdata?.FirstOrDefault()?.DisplayValue;

                            //insert audit row
                            TrnTroubleShootAudit trnAudit = new TrnTroubleShootAudit
                            {
                                Reason = reason,
                                Type = FullDataSyncType.FullSync.ToString(),
                                SubType = FullDatasyncSubType.ConfigSync.ToString(),
                                CreatedBy = currentUser,
                                CreatedOn = DateTime.UtcNow
                            };
                            // In this path the audit row is inserted before the job is launched.
                            _repoTrnAuditSyncData.Insert(trnAudit, tenantCode, currentUser);
                            //get job argument from  app configs
                            jobArgument = objLocalRepo.GetAppConfigDetails("eToolsUtilSOSStagingArg", tenantCode, currentUser).Value;
                            SyncUtilityManager syncUtilityManager = new SyncUtilityManager();
                            // Builds the job argument from the stored base argument. Example: with
                            // added statuses "C,D," it appends " IsStatusChange~C,D"; with no
                            // added status, which means the blocked flag turned on, it appends "
                            // IsStatusChange~block".
                            jobArgument += statusValues != string.Empty ? " IsStatusChange~" + statusValues.TrimEnd(',') : " IsStatusChange~block";
                            syncUtilityManager.eToolsSyncUtility(tenantCode, jobArgument, currentUser);
                        });

                    }

                    // Reloads every stored setting after the save, so the result also holds keys
                    // the caller did not submit.
                    var appSettings = _repoAppConfig.GetAll(tenantCode, currentUser).ToList();
                    foreach (var app in appSettings)
                    {
                        ApplicationConfiguration appConfigSett = new()
                        {
                            ConfigurationId = app.ConfigurationId,
                            Key = app.Key,
                            Value = app.Value,
                            IsKeyVault = app.IsKeyVault,
                            Description = app.Description,
                            CreatedBy = app.CreatedBy,
                            CreatedOn = app.CreatedOn,
                            ModifiedBy = app.ModifiedBy,
                            ModifiedOn = app.ModifiedOn,
                            IsSOSStatusOrBlockStatusChange = isSOSStatusOrBlockChange
                        };
                        lstAppConfig.Add(appConfigSett);
                    }
                    if (log)
                    {
                        NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                    }
                    return lstAppConfig;
                }
                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                // Reached only when the AD probe failed; nothing was written to storage.
                return appConfig;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfig,tenantCode, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }
        /// <summary>
        /// Deletes one configuration row by id through the generic repository.
        /// FillAppconfigsDictionary is not called here afterwards, unlike the other write methods.
        /// </summary>
        public void Delete(int appConfigId, string tenantCode, string currentUser)
        {
            try
            {
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }

                // A failure is logged by the catch block and then rethrown.
                _repoAppConfig.Delete(appConfigId, tenantCode, currentUser);

                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigId, tenantCode, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }
        /// <summary>
        /// Tests email functionality.
        /// </summary>
        /// <param name="isSsl">identifies whether is secure connection or not.</param>
        /// <param name="fromEmail">From email address</param>
        /// <param name="userName">username.</param>
        /// <param name="password">password.</param>
        /// <param name="emailId">email address.</param>
        /// <param name="host">host name.</param>
        /// <param name="portNo">port name.</param>
        /// <param name="currentUser">logged in user</param>
        /// <returns>returns true or false depending on action performed.</returns>
        public Dictionary<string, string> TestMail(string tenantCode, string isSsl, string fromEmail, string userName, string password, string emailId, string host, string portNo, string currentUser, string? isSMTPAuth, string? clientId, string? tenantId, string? clientSecret, string culture, string company, string servCntr)
        {
            // This dictionary is the method's only result: "TestMail" set to "true" on success,
            // and error details on failure. Exceptions are not rethrown.
            Dictionary<string, string> dict = new();
            try
            {
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    // The password argument is logged as a fixed mask, never as its value, and the
                    // Graph client credentials are not included in the logged parameters.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, isSsl, fromEmail, userName, "******", emailId, host, portNo, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }

                // MailMessage rejects a malformed sender or recipient address with an exception,
                // which is handled by the catch block below.
                System.Net.Mail.MailMessage mailMsg = new System.Net.Mail.MailMessage(fromEmail, emailId);
                //Email template etting 

                LocalRepository local = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                // Reads the e-mail templates set up for the CustomerRegistration module and the
                // SfsFailed event.
                var templatelist = local.GetNotifTemplateSetupByFP((int)NotificationModule.CustomerRegistration, (short)NotificationEvent.SfsFailed, tenantCode, currentUser);
                // The first choice is a template for this company, service centre and culture,
                // with the type compared case-insensitively to "email".
                var emailTemplate = templatelist.Where(x => x.Company == company && x.ServiceCenter == servCntr && x.Type.ToLower() == "email" && x.Culture == culture).ToList();
                if (emailTemplate == null || emailTemplate.Count <= 0)
                {
                    // Falls back to templates stored for company "all" and service centre "all",
                    // in the same culture.
                    emailTemplate = templatelist.Where(x => x.Company.ToLower() == "all" && x.ServiceCenter.ToLower() == "all" && x.Type.ToLower() == "email" && x.Culture == culture).ToList();
                }
                if (emailTemplate != null && emailTemplate.Count > 0)
                {
                    // When several templates match, the first one supplies both the subject and
                    // the body.
                    mailMsg.Subject = emailTemplate.Where(x => x.Culture == culture).Select(a => a.Subject).FirstOrDefault();
                    mailMsg.Body = emailTemplate.Where(x => x.Culture == culture).Select(a => a.Body).FirstOrDefault();
                    // Both the HTML-encoded and the raw form of the placeholder are replaced, so a
                    // template works whichever form it was stored in. The subject receives the
                    // full recipient address.
                    mailMsg.Subject = mailMsg.Subject!.Replace("&lt;%Email%&gt;", emailId).Replace("<%Email%>", emailId);
                    string[] emailIdArr = emailId.Split('@');
                    var emailIdLH = string.Empty;
                    emailIdLH = emailIdArr.ElementAt(0);
                    // The body receives only the text before the first '@' in the recipient
                    // address; an address without '@' is used whole.
                    mailMsg.Body = mailMsg.Body!.Replace("&lt;%Email%&gt;", emailIdLH).Replace("<%Email%>", emailIdLH);
                }
                else
                {
                    // Fixed English subject and body used when no template matches in either
                    // lookup.
                    mailMsg.Subject = "Requests from webstore@webstore.example are now setup & ready to use";
                    mailMsg.Body = "Congratulations ! The email channel  for your Service desk has now been setup successfully.  <br/>This request comes from the test email that is automatically sent to your email address " + emailId + ". <br/> <br/>Regards <br/> Web Store";
                }
                mailMsg.IsBodyHtml = true;

                string address = host;

                // Convert.ToBoolean returns false for null and accepts "true" or "false" in any
                // letter case; any other text throws FormatException, which is handled by the
                // catch block.
                if (Convert.ToBoolean(isSMTPAuth))
                {
                    // The Graph path signs in with the client-secret credential built from the
                    // tenant id, client id and client secret. It ignores host, port, SSL, user
                    // name and password.
                    ClientSecretCredential clientSecretCredential = new ClientSecretCredential(tenantId, clientId, clientSecret);
                    var graphServiceClient = new GraphServiceClient(clientSecretCredential);
                    var message = new Microsoft.Graph.Models.Message
                    {
                        Subject = mailMsg.Subject,
                        Body = new ItemBody
                        {
                            ContentType = Microsoft.Graph.Models.BodyType.Html,
                            Content = mailMsg.Body
                        },
                        ToRecipients = new List<Recipient>()
                        {
                          new Recipient
                          {
                            EmailAddress = new EmailAddress
                            {
                              Address = emailId
                            }
                          }
                        }
                    };
                    var saveToSentItems = true;
                    // Sends as the fromEmail mailbox, saves a copy to Sent Items, and blocks until
                    // Graph replies, so a Graph error is raised here and handled by the catch
                    // block.
                    graphServiceClient.Users[fromEmail].SendMail.PostAsync(new SendMailPostRequestBody { Message = message, SaveToSentItems = saveToSentItems }).GetAwaiter().GetResult();
                }
                else
                {
                    SmtpClient smtp = new SmtpClient(address);

                    // SSL is on only when isSsl, trimmed and lowercased, equals "true"; a null
                    // isSsl throws before any mail is sent.
                    if (isSsl.ToLower().Trim() == "true")
                        smtp.EnableSsl = true;
                    else
                        smtp.EnableSsl = false;

                    // A non-numeric port throws FormatException before anything is sent.
                    smtp.Port = Convert.ToInt32(portNo);
                    smtp.Credentials = new NetworkCredential(userName, password);
                    smtp.Send(mailMsg);
                }

                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                // Reached only after the send call returns without throwing.
                dict.Add("TestMail", "true");
            }
            catch (Exception ex)
            {
                // The failure is logged with the password shown as the same mask as in the start
                // entry.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, isSsl, fromEmail, userName, "******", emailId, host, portNo, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                    dict.Add("TestMail", "false");
                    dict.Add("Errormsg", ex.Message);
                }
            }
            // The dictionary is returned on both the success path and the failure path.
            return dict;
        }

        /// <summary>
        /// Replaces the stored company and service-centre list and saves the submitted settings. It
        /// returns only the pairs that were new, which may be an empty list. The request must
        /// contain TenantCode, CreatedBy, CompaniesServiceCenters, DefaultCompany,
        /// DefaultServiceCenter, CreatedOn and AppConfig. Reason, Type and SubType are read later,
        /// inside the background task. A missing key throws KeyNotFoundException.
        /// </summary>
        public List<MstCompanyAndServiceCenterDetail> UpdateAppSettings(Dictionary<string, string> reqDictionary)
        {
            List<MstCompanyAndServiceCenterDetail> mstCompanyAndServiceCenterDetails = null;
            try
            {
                // The same TenantCode and CreatedBy entries are used as the tenant and user for
                // logging and for every repository call.
                bool log = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }
                MstCompanyAndServiceCenterDetail? mstCompanyAndServiceCenterDetail = null;
                ConnectionSetting objconntxt = new();
                LocalRepository objLocalRepo = new(objconntxt.SetContext(reqDictionary["TenantCode"].ToString()));
                // CompaniesServiceCenters must hold a JSON array of company and service-centre
                // objects; a null array would make the next query throw.
                List<CompanyServiceCentre>? lst = JsonConvert.DeserializeObject<List<CompanyServiceCentre>>(reqDictionary["CompaniesServiceCenters"].ToString());
                var mappedLst = new List<MstCompanyAndServiceCenterDetail>();
                Expression<Func<MstCompanyAndServiceCenterDetail, bool>> andpredicate = c => true;
                // Only rows with UserId 0 that are not soft-deleted are compared and replaced.
                andpredicate = andpredicate.And(x => x.UserId == 0 && x.IsDelete == false);
                var existLst = _repoCompSC.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], andpredicate).ToList();
                // A pair is new when no stored row has the same Company and ServiceCenter,
                // compared exactly with the service centre HTML-decoded as it is stored. Example:
                // stored (A,S1) and incoming (A,S1),(A,S2) give (A,S2).
                mstCompanyAndServiceCenterDetails = lst.Where(x => !existLst.Any(mapped => (mapped.Company == x.Company && mapped.ServiceCenter == WebUtility.HtmlDecode(x.ServiceCenter)))).Select(x => new MstCompanyAndServiceCenterDetail { Company = x.Company, ServiceCenter = WebUtility.HtmlDecode(x.ServiceCenter) }).ToList();
                // The stored list is rewritten only when at least one submitted pair is new. If
                // the submission only drops pairs or repeats stored ones, the existing rows stay
                // as they are.
                if (mstCompanyAndServiceCenterDetails != null && mstCompanyAndServiceCenterDetails.Count > 0 && lst != null && lst.Count > 0)
                {
                    // The old rows are soft-deleted by setting IsDelete, not removed, and the
                    // whole submitted list is then inserted again. Unchanged pairs therefore get
                    // new rows.
                    existLst.ForEach(a => a.IsDelete = true);
                    _repoCompSC.UpdateRange(existLst, reqDictionary["TenantCode"], reqDictionary["CreatedBy"]);

                    // Inserts in Company order. Every new row gets the same default company,
                    // default service centre, creator and creation time from the request.
                    foreach (var item in lst.OrderBy(a => a.Company))
                    {
                        mstCompanyAndServiceCenterDetail = new MstCompanyAndServiceCenterDetail();
                        mstCompanyAndServiceCenterDetail.UserId = 0;
                        mstCompanyAndServiceCenterDetail.Company = item.Company;
                        // Service centre names are stored HTML-decoded, so "A&amp;B" becomes
                        // "A&B".
                        mstCompanyAndServiceCenterDetail.ServiceCenter = WebUtility.HtmlDecode(item.ServiceCenter);
                        // The default company and service centre are copied onto every row, not
                        // stored once.
                        mstCompanyAndServiceCenterDetail.DefaultCompany = reqDictionary["DefaultCompany"].ToString();
                        mstCompanyAndServiceCenterDetail.DefaultServiceCenter = reqDictionary["DefaultServiceCenter"].ToString();
                        mstCompanyAndServiceCenterDetail.CreatedBy = reqDictionary["CreatedBy"].ToString();
                        mstCompanyAndServiceCenterDetail.CreatedOn = Convert.ToDateTime(reqDictionary["CreatedOn"]);
                        mstCompanyAndServiceCenterDetail.IsDelete = false;

                        mappedLst.Add(mstCompanyAndServiceCenterDetail);
                    }
                    if (mappedLst.Count > 0)
                    {
                        _repoCompSC.InsertRange(mappedLst, reqDictionary["TenantCode"]);
                    }
                }
                // AppConfig is saved whether or not the service-centre list changed. Each
                // deserialized item goes to UpdateAppConfig as submitted.
                var appConfig = JsonConvert.DeserializeObject<List<ApplicationConfiguration>>(reqDictionary["AppConfig"].ToString());
                if (appConfig != null && appConfig.Count > 0)
                {
                    foreach (var app in appConfig)
                    {
                        objLocalRepo.UpdateAppConfig(app, reqDictionary["TenantCode"], reqDictionary["CreatedBy"]);
                    }
                    // Called only when settings were saved; a change to service centres alone does
                    // not trigger it.
                    objLocalRepo.FillAppconfigsDictionary(reqDictionary["TenantCode"], reqDictionary["CreatedBy"]);
                }

                //Syncing Service Centre update start
                if (mstCompanyAndServiceCenterDetails != null && mstCompanyAndServiceCenterDetails.Count > 0)
                {
                    // Runs without being awaited and only when new pairs were found. The method
                    // returns before the job and the audit insert finish, and exceptions inside
                    // the task do not reach the catch block below.
                    Task.Run(() =>
                    {
                        List<string> companyList = mstCompanyAndServiceCenterDetails.Select(r => r.Company).Distinct().ToList();
                        string strCompany = string.Join(",", companyList);
                        string strDelimiter = ":";
                        string strSeparator = "~";

                        // Builds the argument token from the new pairs only. Example: new pairs
                        // (A,S1), (A,S2) and (B,S3) give "A,B:A,S1,S2~B,S3", that is, the company
                        // list, then ':', then one "company,centres" group per company joined by
                        // '~'.
                        string strToken = strCompany + strDelimiter + string.Join(strSeparator, companyList.Select(company => company + "," + string.Join(",", mstCompanyAndServiceCenterDetails.Where(r => r.Company == company).Select(r => r.ServiceCenter))));


                        // The base job argument is the same stored setting that the SOS sync in
                        // Edit uses.
                        string jobArgument = objLocalRepo.GetAppConfigDetails("eToolsUtilSOSStagingArg", reqDictionary["TenantCode"].ToString(), reqDictionary["CreatedBy"]).Value;
                        SyncUtilityManager syncUtilityManager = new SyncUtilityManager();

                        // '^' separates the flag name from the token here, where Edit uses '~'
                        // after its flag.
                        jobArgument = jobArgument + " IsServCenterChange^" + strToken;
                        syncUtilityManager.eToolsSyncUtility(reqDictionary["TenantCode"], jobArgument, reqDictionary["CreatedBy"]);


                        //insert audit row
                        TrnTroubleShootAudit trnAudit = new TrnTroubleShootAudit
                        {
                            Reason = reqDictionary["Reason"],
                            Type = reqDictionary["Type"],
                            SubType = reqDictionary["SubType"],
                            CreatedBy = reqDictionary["CreatedBy"],
                            CreatedOn = DateTime.UtcNow
                        };
                        // In this path the audit row is written after the job has been launched.
                        // Its reason, type and subtype come from the request.
                        _repoTrnAuditSyncData.Insert(trnAudit, reqDictionary["TenantCode"], reqDictionary["CreatedBy"]);
                    });
                }
                if (log)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string errorData = NLogger.GetSerializedData(ex, reqDictionary["CreatedBy"]);

                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CreatedBy"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
            // Reached only when no exception occurred, since the catch block rethrows.
            return mstCompanyAndServiceCenterDetails;
        }


        /// <summary>
        /// Builds the settings and translated strings that a client loads before a user signs in.
        /// No user is known at this point, so every call passes an empty user. The request must
        /// contain TenantCode and FetchLocalizationData, and also UserCulture when localization is
        /// requested.
        /// </summary>
        public CompSCAppConViewModel GetConfigLocalizeValues(Dictionary<string, string> reqDictionary)
        {
            // Stays empty for the whole call; every repository, vault and log call receives it as
            // the user.
            string currentUser = string.Empty;
            try
            {
                // Logging here depends only on the tenant switch, because there is no user to
                // check trace settings for.
                addNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api");
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }

                CompSCAppConViewModel compSCAppCon = new();
                List<Localization> lstLocalize = new();
                List<ApplicationConfiguration> lstAppConfig = new();
                var appSettings = _repoAppConfig.GetAll(reqDictionary["TenantCode"].ToString(), currentUser);
                if (appSettings != null)
                {
                    string? analyticsHeadScriptKeyVault = string.Empty;
                    string? analyticsBodyScriptKeyVault = string.Empty;
                    KeyVaultSetup keyVault = new();
                    bool enableKeyVault = keyVault.EnableKeyVault(reqDictionary["TenantCode"]);

                    if (enableKeyVault)
                    {
                        analyticsHeadScriptKeyVault = keyVault.GetKeyVaultAppConfigByKey("AnalyticsHeadScript", reqDictionary["TenantCode"].ToString(), currentUser);
                        analyticsBodyScriptKeyVault = keyVault.GetKeyVaultAppConfigByKey("AnalyticsBodyScript", reqDictionary["TenantCode"].ToString(), currentUser);
                    }

                    // Same whitelist as GetAppConfigOnLogin, except that AnalyticsBodyScript
                    // replaces CacheTimeOut.
                    appSettings = appSettings.Where(x => x.Key == "EnableADAuthentication" ||
                                                     x.Key == "MessageDelay" ||
                                                     x.Key == "CheckUserSessionExists" ||
                                                     x.Key == "UsePrincipleName" ||
                                                     x.Key == "ShowPassword" ||
                                                     x.Key == "IsAnalyticsEnabled" ||
                                                     x.Key == "AnalyticsHeadScript" ||
                                                     x.Key == "Version" ||
                                                     x.Key == "EnableAzureADAuthentication" ||
                                                     x.Key == "AnalyticsBodyScript");

                    foreach (var app in appSettings)
                    {
                        ApplicationConfiguration appConfig = new()
                        {
                            ConfigurationId = app.ConfigurationId,
                            Key = app.Key,
                            Value = app.Value,
                            Description = app.Description,
                            GroupName = app.GroupName,
                            CreatedBy = app.CreatedBy,
                            CreatedOn = app.CreatedOn,
                            ModifiedBy = app.ModifiedBy,
                            ModifiedOn = app.ModifiedOn,
                        };
                        if (enableKeyVault && app.Key == "AnalyticsHeadScript")
                        {
                            appConfig.Value = analyticsHeadScriptKeyVault;
                        }

                        // When Key Vault is on, both analytics scripts are taken from the vault
                        // and replace their database values, even if the vault returns null.
                        if (enableKeyVault && app.Key == "AnalyticsBodyScript")
                        {
                            appConfig.Value = analyticsBodyScriptKeyVault;
                        }

                        lstAppConfig.Add(appConfig);
                    }
                }

                // Any letter case of "true" loads localization. Any other value leaves the
                // translated-string list empty but still returns the settings.
                if (reqDictionary["FetchLocalizationData"].ToString().ToLower() == "true")
                {
                    // Queries the tenant's local database directly by stored procedure, bypassing
                    // the repositories, and filters by the user's culture.
                    DBHelper DBHelper = new(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()), DBHelper.DatabaseType.local);
                    List<DbParameter> spParam = new();
                    spParam.Add(DBHelper.GetParameter(DBParameterLocal.Culture, reqDictionary["UserCulture"].ToString()));
                    using DbDataReader reader = DBHelper.GetDataReader(DBPropertyLocal.GetLocalizationList, spParam);
                    // A null reader or a reader with no rows leaves the list empty. The reader is
                    // disposed when the method's scope ends.
                    if (reader != null && reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            Localization localization = new()
                            {
                                ResourceKey = reader["ResourceKey"].ToString(),
                                ResourceValue = reader["ResourceValue"].ToString()
                            };
                            lstLocalize.Add(localization);
                        }
                    }
                }

                // Both lists are always set, possibly empty, so callers do not get null
                // collections.
                compSCAppCon.listAppConfig = lstAppConfig;
                compSCAppCon.listlocal = lstLocalize;

                if (addNLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                return compSCAppCon;
            }
            catch (Exception ex)
            {

                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string errorData = NLogger.GetSerializedData(ex);

                    NLogger.AddLogDetails(reqDictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the modules as dropdown items, with the module name as the text and the id
        /// converted to a string as the value.
        /// </summary>
        public List<SelectListItem> GetAllModules(string tenantCode, string currentUser)
        {
            try
            {
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }
                ConnectionSetting objconntxt = new();
                LocalRepository objLocalRepo = new(objconntxt.SetContext(tenantCode));
                var cmb = objLocalRepo.GetModules(tenantCode, currentUser);

                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                // The end entry is logged before the projection runs, so an error while mapping
                // the items is logged as an exception after the end entry.
                return cmb.Select(x => new SelectListItem() { Text = x.ModuleName, Value = x.ModuleId.ToString() }).ToList();
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }

                    string errorData = NLogger.GetSerializedData(ex, currentUser);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }

        /// <summary>
        /// Updates all records of the given config group.
        /// </summary>
        /// <param name="groupName">current name of the config group</param>
        /// <param name="isDelete">identifies whether action is to delete or update</param>
        /// <param name="newName">updated name of record if update is performed</param>
        /// <param name="modBy">user name of logged in user</param>
        /// <param name="tenantCode">Tenant Code of logged in user</param>
        public bool UpdateConfigGroup(string groupName, bool isDelete, string newName, string modBy, string tenantCode)
        {
            try
            {
                bool log = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, modBy, LoggingConstants.CALL_FROM_AD);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), groupName, isDelete, newName, modBy, tenantCode);
                    NLogger.AddLogDetails(tenantCode, modBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }
                ConnectionSetting objconntxt = new();
                LocalRepository objLocalRepo = new(objconntxt.SetContext(tenantCode));
                // Selects every setting in the named group, compared exactly and case-sensitively.
                Expression<Func<MstApplicationConfiguration, bool>> andpredicate = c => true;
                andpredicate = andpredicate.And(d => d.GroupName == groupName);
                List<MstApplicationConfiguration>? confEntity = _repoAppConfig.GetWithFilter(tenantCode, modBy, andpredicate).ToList();

                // Deleting hides the group's rows by clearing IsVisible; the rows stay in storage
                // and keep their group name.
                if (isDelete)
                {
                    foreach (var a in confEntity)
                    {
                        a.IsVisible = false;
                        a.ModifiedBy = modBy;
                        a.ModifiedOn = DateTime.UtcNow;
                    }
                }
                else
                {
                    // Renaming moves every row to newName, with no check that the new name is
                    // unused, so renaming onto an existing group merges the two groups.
                    foreach (var a in confEntity)
                    {
                        a.GroupName = newName;
                        a.ModifiedBy = modBy;
                        a.ModifiedOn = DateTime.UtcNow;
                    }
                }
                // When the group matches no rows, the empty list is still passed to UpdateRange
                // and FillAppconfigsDictionary is still called.
                if (confEntity != null)
                {
                    _repoAppConfig.UpdateRange(confEntity, tenantCode, modBy);
                    objLocalRepo.FillAppconfigsDictionary(tenantCode, modBy);
                }

                if (log)
                {
                    NLogger.AddLogDetails(tenantCode, modBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), groupName, isDelete, newName, modBy, tenantCode);
                    }

                    string errorData = NLogger.GetSerializedData(ex, modBy);

                    NLogger.AddLogDetails(tenantCode, modBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                // Unlike the other methods, failures are not rethrown; the caller only gets false.
                // A true result means no exception occurred, even if no rows matched.
                return false;
            }
        }



        /// <summary>
        /// Adds the application configs with given configuration details.
        /// </summary>
        /// <param name="appConfigs">Application configuration to be added.</param> 
        public void AddSettings(List<ApplicationConfiguration> appConfigs)
        {
            try
            {
                // An empty list does nothing and writes no log. The tenant and creator for the
                // whole batch come from the first item.
                if (appConfigs.Count > 0)
                {
                    // Every item is assumed to belong to the first item's tenant, because only
                    // that tenant code is used for the connection and the insert.
                    bool log = NLogger.CheckEnableNLog(appConfigs[0].TenantCode, "api") && NLogger.CheckUserTraceNLog(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, LoggingConstants.CALL_FROM_AD);
                    if (log)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigs);
                        NLogger.AddLogDetails(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_START, source,
                            methodInput);
                    }
                    ConnectionSetting objconntxt = new();
                    LocalRepository objLocalRepo = new(objconntxt.SetContext(appConfigs[0].TenantCode));
                    List<MstApplicationConfiguration> lstMstAppConfig = new();
                    foreach (var app in appConfigs)
                    {
                        // New settings always apply to company "all" and service centre "all",
                        // with configuration type 1, and are editable. Only the fields listed here
                        // come from the input. Module goes through Convert.ToByte, which throws
                        // OverflowException for values outside 0 to 255.
                        MstApplicationConfiguration appConfigEntity = new()
                        {
                            Company = "all",
                            ServiceCenter = "all",
                            ConfigurationType = 1,
                            CreatedBy = app.CreatedBy,
                            CreatedOn = app.CreatedOn,
                            DefaultValue = app.DefaultValue,
                            Description = app.Description,
                            GroupName = app.GroupName,
                            IsEditable = true,
                            IsEETSettings = app.IsEETSettings,
                            IsVisible = app.IsVisible,
                            Module = Convert.ToByte(app.Module),
                            ValueType = app.ValueType,
                            Key = app.Key,
                            Value = app.Value,
                        };
                        lstMstAppConfig.Add(appConfigEntity);
                    }
                    if (lstMstAppConfig.Count > 0)
                    {
                        // Inserts the whole batch in one call and then calls
                        // FillAppconfigsDictionary, as the other write methods do.
                        _repoAppConfig.InsertRange(lstMstAppConfig, appConfigs[0].TenantCode);
                        objLocalRepo.FillAppconfigsDictionary(appConfigs[0].TenantCode, appConfigs[0].CreatedBy);
                    }
                    if (log)
                    {
                        NLogger.AddLogDetails(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_END, source);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reading the first item here throws again if the list was empty. That can happen
                // only when the exception came from outside the item count check.
                if (NLogger.CheckExceptionNLog(appConfigs[0].TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), appConfigs);
                    }

                    string errorData = NLogger.GetSerializedData(ex, appConfigs[0].CreatedBy);

                    NLogger.AddLogDetails(appConfigs[0].TenantCode, appConfigs[0].CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }

        /// <summary>
        /// Refreshes all application settings.
        /// </summary>
        public List<MstApplicationConfiguration>? RefreshApplicationConfigurations(Dictionary<string, string> reqDictionary)
        {
            try
            {
                List<MstApplicationConfiguration>? appConfigList = new();
                bool log = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (log)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source,
                        methodInput);
                }
                LocalRepository localRepository = new(new ConnectionSetting().SetContext(reqDictionary["TenantCode"]));
                // Returns exactly what FillAppconfigsDictionary yields for the tenant, the same
                // call the write methods make after saving.
                appConfigList = localRepository.FillAppconfigsDictionary(reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                if (log)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_END, source);
                }
                return appConfigList;
            }
            catch (Exception ex)
            {

                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string errorData = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);

                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorData);
                }
                throw;
            }
        }

        /// <summary>
        /// Runs with no logging and no exception handling, so any error from either clear call goes
        /// straight to the caller.
        /// </summary>
        public void ClearDictionaries(string tenantCode)
        {
            KeyVaultSetup keyVaultSetup = new();
            TenantHelper _tenantHelper = new();
            // Clears the Key Vault dictionary for the tenant first, then runs the tenant helper's
            // ClearUpdateTenant for the same tenant.
            keyVaultSetup.ClearDictionary(tenantCode);
            _tenantHelper.ClearUpdateTenant(tenantCode);
        }
    }
}
