// Stand-in for the private key-vault client library (MELNELIN.KeyVaultDLL), which no registry serves.
// It keeps only the members the project calls. Settings and secrets live in two tables of the catalog
// database (KeyVaultConfig, KeyVaultSecret, created by 003_eServiceData/Database), in place of Azure Key Vault.
using System.Data;
using System.Security.Cryptography;
using System.Text;
using MySqlConnector;

namespace MELNELIN.KeyVaultDLL
{
    /// <summary>
    /// The library's own reversible encryption: AES with a fixed key and IV, so one text always
    /// gives the same cipher text.
    /// </summary>
    public static class CommonCls
    {
        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("KeyVaultDLL.CommonCls"));
        private static readonly byte[] IV = MD5.HashData(Encoding.UTF8.GetBytes("KeyVaultDLL.CommonCls"));

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText)) return plainText;
            using var aes = Aes.Create();
            aes.Key = Key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), IV));
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return cipherText;
            using var aes = Aes.Create();
            aes.Key = Key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), IV));
        }
    }

    /// <summary>Vault settings of one tenant and product; the four texts are stored encrypted.</summary>
    public class KeyVaultInfo
    {
        public string KeyVaultURL { get; set; }
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }
        public string TenantID { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>Common part: the catalog connection (handed in encrypted), product and tenant.</summary>
    public abstract class KeyVaultBase
    {
        protected readonly string ConnectionString;
        protected readonly string Product;
        protected readonly string TenantCode;

        protected KeyVaultBase(string encryptedConnectionString, string product, string environment, string tenantCode, int retry = 0, string user = "")
        {
            ConnectionString = CommonCls.Decrypt(encryptedConnectionString);
            Product = product;
            TenantCode = tenantCode;
        }

        protected MySqlCommand Command(MySqlConnection connection, string sql)
        {
            var command = new MySqlCommand(sql, connection);
            command.Parameters.AddWithValue("@TenantCode", TenantCode);
            command.Parameters.AddWithValue("@Product", Product);
            return command;
        }
    }

    /// <summary>Reads the tenant's secrets.</summary>
    public class KeyVaultManager : KeyVaultBase
    {
        public KeyVaultManager(string encryptedConnectionString, string product, string environment, string tenantCode, int retry = 0, string user = "")
            : base(encryptedConnectionString, product, environment, tenantCode, retry, user) { }

        /// <summary>
        /// All secrets of the tenant by name. A failure, or a disabled secret, comes back as the
        /// single key "|ERROR|" holding the message.
        /// </summary>
        public Dictionary<string, string> GetKeyVaultSecrets()
        {
            var secrets = new Dictionary<string, string>();
            try
            {
                using var connection = new MySqlConnection(ConnectionString);
                connection.Open();
                using var command = Command(connection, "SELECT Name, Value, IsEnabled FROM KeyVaultSecret WHERE TenantCode = @TenantCode AND Product = @Product");
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.GetBoolean(2))
                        return new Dictionary<string, string> { ["|ERROR|"] = "Secret " + reader.GetString(0) + " is SecretDisabled" };
                    secrets[reader.GetString(0)] = reader.GetString(1);
                }
            }
            catch (Exception ex)
            {
                return new Dictionary<string, string> { ["|ERROR|"] = ex.Message };
            }
            return secrets;
        }

        /// <summary>One enabled secret by name, or null.</summary>
        public string GetSecretByName(string name)
        {
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            using var command = Command(connection, "SELECT Value FROM KeyVaultSecret WHERE TenantCode = @TenantCode AND Product = @Product AND Name = @Name AND IsEnabled = 1");
            command.Parameters.AddWithValue("@Name", name);
            return command.ExecuteScalar() as string;
        }
    }

    /// <summary>Reads and writes the tenant's vault settings.</summary>
    public class KeyVaultConfig : KeyVaultBase
    {
        public KeyVaultConfig(string encryptedConnectionString, string product, string environment, string tenantCode, int retry = 0, string user = "")
            : base(encryptedConnectionString, product, environment, tenantCode, retry, user) { }

        /// <summary>The stored settings, or null when the tenant has none.</summary>
        public KeyVaultInfo GetKeyVaultConfig()
        {
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            using var command = Command(connection, "SELECT KeyVaultURL, ClientID, ClientSecret, TenantID, IsActive FROM KeyVaultConfig WHERE TenantCode = @TenantCode AND Product = @Product");
            using var reader = command.ExecuteReader();
            if (!reader.Read()) return null;
            return new KeyVaultInfo
            {
                KeyVaultURL = reader.IsDBNull(0) ? null : reader.GetString(0),
                ClientID = reader.IsDBNull(1) ? null : reader.GetString(1),
                ClientSecret = reader.IsDBNull(2) ? null : reader.GetString(2),
                TenantID = reader.IsDBNull(3) ? null : reader.GetString(3),
                IsActive = reader.GetBoolean(4)
            };
        }

        /// <summary>Changes the stored settings; returns the number of rows changed.</summary>
        public int UpdateKeyValueConfig(string keyVaultUrl, string clientId, string clientSecret, string tenantId, bool isActive, string user)
        {
            return Write("UPDATE KeyVaultConfig SET KeyVaultURL = @KeyVaultURL, ClientID = @ClientID, ClientSecret = @ClientSecret, TenantID = @TenantID, IsActive = @IsActive, ModifiedBy = @User, ModifiedOn = UTC_TIMESTAMP() WHERE TenantCode = @TenantCode AND Product = @Product",
                keyVaultUrl, clientId, clientSecret, tenantId, isActive, user);
        }

        /// <summary>Stores new settings in place of any there were; returns the rows written.</summary>
        public int SetKeyVaultConfig(string keyVaultUrl, string clientId, string clientSecret, string tenantId, string user, bool isActive)
        {
            Write("DELETE FROM KeyVaultConfig WHERE TenantCode = @TenantCode AND Product = @Product", null, null, null, null, false, null);
            return Write("INSERT INTO KeyVaultConfig (TenantCode, Product, KeyVaultURL, ClientID, ClientSecret, TenantID, IsActive, CreatedBy, CreatedOn) VALUES (@TenantCode, @Product, @KeyVaultURL, @ClientID, @ClientSecret, @TenantID, @IsActive, @User, UTC_TIMESTAMP())",
                keyVaultUrl, clientId, clientSecret, tenantId, isActive, user);
        }

        private int Write(string sql, string keyVaultUrl, string clientId, string clientSecret, string tenantId, bool isActive, string user)
        {
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            using var command = Command(connection, sql);
            command.Parameters.AddWithValue("@KeyVaultURL", keyVaultUrl);
            command.Parameters.AddWithValue("@ClientID", clientId);
            command.Parameters.AddWithValue("@ClientSecret", clientSecret);
            command.Parameters.AddWithValue("@TenantID", tenantId);
            command.Parameters.AddWithValue("@IsActive", isActive);
            command.Parameters.AddWithValue("@User", user);
            return command.ExecuteNonQuery();
        }
    }
}
