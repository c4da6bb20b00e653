/*
 * Reads a tenant's key vault settings and single named secrets through the MELNELIN.KeyVaultDLL
 * library, using the tenant connection string and product code held in NLog's
 * GlobalDiagnosticsContext under the keys tenantconnectionString and product. EnableKeyVault
 * builds on GetKeyVaultConfig, which turns the library's stored settings into a decrypted
 * eService.Model.Master.KeyVaultInfo. GetKeyVaultAppConfigByKey asks the library's KeyVaultManager
 * for one secret by its name. Each public method logs any exception through NLogger with the
 * class-qualified method name, its serialized parameters and error details, then rethrows it.
 */
using MELNELIN.KeyVaultDLL;
using eService.Model.Master;
using NLog;
using System;
using System.Reflection;

namespace eService.Logging
{
    public class KeyVaultSetupNLog
    {

        /// <summary>
        /// Filled only while empty, so after the first failure on an instance it keeps that call's
        /// serialized parameters, and later catch blocks in any of the three methods reuse that
        /// text.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Source label passed with every log entry this class writes.
        /// </summary>
        string source = "NLogger";
        public string GetKeyVaultAppConfigByKey(string key, string tenantCode, string currentUser)
        {
            try
            {
                // The context value goes through CommonCls.Encrypt before the library receives it;
                // here no check for an empty context value is made first.
                string connectionstring = CommonCls.Encrypt(GlobalDiagnosticsContext.Get("tenantconnectionString"));
                string product = GlobalDiagnosticsContext.Get("product");
                // An empty or missing product falls back to the code ESCH; the remaining
                // constructor arguments are fixed as empty strings and zero.
                KeyVaultManager _objKeyVaultManager = new KeyVaultManager(connectionstring, (string.IsNullOrEmpty(product) ? "ESCH" : product), string.Empty, tenantCode, 0, "");
                return _objKeyVaultManager.GetSecretByName(key);


            }
            catch(Exception ex)
            {
                // Parameters are serialized only while the shared field is still empty.
                if (methodInput == string.Empty)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { key, tenantCode, currentUser });
                }
                string errorInfoString = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                // The logged method name reads as KeyVaultSetupNLog.GetKeyVaultAppConfigByKey,
                // tagged with the exception message constant.
                NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                                                   LoggingConstants.MSG_METHOD_EXCEPTION, source,
                                                    methodInput,
                                                   string.Empty,
                                                    Convert.ToString(ex.Message),
                                                    Convert.ToString(ex.StackTrace), errorInfoString);
                // Bare throw keeps the original stack trace after logging, so callers still see
                // the failure.
                throw;
            }
        }

        public bool EnableKeyVault(string tenantCode, string currentUser = "")
        {
            try
            {
                // Fetches the whole configuration only to read its enable flag, which
                // Convert.ToBoolean turns into a bool.
                return Convert.ToBoolean(GetKeyVaultConfig(tenantCode, currentUser).EnableKeyVault);
            }
            catch (Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser });
                }
                string errorInfoString = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                                                   LoggingConstants.MSG_METHOD_EXCEPTION, source,
                                                    methodInput,
                                                   string.Empty,
                                                    Convert.ToString(ex.Message),
                                                    Convert.ToString(ex.StackTrace), errorInfoString);
                throw;
            }
        }
        public eService.Model.Master.KeyVaultInfo GetKeyVaultConfig(string tenantCode, string currentUser)
        {

            try
            {
                // Starts empty and is returned as is when the context has no connection string or
                // no usable result comes back, so callers get an object with unset fields rather
                // than null.
                eService.Model.Master.KeyVaultInfo _objKeyVaultInfo = new eService.Model.Master.KeyVaultInfo();
                if (!string.IsNullOrEmpty(GlobalDiagnosticsContext.Get("tenantconnectionString")))
                {
                    string connectionstring = CommonCls.Encrypt(GlobalDiagnosticsContext.Get("tenantconnectionString"));
                    string product = GlobalDiagnosticsContext.Get("product");
                    KeyVaultConfig _objKeyVaultConfig = new KeyVaultConfig(connectionstring, (string.IsNullOrEmpty(product) ? "ESCH" : product), string.Empty, tenantCode, 0, "");
                    MELNELIN.KeyVaultDLL.KeyVaultInfo result = _objKeyVaultConfig.GetKeyVaultConfig();
                    // A null result or a null URL counts as no configuration; the other stored
                    // fields are not checked.
                    if (result != null && result.KeyVaultURL != null)
                    {
                        // Each stored field is decrypted with CommonCls.Decrypt, while the active
                        // flag is copied as it is.
                        _objKeyVaultInfo.KeyVaultURL = CommonCls.Decrypt(result.KeyVaultURL);
                        _objKeyVaultInfo.ClientSecret = CommonCls.Decrypt(result.ClientSecret);
                        _objKeyVaultInfo.ClientID = CommonCls.Decrypt(result.ClientID);
                        _objKeyVaultInfo.TenantID = CommonCls.Decrypt(result.TenantID);
                        _objKeyVaultInfo.EnableKeyVault = result.IsActive;
                    }

                }
                return _objKeyVaultInfo;

            }
            catch(Exception ex)
            {
                if (methodInput == string.Empty)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser });
                }
                string errorInfoString = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                                                   LoggingConstants.MSG_METHOD_EXCEPTION, source,
                                                    methodInput,
                                                   string.Empty,
                                                    Convert.ToString(ex.Message),
                                                    Convert.ToString(ex.StackTrace), errorInfoString);
                throw;
            }
        }
    }
}
