using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utility.Tools
{
    /// <summary>
    /// Reversible encryption of short texts such as the remembered log-in cookie; the output is
    /// URL-safe Base64, so it can stand in a cookie value.
    /// </summary>
    public class Encrypt
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("LS.visitInfo.key");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("LS.visitInfo.iv.");

        public string EncryptString(string text)
        {
            byte[] data = Transform(Encoding.UTF8.GetBytes(text), true);
            return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_').Replace('=', '.');
        }

        public string DecryptString(string text)
        {
            byte[] data = Convert.FromBase64String(text.Replace('-', '+').Replace('_', '/').Replace('.', '='));
            return Encoding.UTF8.GetString(Transform(data, false));
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(Key, IV) : aes.CreateDecryptor(Key, IV))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
