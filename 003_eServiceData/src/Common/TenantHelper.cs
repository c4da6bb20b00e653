/*
 * Keeps a process-wide cache of tenant configuration keyed by tenant code, reached through one
 * lazily created instance. A lookup returns the cached entry if there is one. Otherwise it loads
 * the tenant's row from the default database through a stored procedure. When Key Vault is enabled
 * for that tenant, it then replaces each connection string with the Key Vault value before caching
 * the result. A missing secret aborts the load with an exception and leaves the cache unchanged,
 * and ClearUpdateTenant drops an entry and reloads it through the same lookup path.
 */
using eService.Data.Local;
using eService.Model.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace eService.Data.Common
{
    public sealed class TenantHelper
    {
        #region GoF Singleton Implementation

        /// <summary>
        /// The dictionary is read and written under padlock. That lock also guards
        /// creation of the instance.
        /// </summary>
        private static Dictionary<string, TenantData> tenantDictionary = new Dictionary<string, TenantData>();
        /// <summary>
        /// Created on the first read of Instance; taking padlock there means concurrent first reads
        /// build only one object.
        /// </summary>
        private static TenantHelper instance = null;
        private static readonly object padlock = new object();

        public static TenantHelper Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new TenantHelper();
                    }
                    return instance;
                }
            }
        }
        public bool IsTenantExist(string tenantCode)
        {
            lock (padlock)
            {
                return tenantDictionary.ContainsKey(tenantCode);
            }
        }
        /// <summary>
        /// Reads the field without taking padlock and checks only the reference, not whether any
        /// tenant is cached.
        /// </summary>
        public bool IsTenantNull()
        {
            return tenantDictionary == null;
        }
        public TenantData GetTenantData(string tenantCode)
        {
            try
            {
                // Replaced on both branches below, so the result is either the cached entry or
                // what the database load returns, which is null when no row matches.
                TenantData tenantData = new TenantData();
                // check local Tenant Dictionary is null or not
                // check tenant data is exist or not by tenantCode
                if (!IsTenantNull() && IsTenantExist(tenantCode))
                {
                    // The lock is taken again for the read because the existence check above
                    // released it.
                    lock (padlock)
                    {
                        tenantData = tenantDictionary.GetValueOrDefault(tenantCode);
                    }
                }
                else
                {
                    // if tenantDictionary is null OR tenantData is not exist,
                    // try to call DB to get tenant data
                    tenantData = GetTenantDataFromDB(tenantCode);
                    // A null result means no row matched; nothing is cached, so the next call for
                    // this code queries the database again.
                    if (tenantData != null)
                    {
                        #region Azure Key Vault
                        var objKeyVaultSetup = new KeyVaultSetup();

                        // if tenant is not null, get connection string from Azure Key Vault
                        if (objKeyVaultSetup.EnableKeyVault(tenantCode, ""))
                        {
                            // All seven connection-string keys must be present, and the first
                            // missing one throws through ThrowException, so tenantData is never
                            // cached with only some strings replaced. TenantDesc, the owner,
                            // provider and LicenseKey fields keep their database values.
                            Dictionary<string, string?> keyVaultAppConfigData = objKeyVaultSetup.GetKeyVaultAppConfig(tenantCode, "");

                            if (keyVaultAppConfigData.ContainsKey("eServicePlusConnString"))
                            {
                                tenantData.eServicePlusConnString = keyVaultAppConfigData.GetValueOrDefault("eServicePlusConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "eServicePlusConnString");
                            }
                            if (keyVaultAppConfigData.ContainsKey("eServicePlusNLogConnString"))
                            {
                                tenantData.eServicePlusNLogConnString = keyVaultAppConfigData.GetValueOrDefault("eServicePlusNLogConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "eServicePlusNLogConnString");
                            }

                            if (keyVaultAppConfigData.ContainsKey("eSchedulerConnString"))
                            {
                                tenantData.eSchedulerConnString = keyVaultAppConfigData.GetValueOrDefault("eSchedulerConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "eSchedulerConnString");
                            }

                            if (keyVaultAppConfigData.ContainsKey("eServiceTechConnString"))
                            {
                                tenantData.eServiceTechConnString = keyVaultAppConfigData.GetValueOrDefault("eServiceTechConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "eServiceTechConnString");
                            }

                            if (keyVaultAppConfigData.ContainsKey("eServiceJobConnString"))
                            {
                                tenantData.eServiceJobConnString = keyVaultAppConfigData.GetValueOrDefault("eServiceJobConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "eServiceJobConnString");
                            }

                            if (keyVaultAppConfigData.ContainsKey("ERPConnString"))
                            {
                                tenantData.ERPConnString = keyVaultAppConfigData.GetValueOrDefault("ERPConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "ERPConnString");
                            }

                            if (keyVaultAppConfigData.ContainsKey("XIConnString"))
                            {
                                tenantData.XIConnString = keyVaultAppConfigData.GetValueOrDefault("XIConnString");
                            }
                            else
                            {
                                ThrowException(tenantCode, "XIConnString");
                            }
                        }
                        #endregion

                        // Reached only after every secret was applied or when Key Vault is
                        // disabled for the tenant. The entry is stored under the TenantCode read
                        // from the row, so a later lookup hits only if the requested code matches
                        // it exactly under the dictionary's default ordinal, case-sensitive
                        // comparison.
                        AddTenantData(tenantData);
                    }
                }
                return tenantData;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so the Key Vault error from
                // ThrowException reaches the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Never returns normally: it calls ClearDictionary for the tenant on a separate
        /// KeyVaultSetup and then throws. The message starts with KeyVaultError and a pipe,
        /// followed by text naming the key, e.g. KeyVaultError|Secret XIConnString is missing on
        /// Azure key vault.
        /// </summary>
        private void ThrowException(string tenantCode, string key)
        {
            var objKeyVaultSetup = new KeyVaultSetup();
            objKeyVaultSetup.ClearDictionary(tenantCode);
            throw new Exception("KeyVaultError|Secret " + key + " is missing on Azure key vault.");
        }

        // data updation to tenantDictionary
        public bool AddTenantData(TenantData tenantData)
        {
            // Both branches set this to true, so the method returns true whenever it does not
            // throw; a null TenantCode makes the dictionary calls throw.
            bool isTenantUpdate = false;

            lock (padlock)
            {
                //check tenant code is exist in tenantDictionary
                if (tenantDictionary.ContainsKey(tenantData.TenantCode))
                {
                    // if true, remove tenant data from tenantDictionary
                    // add freash tenant data to tenantDictionary
                    tenantDictionary.Remove(tenantData.TenantCode);
                    // Removing and then adding amounts to replacing the value for an existing key;
                    // calling Add alone here would throw on the duplicate key.
                    tenantDictionary.Add(tenantData.TenantCode, tenantData);
                    isTenantUpdate = true;
                }
                else
                {
                    //add fresh tenant data to tenantDictionary
                    tenantDictionary.Add(tenantData.TenantCode, tenantData);
                    isTenantUpdate = true;
                }
            }
            return isTenantUpdate;
        }

        /// <summary>
        /// get tenant data from DB
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <returns></returns>
        private TenantData? GetTenantDataFromDB(string tenantCode)
        {
            try
            {
                TenantData? tenantData = null;

                // Reads from the connection string in DefaultConfig, which does not depend on any
                // tenant's data.
                DBHelper objDBHelper = new DBHelper(DefaultConfig.GetConnectionString());
                DBPropertyLocal objDBProperty = new DBPropertyLocal(DefaultConfig.OwnerName, DefaultConfig.ProviderName, string.Empty);

                List<DbParameter> lstparams = new List<DbParameter>()
                {
                        (DbParameter)objDBHelper.GetParameter(DBParameterLocal.TenantCode, tenantCode),
                };

                using (DbDataReader? dbDataReader = objDBHelper.GetDataReader(DBPropertyLocal.GetTenantData, lstparams, CommandType.StoredProcedure))
                {
                    // With no reader or no rows, tenantData stays null and null is returned.
                    if (dbDataReader != null && dbDataReader.HasRows)
                    {
                        while (dbDataReader.Read())
                        {
                            // A new object is created per row, so if the procedure returns several
                            // rows, the last one read is returned.
                            tenantData = new();
                            tenantData.TenantCode = dbDataReader["TenantCode"].ToString();
                            tenantData.TenantDesc = dbDataReader["TenantDesc"].ToString();
                            tenantData.eServicePlusConnString = dbDataReader["eServicePlusConnString"].ToString();
                            tenantData.eServicePlusNLogConnString = dbDataReader["eServicePlusNLogConnString"].ToString();
                            tenantData.ERPConnString = dbDataReader["ERPConnString"].ToString();
                            tenantData.eSchedulerConnString = dbDataReader["eSchedulerConnString"].ToString();
                            tenantData.eServiceTechConnString = dbDataReader["eServiceTechConnString"].ToString();
                            tenantData.eServiceJobConnString = dbDataReader["eServiceJobConnString"].ToString();
                            // Both Convert.ToString and ToString turn a database NULL (DBNull)
                            // into an empty string, so these properties are not null for a matched
                            // row.
                            tenantData.XIConnString = Convert.ToString(dbDataReader["XIConnString"]);
                            tenantData.IDMDbOwner = Convert.ToString(dbDataReader["IDMDbOwner"]);
                            tenantData.ExtendDbOwner = dbDataReader["ExtendDbOwner"].ToString();
                            tenantData.LocalDbOwner = dbDataReader["LocalDbOwner"].ToString();
                            tenantData.LocalDbProvider = dbDataReader["LocalDbProvider"].ToString();
                            tenantData.ExtendDbProvider = dbDataReader["ExtendDbProvider"].ToString();
                            tenantData.LicenseKey = dbDataReader["LicenseKey"].ToString();
                        }
                    }
                }
                return tenantData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Remove tenant data from tenant dictionary
        public void ClearUpdateTenant(string tenantCode)
        {
            try
            {
                // Removing the entry first forces GetTenantData past the cache, so the tenant is
                // read again from the database and from Key Vault.
                lock (padlock)
                {
                    tenantDictionary.Remove(tenantCode);
                }
                // The return value is discarded because the reload itself caches the fresh entry.
                // If the tenant no longer exists, or a secret is missing, the entry stays removed;
                // in the secret case the exception also propagates.
                GetTenantData(tenantCode);
            }
            catch (Exception) { throw; }
        }
        #endregion
    }

}
