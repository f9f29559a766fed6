using System;
using System.Security.Cryptography;
using System.Text;

namespace Elmenia.Security
{
    /// <summary>
    /// Decrypts the values that are kept encrypted in the settings store
    /// </summary>
    public static class EncDec
    {
        /// <summary>
        /// The key is 32 ASCII bytes, which selects AES-256. The IV is 16 bytes, one AES block, and
        /// it is the same for every value.
        /// </summary>
        private static readonly byte[] key = Encoding.ASCII.GetBytes("Elmenia.APIDLL.SettingsStoreKey!");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("Elmenia.APIDLL.I");

        /// <summary>
        /// Decrypts a Base64 AES (CBC, PKCS7) value, or returns the value as it was given when it is not one
        /// </summary>
        /// <param name="value">The stored value</param>
        /// <returns>The plain text</returns>
        public static string TryDecrypt(string value)
        {
            // Null and empty come back unchanged without touching AES.
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }
            try
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(value), iv, PaddingMode.PKCS7));
                }
            }
            catch
            {
                // Any failure returns the input as it was, for example text that is not Base64 or
                // bad padding. Values stored without encryption therefore read through unchanged.
                return value;
            }
        }
    }
}
