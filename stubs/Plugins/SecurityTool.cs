// Replacement for GOLib's SecurityTool, written from its callers: the save data's encryption format.
// Deterministic (the same text always gives the same result, since entries are looked up by their
// encrypted key) and reversible, AES from System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using System.Text;

namespace GOLib.Tool
{
    public static class SecurityTool
    {
        static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("GOLib.Tool.SecurityTool"));
        static readonly byte[] iv = new byte[16];

        static Aes Cipher()
        {
            var aes = Aes.Create();
            aes.Key = key;
            return aes;
        }

        public static string EncryptString(string text)
        {
            using (var aes = Cipher())
                return System.Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv));
        }

        /// <summary>Text that is not in this format decrypts to the empty string.</summary>
        public static string DecryptString(string text)
        {
            try
            {
                using (var aes = Cipher())
                    return Encoding.UTF8.GetString(aes.DecryptCbc(System.Convert.FromBase64String(text), iv));
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                return string.Empty;
            }
        }
    }
}
