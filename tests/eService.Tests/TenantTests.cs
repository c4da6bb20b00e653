/*
 * Checks the catalog side of the API: tenant lookup, the key-vault settings endpoints, and how
 * tenant connection strings are loaded once a vault entry exists. The tests write directly into
 * the `eservice_catalog` database through `Api.Scalar` and read the results back over HTTP or
 * through `TenantHelper`. Each test that adds vault rows deletes every row of those tables in
 * `finally` so that the other tests start without vault settings.
 */
using System.Text.Json;
using eService.Data.Common;
using eService.Logging;

namespace eService.Tests
{
    /// <summary>The catalog: tenants and the key-vault settings of a tenant.</summary>
    public class TenantTests : IClassFixture<Api>
    {
        private readonly Api api;
        public TenantTests(Api api) => this.api = api;

        [Fact]
        public async Task ValidateTenantKnowsTheCatalogTenants()
        {
            // `IsValidTenant` comes back as the string "true" or "false", not a JSON boolean, so
            // it is compared as text.
            JsonElement known = await api.Get("api/Tenant/ValidateTenant/T1");
            Assert.Equal("true", known.GetProperty("IsValidTenant").GetString());
            Assert.Equal("Demo tenant", known.GetProperty("TenantDesc").GetString());

            JsonElement unknown = await api.Get("api/Tenant/ValidateTenant/NOPE");
            Assert.Equal("false", unknown.GetProperty("IsValidTenant").GetString());
        }

        [Fact]
        public async Task KeyVaultSettingsAreSavedEncryptedAndUpdated()
        {
            // This base request carries only tenant and user. The save and update calls add
            // `KeyVaultInfo` to a copy, so the Get calls send no settings.
            var request = new Dictionary<string, string> { ["TenantCode"] = Api.Tenant, ["CurrentUser"] = "admin" };
            // `KeyVaultInfo` travels as a JSON string inside the body, not as a nested object.
            string Info(string url, bool enabled) => JsonSerializer.Serialize(new { EnableKeyVault = enabled, KeyVaultURL = url, ClientID = "client", TenantID = "tenant", ClientSecret = "secret" });
            try
            {
                // A successful save returns 1.
                Assert.Equal(1, (await api.Post("api/KeyVaultConfig/SaveKeyVaultConfig", new Dictionary<string, string>(request) { ["KeyVaultInfo"] = Info("https://vault.test/", false) })).GetInt32());
                // The stored URL must differ from the plain one, which shows the value is stored
                // encrypted. The Get on the next line must still return it decrypted.
                Assert.NotEqual("https://vault.test/", Api.Scalar("eservice_catalog", "SELECT KeyVaultURL FROM KeyVaultConfig WHERE TenantCode = 'T1'"));
                Assert.Equal("https://vault.test/", (await api.Post("api/KeyVaultConfig/GetKeyVaultConfig", request)).GetProperty("keyVaultURL").GetString());

                await api.Post("api/KeyVaultConfig/UpdateKeyVaultConfig", new Dictionary<string, string>(request) { ["KeyVaultInfo"] = Info("https://vault2.test/", true) });
                JsonElement updated = await api.Post("api/KeyVaultConfig/GetKeyVaultConfig", request);
                Assert.Equal("https://vault2.test/", updated.GetProperty("keyVaultURL").GetString());
                // The update leaves the client secret readable as the same plain "secret".
                Assert.Equal("secret", updated.GetProperty("clientSecret").GetString());
                Assert.True((await api.Post("api/KeyVaultConfig/IsKeyVaultEnabled", request)).GetBoolean());
            }
            finally
            {
                // Deletes the rows of every tenant, not only T1, so a failed assertion above still
                // leaves the table empty.
                Api.Scalar("eservice_catalog", "DELETE FROM KeyVaultConfig");
            }
        }

        [Fact]
        public void TenantConnectionsComeFromTheVaultWhenItIsOn()
        {
            // Seven secret names, one per connection property of the tenant data. Only two of them
            // are checked below.
            string[] names = { "eServicePlusConnString", "eServicePlusNLogConnString", "eSchedulerConnString", "eServiceTechConnString", "eServiceJobConnString", "ERPConnString", "XIConnString" };
            try
            {
                // The URL is encrypted before it is inserted, matching the encrypted form that the
                // save endpoint stores.
                Api.Scalar("eservice_catalog", "INSERT INTO KeyVaultConfig (TenantCode, Product, KeyVaultURL, IsActive) VALUES ('T1', 'ESCH', @Url, 1)", ("@Url", MELNELIN.KeyVaultDLL.CommonCls.Encrypt("https://vault.test/")));
                foreach (string name in names)
                {
                    // Each value is the real T1 connection string with `Application Name=<secret
                    // name>` appended. This lets the assertions tell which secret filled which
                    // property.
                    Api.Scalar("eservice_catalog", "INSERT INTO KeyVaultSecret (TenantCode, Product, Name, Value) VALUES ('T1', 'ESCH', @Name, @Value)",
                        ("@Name", name), ("@Value", Api.ConnectionString("eservice_t1") + ";Application Name=" + name));
                }
                // The `Client` value is discarded; the property is read only for what reading it
                // sets up before `TenantHelper` is queried.
                _ = api.Client;
                // Clearing the tenant first makes the following `GetTenantData` calls reflect the
                // vault rows just inserted.
                TenantHelper.Instance.ClearUpdateTenant(Api.Tenant);
                Assert.EndsWith("Application Name=eServicePlusConnString", TenantHelper.Instance.GetTenantData(Api.Tenant).eServicePlusConnString);
                Assert.EndsWith("Application Name=ERPConnString", TenantHelper.Instance.GetTenantData(Api.Tenant).ERPConnString);
            }
            finally
            {
                Api.Scalar("eservice_catalog", "DELETE FROM KeyVaultSecret");
                Api.Scalar("eservice_catalog", "DELETE FROM KeyVaultConfig");
                // The rows are deleted before the key-vault, log-key and tenant caches are
                // cleared, so anything rebuilt afterwards sees no vault.
                new KeyVaultSetup().ClearDictionary(Api.Tenant);
                NLogger.ClearNLogKeys();
                TenantHelper.Instance.ClearUpdateTenant(Api.Tenant);
            }
        }
    }
}
