// Stand-in for the third-party EncryptDecrypt.EncDec class (no registry serves it): AES with a
// key and IV derived from the key string (Rfc2898DeriveBytes, fixed salt), UTF-8 text in,
// base64 text out. Decrypt(Encrypt(s, k), k) == s. Text encrypted by the original library
// does not decrypt here.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EncryptDecrypt
{
    public class EncDec
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("TelraLio.EncDec");

        public static string Encrypt(string text, string key)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
            return Convert.ToBase64String(Transform(plain, key, true));
        }

        public static string Decrypt(string cipher, string key)
        {
            if (string.IsNullOrEmpty(cipher))
                return "";
            byte[] plain = Transform(Convert.FromBase64String(cipher.Trim()), key, false);
            return Encoding.UTF8.GetString(plain);
        }

        private static byte[] Transform(byte[] input, string key, bool encrypt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key ?? "", Salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                using (transform)
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                        cs.Write(input, 0, input.Length);
                    return ms.ToArray();
                }
            }
        }
    }
}
