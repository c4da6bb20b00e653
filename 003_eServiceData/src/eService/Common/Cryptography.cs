using System.Security.Cryptography;
using System.Text;

namespace eService.Common
{
    /// <summary>
    /// Reversible encryption of stored secrets (connection string, passwords, OTP values, client
    /// keys). AES with a fixed key and IV, so the same text always gives the same cipher text:
    /// callers find rows by comparing cipher texts. Empty text stays empty; null is refused.
    /// </summary>
    public class Cryptography
    {
        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("eService.Common.Cryptography"));
        private static readonly byte[] IV = MD5.HashData(Encoding.UTF8.GetBytes("eService.Common.Cryptography"));

        public string Encrypt(string plainText)
        {
            if (plainText.Length == 0) return plainText;
            using Aes aes = Aes.Create();
            aes.Key = Key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), IV));
        }

        public string Decrypt(string cipherText)
        {
            if (cipherText.Length == 0) return cipherText;
            using Aes aes = Aes.Create();
            aes.Key = Key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), IV));
        }
    }
}
