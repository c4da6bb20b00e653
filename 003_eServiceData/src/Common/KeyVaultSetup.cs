/*
 * Reads tenant secrets from a key vault through an external library and keeps them in a
 * process-wide cache keyed by tenant code. GetKeyVaultAppConfig fills the cache on a miss.
 * GetKeyVaultAppConfigByKey reads one secret from the cache or straight from the vault.
 * ClearDictionary drops a tenant, so the next full read fetches again. The other methods read,
 * save and update the tenant's key vault connection settings: fields are encrypted before they go
 * to the library and decrypted on the way back. Most public methods log through NLogger and
 * rethrow.
 */
using eService.Common;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using KeyVaultDLL = MELNELIN.KeyVaultDLL;

namespace eService.Data.Common
{
    /// <summary>  
    /// Class for KeyVaultSetup  
    /// </summary>  
    public class KeyVaultSetup
    {
        /// <summary>
        /// Held per instance, not per call: an exception log reuses a value an earlier call on this
        /// instance stored, and fills it only while it is still empty.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// The source label passed to every log entry written here.
        /// </summary>
        string source = "DAL";
        /// <summary>
        /// Static cache of secrets per tenant, shared by all instances and threads; access is guarded by keyVaultLock.
        /// Entries last until ClearDictionary removes them.
        /// </summary>
        static private Dictionary<string, Dictionary<string, string>> keyVaultDictionary = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Every read and write of keyVaultDictionary in this class takes this lock.
        /// </summary>
        static private readonly object keyVaultLock = new object();

        #region Method 
        /// <summary>
        /// Returns every secret for the tenant as a dictionary, from the cache when present, and
        /// turns the vault's error marker into an exception.
        /// </summary>
        public Dictionary<string, string> GetKeyVaultAppConfig(string tenantCode, string currentUser)
        {
            try
            {
                Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                // Start and end entries are written only when repository logging is on for the
                // tenant and tracing is on for this user.
                var enableLog = NLogger.CheckEnableRepositoryNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A cache hit hands back the stored dictionary instance itself, so a caller that
                // changes it changes the cache.
                if (TryGetCachedPairs(tenantCode, out Dictionary<string, string> cachedPairs))
                {
                    keyValuePairs = cachedPairs;
                }
                else
                {
                    // The default connection string is decrypted by DefaultConfig, then encrypted
                    // again with the library's own Encrypt before it is handed over.
                    KeyVaultDLL.KeyVaultManager keyVaultManager = new KeyVaultDLL.KeyVaultManager(KeyVaultDLL.CommonCls.Encrypt(DefaultConfig.GetConnectionString()), DefaultConfig.Product,string.Empty , tenantCode);
                    keyValuePairs = keyVaultManager.GetKeyVaultSecrets();

                    //Condition : if keyValuePairs contains the key("|ERROR|") with some error message, hen throw an exception.
                    if (keyValuePairs != null && keyValuePairs.ContainsKey("|ERROR|"))
                    {
                        // The library reports failure as an entry under "|ERROR|" rather than by
                        // throwing.
                        string errMessage = Convert.ToString(keyValuePairs["|ERROR|"]);
                        // IndexOf > 0 needs the marker after the first character. A message that
                        // begins with it, or lacks it, takes the generic error below.
                        if (errMessage.IndexOf("SecretDisabled") > 0)
                        {
                            throw new Exception("KeyVaultError| Please check if any Secret is disabled on Azure Key Vault.");
                        }

                        // Either exception skips caching, so the next call asks the vault again.
                        throw new Exception("KeyVaultError|" + errMessage);
                    }

                    // A null result is returned to the caller as it is and is not cached, so the
                    // next call fetches again.
                    if (keyValuePairs != null)
                    {
                        lock (keyVaultLock)
                        {
                            //Remove existing tenantCode from Dictionary(If Any)
                            if (keyVaultDictionary != null && keyVaultDictionary.ContainsKey(tenantCode))
                            {
                                // Another call may have cached this tenant since the miss above.
                                // The old entry is removed first because Add throws on a duplicate
                                // key.
                                keyVaultDictionary.Remove(tenantCode);
                            }

                            //Added new tenantCode in dictionary
                            keyVaultDictionary.Add(tenantCode, keyValuePairs);
                        }
                    }
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return keyValuePairs;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                // The exception is logged only when exception logging is on for the tenant, and it
                // is always rethrown.
                throw;
            }
        }

        public string GetKeyVaultAppConfigByKey(string key, string tenantCode, string currentUser)
        {
            try
            {
                string result;
                var enableLog = NLogger.CheckEnableRepositoryNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), key, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                if (TryGetCachedPairs(tenantCode, out Dictionary<string, string> cachedPairs))
                {
                    // A cached tenant without this key yields null, with no vault lookup.
                    result = cachedPairs?.GetValueOrDefault(key);
                }
                else
                {
                    // A cache miss fetches only this secret and leaves the cache unfilled.
                    KeyVaultDLL.KeyVaultManager keyVaultManager = new KeyVaultDLL.KeyVaultManager(KeyVaultDLL.CommonCls.Encrypt(DefaultConfig.GetConnectionString()), DefaultConfig.Product, string.Empty, tenantCode);

                    result = keyVaultManager.GetSecretByName(key);
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), key, tenantCode, currentUser);
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }
        }

