/*
 * Saves and reads tenant-scoped Azure AD settings, which are split across two tables: a service
 * record (service name, tenant name and id, primary domain) and an application record (instance
 * URL, client id and secret, callback paths). Save takes a request dictionary holding a JSON
 * payload and either updates both existing records or inserts a new pair. GetAzureADConfguration
 * reads the combined setup back through a LocalRepository built for the tenant's connection. Both
 * public methods log start, end and exceptions through NLogger when tenant and user settings
 * enable it, and they share the methodInput field for the logged parameter text.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    public class AzureADConfigurationManager
    {
        private readonly IDistributedCache? _distributedCache;

        /// <summary>
        /// Repository for the service-level record, looked up by ServiceId in Save.
        /// </summary>
        private GenericRepository<MstAzureServiceConfiguration> _repoAzureServiceConfig;

        /// <summary>
        /// Repository for the application-level record, matched by AzureAdid when updating and
        /// linked by ServiceId when inserting.
        /// </summary>
        private GenericRepository<MstAzureConfiguration> _repoAzureConfig;
        /// <summary>
        /// Builds the per-tenant database context used by GetAzureADConfguration.
        /// </summary>
        private ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Serialized method parameters for logging; it is stored on the instance, and the catch
        /// blocks compute it only when it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source tag written into every log entry from this class.
        /// </summary>
        string source = "BAL";
        public AzureADConfigurationManager(IDistributedCache? distributedCache,
                                          GenericRepository<MstAzureServiceConfiguration> repoAzureServiceConfig,
                                          GenericRepository<MstAzureConfiguration> repoAzureConfig)
        {
            _distributedCache = distributedCache!;
            NLogger _nLogger = new(_distributedCache);
            _repoAzureConfig = repoAzureConfig;
            _repoAzureServiceConfig = repoAzureServiceConfig;
        }

        /// <summary>
        /// Returns a copy of the request with the AzureAdConfig entry replaced, so the JSON
        /// payload, which carries the client secret value, never reaches the logs and the caller's
        /// dictionary is left unchanged. Example: {TenantCode: T1, AzureAdConfig: {...}} becomes
        /// {TenantCode: T1, AzureAdConfig: ***}.
        /// </summary>
        private static Dictionary<string, string> MaskSecrets(Dictionary<string, string> reqDictionary)
        {
            var masked = new Dictionary<string, string>(reqDictionary);
            if (masked.ContainsKey("AzureAdConfig"))
            {
                masked["AzureAdConfig"] = "***";
            }
            return masked;
        }

        /// <summary>
        /// Expects the keys TenantCode, CurrentUser and AzureAdConfig; a missing key makes the
        /// indexer throw KeyNotFoundException. Returns 1 after either the update path or the insert
        /// path completes.
        /// </summary>
        public int Save(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Tracing needs both the tenant-level api switch and the per-user trace switch;
                // because of short-circuit evaluation, the user check runs only if the tenant
                // check passes.
                bool isNLogLogging = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isNLogLogging)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, MaskSecrets(reqDictionary));
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The payload is a JSON string deserialized into AzureADConfiguration; its
                // ServiceID decides below whether this is an update or an insert.
                var azureADConfig = JsonConvert.DeserializeObject<AzureADConfiguration>(reqDictionary["AzureAdConfig"].ToString());

                var result = _repoAzureServiceConfig.GetbyId(azureADConfig.ServiceID, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                // Update path: an existing service record causes both records to be updated, and
                // nothing new is inserted.
                if (result != null)
                {
                    result.ServiceName = azureADConfig.ServiceName;
                    result.TenantName = azureADConfig.TenantName;
                    result.TenantId = azureADConfig.TenantID;
                    result.PrimaryDomain = azureADConfig.PrimaryDomain;
                    result.ModifiedBy = reqDictionary["CurrentUser"];
                    result.ModifiedOn = DateTime.UtcNow;
                    _repoAzureServiceConfig.Update(result, result.ServiceId, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);

                    // Starts from an always-true predicate and ANDs the id match onto it, giving a
                    // filter equivalent to AzureAdid == AzureADID.
                    var predicate = PredicateBuilder.True<MstAzureConfiguration>();
                    predicate = predicate.And(x => x.AzureAdid == azureADConfig.AzureADID);
                    // Takes the first matching row, or null if none matches.
                    var azureResult = _repoAzureConfig.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], predicate).ToList()?.FirstOrDefault();
                    // If no application record matches, only the service record has been updated,
                    // and the method still returns 1.
                    if (azureResult != null)
                    {
                        azureResult.InstanceUrl = azureADConfig.InstanceURL;
                        azureResult.DomainName = azureADConfig.DomainName;
                        azureResult.ApplicationName = azureADConfig.ApplicationName;
                        azureResult.ClientId = azureADConfig.ClientID;
                        azureResult.ClientSecretId = azureADConfig.ClientSecretID;
                        azureResult.ClientSecreatValue = azureADConfig.ClientSecretValue;
                        azureResult.CallbackPath = azureADConfig.CallbackPath;
                        azureResult.SignedOutCallbackPath = azureADConfig.SignedOutCallbackPath;
                        azureResult.ModifiedBy = reqDictionary["CurrentUser"];
                        azureResult.ModifiedOn = DateTime.UtcNow;
                        _repoAzureConfig.Update(azureResult, azureResult.AzureAdid, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                    }
                }
                else
                {
                    // Insert path: the service record is created first so that its ServiceId can
                    // be copied into the application record below.
                    MstAzureServiceConfiguration objServiceConfig = new MstAzureServiceConfiguration
                    {
                        ServiceName = azureADConfig.ServiceName,
                        TenantName = azureADConfig.TenantName,
                        TenantId = azureADConfig.TenantID,
                        PrimaryDomain = azureADConfig.PrimaryDomain,
                        CreatedBy = reqDictionary["CurrentUser"],
                        CreatedOn = DateTime.UtcNow
                    };

                    _repoAzureServiceConfig.Insert(objServiceConfig, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);

                    if (azureADConfig != null)
                    {
                        MstAzureConfiguration objConfiguration = new MstAzureConfiguration
                        {
                            InstanceUrl = azureADConfig.InstanceURL,
                            DomainName = azureADConfig.DomainName,
                            ApplicationName = azureADConfig.ApplicationName,
                            ClientId = azureADConfig.ClientID,
                            ClientSecretId = azureADConfig.ClientSecretID,
                            ClientSecreatValue = azureADConfig.ClientSecretValue,
                            CallbackPath = azureADConfig.CallbackPath,
                            SignedOutCallbackPath = azureADConfig.SignedOutCallbackPath,
                            CreatedBy = reqDictionary["CurrentUser"],
                            CreatedOn = DateTime.UtcNow,
                            ServiceId = objServiceConfig.ServiceId
                        };

                        // Inserted only after the service insert, so the ServiceId read from
                        // objServiceConfig comes from the saved service record.
                        _repoAzureConfig.Insert(objConfiguration, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                    }
                }
                // The end entry is written only on the success path; failures are logged by the
                // catch block instead.
                if (isNLogLogging)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, so failures can be recorded even
                // when method tracing is off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Reuses the parameter text if the start log already built it; otherwise
                    // builds it here, again with the payload masked.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, MaskSecrets(reqDictionary));
                    }
                    string exceptiondetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptiondetails);
                }
                // A bare rethrow keeps the original stack trace, so callers see the real failure
                // after it is logged.
                throw;
            }
            return 1;
        }

        /// <summary>
        /// Returns the stored setup for one service name in the given tenant; any exception is
        /// logged and then rethrown.
        /// </summary>
        public AzureADConfiguration GetAzureADConfguration(string tenantCode, string currentUser, string serviceName)
        {
            AzureADConfiguration? result = new AzureADConfiguration();
            try
            {
                bool isNLogLogging = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isNLogLogging)
                {
                    // Only tenantCode and currentUser go into the logged parameter text;
                    // serviceName is not included.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A repository bound to this tenant's database context does the lookup, rather
                // than the generic repositories injected in the constructor.
                var repository = new LocalRepository(cs.SetContext(tenantCode));
                result = repository.GetAzureServiceSetup(tenantCode, currentUser, serviceName);

                if (isNLogLogging)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The null-forgiving operator only silences the compiler, so whatever the
                // repository returned, including null, is passed to the caller.
                return result!;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod()!, tenantCode, currentUser);
                    }
                    string exceptiondetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptiondetails);
                }
                // Rethrows after optional logging, matching Save; this method has no fallback
                // value.
                throw;
            }
        }
    }
}
