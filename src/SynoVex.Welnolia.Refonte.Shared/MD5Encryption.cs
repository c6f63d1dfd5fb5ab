/*
 * Turns strings into Base64 cipher text and back, using UTF-8 on both sides. Both methods derive
 * the same key from the built-in constant with identical mode and padding settings, so Decrypt
 * only reads text produced by Encrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class MD5Encryption // classe statique qui chiffre les chaînes en TripleDES avec une clé dérivée par MD5
    {
        const string key = "ENCRYPTION_KEY_PLACEHOLDER"; // key pour crypter

        public static string Encrypt(string text)
        {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                // An MD5 hash is 16 bytes, a key length TripleDES accepts.
                tdes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                // ECB uses no IV, so the cipher bytes are all that is stored, and the same text
                // always encrypts to the same string.
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = tdes.CreateEncryptor())
                {
                    byte[] textBytes = Encoding.UTF8.GetBytes(text);
                    byte[] bytes = transform.TransformFinalBlock(textBytes, 0, textBytes.Length);
                    return Convert.ToBase64String(bytes, 0, bytes.Length);
                }
            }
        }

        public static string Decrypt(string cipher)
        {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = tdes.CreateDecryptor())
                {
                    // Malformed Base64 throws FormatException, and cipher bytes that do not
                    // decrypt to valid padding throw CryptographicException.
                    byte[] cipherBytes = Convert.FromBase64String(cipher);
                    byte[] bytes = transform.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                    return Encoding.UTF8.GetString(bytes);
                }
            }
        }
    }
}