        //to get Chekc if  enable key vault is true or not 
        public bool EnableKeyVault(string tenantCode, string currentUser = "")
        {
            try
            {
                // Reads the settings afresh on each call; there is no cache for them.
                return Convert.ToBoolean(GetKeyVaultConfig(tenantCode, currentUser).EnableKeyVault);
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the exception is logged without checking whether
                // exception logging is enabled.
                if (methodInput == string.Empty)
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                string serializedData = NLogger.GetSerializedData(ex, currentUser);
                NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                throw;
            }
        }

        /// <summary>
        /// Builds a new library config object on every call and reads from it; nothing here is
        /// cached.
        /// </summary>
        public KeyVaultInfo GetKeyVaultConfig(string tenantCode, string currentUser)
        {
            try
            {
                KeyVaultInfo keyVaultInfo = new KeyVaultInfo();
                KeyVaultDLL.KeyVaultInfo keyVaultInfoDL = new KeyVaultDLL.KeyVaultConfig(KeyVaultDLL.CommonCls.Encrypt(DefaultConfig.GetConnectionString()), DefaultConfig.Product, string.Empty, tenantCode).GetKeyVaultConfig();

                // When the library returns null or a null URL, the returned object keeps its
                // default values and nothing is decrypted.
                if (keyVaultInfoDL != null && keyVaultInfoDL.KeyVaultURL != null)
                {
                    keyVaultInfo.KeyVaultURL = KeyVaultDLL.CommonCls.Decrypt(keyVaultInfoDL.KeyVaultURL);
                    keyVaultInfo.ClientSecret = KeyVaultDLL.CommonCls.Decrypt(keyVaultInfoDL.ClientSecret);
                    keyVaultInfo.ClientID = KeyVaultDLL.CommonCls.Decrypt(keyVaultInfoDL.ClientID);
                    keyVaultInfo.TenantID = KeyVaultDLL.CommonCls.Decrypt(keyVaultInfoDL.TenantID);
                    // IsActive is copied without decryption.
                    keyVaultInfo.EnableKeyVault = keyVaultInfoDL.IsActive;
                }
                return keyVaultInfo;
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), tenantCode, currentUser);
                string serializedData = NLogger.GetSerializedData(ex, currentUser);
                NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                throw;
            }
        }

        /// <summary>
        /// Updates the settings already stored for the tenant and returns the library's result, or
        /// 0 when nothing was sent.
        /// </summary>
        public int UpdateKeyVaultConfig(Dictionary<string, string> reqDictionary, string tenantCode, string currentUser)
        {
            try
            {
                var enableLog = NLogger.CheckEnableRepositoryNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (enableLog)
                {
                    // "***" is logged in place of the request dictionary, so the submitted secrets
                    // do not reach the log.
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                int intResult = 0;
                // A missing "KeyVaultInfo" entry throws KeyNotFoundException. JSON "null" gives a
                // null object, and the method then returns 0 without calling the library.
                KeyVaultInfo keyVaultInfo = JsonConvert.DeserializeObject<KeyVaultInfo>(reqDictionary["KeyVaultInfo"].ToString());
                KeyVaultDLL.KeyVaultConfig keyVaultManager = new KeyVaultDLL.KeyVaultConfig(KeyVaultDLL.CommonCls.Encrypt(DefaultConfig.GetConnectionString()), DefaultConfig.Product,string.Empty , tenantCode);

                if (keyVaultInfo != null)
                {
                    // Each text field is encrypted before it is passed; the enable flag and the
                    // user are passed as they are. Neither this method nor SaveKeyVaultConfig
                    // touches the secret cache, so cached secrets stay until ClearDictionary.
                    intResult = keyVaultManager.UpdateKeyValueConfig(KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.KeyVaultURL), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.ClientID), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.ClientSecret), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.TenantID), keyVaultInfo.EnableKeyVault, currentUser);
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return intResult;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }

        }

        /// <summary>
        /// Stores new settings for the tenant through the library's SetKeyVaultConfig, following
        /// UpdateKeyVaultConfig step for step.
        /// </summary>
        public int SaveKeyVaultConfig(Dictionary<string, string> reqDictionary, string tenantCode, string currentUser)
        {
            try
            {
                var enableLog = NLogger.CheckEnableRepositoryNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                int intResult = 0;
                KeyVaultInfo keyVaultInfo = JsonConvert.DeserializeObject<KeyVaultInfo>(reqDictionary["KeyVaultInfo"].ToString());
                KeyVaultDLL.KeyVaultConfig keyVaultManager = new KeyVaultDLL.KeyVaultConfig(KeyVaultDLL.CommonCls.Encrypt(DefaultConfig.GetConnectionString()), DefaultConfig.Product, string.Empty, tenantCode);

                if (keyVaultInfo != null)
                {
                    // SetKeyVaultConfig takes the user before the enable flag, the reverse of
                    // UpdateKeyValueConfig.
                    intResult = keyVaultManager.SetKeyVaultConfig(KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.KeyVaultURL), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.ClientID), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.ClientSecret), KeyVaultDLL.CommonCls.Encrypt(keyVaultInfo.TenantID), currentUser, keyVaultInfo.EnableKeyVault);
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return intResult;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodInfo.GetCurrentMethod(), "***", tenantCode, currentUser);
                    string serializedData = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                throw;
            }

        }

        /// <summary>
        /// The tenant's cached secrets, read under keyVaultLock; false when none are cached.
        /// </summary>
        private static bool TryGetCachedPairs(string tenantCode, out Dictionary<string, string> cachedPairs)
        {
            lock (keyVaultLock)
            {
                // Assigned first because the out parameter must be set even when the dictionary
                // check short-circuits; a false result always leaves it null.
                cachedPairs = null;
                return keyVaultDictionary != null && keyVaultDictionary.TryGetValue(tenantCode, out cachedPairs);
            }
        }

        /// <summary>
        /// Remove Tenant From Dictionary
        /// </summary>
        /// <param name="tenantCode"></param>
        public void ClearDictionary(string tenantCode)
        {
            // Removing a tenant that is not cached does nothing. The next GetKeyVaultAppConfig
            // call for the tenant then fetches and caches again.
            lock (keyVaultLock)
            {
                if (keyVaultDictionary != null)
                {
                    keyVaultDictionary.Remove(tenantCode);
                }
            }
        }
        #endregion
    }
}
