// Stand-in for the outside StwSec library, which can't be had: a small AES replacement written
// from its one caller (JaltetiaSDK.LoginAsSystem reads the system user's password from
// jaltetia.cookie) and the setup that writes that cookie. Cipher text is the 16-byte IV followed
// by AES-256-CBC (PKCS7) of the UTF-8 text, under this replacement's own key.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace StwSec
{
    public static class CryptoService
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("StwSec.CryptoService stand-in key"));

        public static byte[] EncryptAES(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(data, 0, data.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        public static string DecryptAES(byte[] cipher)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[16];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(cipher, iv.Length, cipher.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
