/*
 * Exposes the application's default database settings as static members, backed by a static
 * options field that the constructor sets.
 */
using eService.Model.Common;
using Microsoft.Extensions.Options;

namespace eService.Data.Common

{
    public class DefaultConfig
    {
        private const string DEFAULT_CONNECTION_KEY = "defaultConnection";
        protected static IOptions<DefaultSetting> defaultSetting;

        // INIT
        public DefaultConfig(IOptions<DefaultSetting> setting)
        {
            // The field is static, so the latest instance wins. Every static member throws
            // NullReferenceException until at least one instance exists.
            defaultSetting = setting;
        }

        public static string DefaultConnection
        {
            // Decrypts on each read; GetConnectionString returns the same value.
            get { return new eService.Common.Cryptography().Decrypt(defaultSetting.Value.DefaultConnectionString); }
        }

        public static string ProviderName
        {
            get { return defaultSetting.Value.DBProvider; }
        }

        public static string OwnerName
        {
            get { return defaultSetting.Value.DBOwner; }
        }

        public static string Product
        {
            get { return defaultSetting.Value.Product; }
        }


        public static string GetConnectionString()
        {
            return new eService.Common.Cryptography().Decrypt(defaultSetting.Value.DefaultConnectionString);
        }
        public static string GetProviderName()
        {
            return defaultSetting.Value.DBProvider;
        }
    }
}
