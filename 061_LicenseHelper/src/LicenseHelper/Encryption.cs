using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LicenseHelper
{
    /// <summary>
    /// Symmetric encryption of the license text and of the other values the site keeps encrypted
    /// (payment settings, remembered sign-in cookies, sign-on tokens in query strings).
    /// AES-256 in CBC mode with a random IV for every call, followed by an HMAC-SHA256 over IV and
    /// cipher text; the result is IV + cipher text + MAC as Base64. Both keys are derived from
    /// one passphrase, so every part of the site reads what any other part wrote.
    /// </summary>
    public class Encryption
    {
        private const string Passphrase = "Skyline.LicenseHelper.Encryption";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Skyline.Encryption.Salt");
        private const int Iterations = 10000;

        private const int KeySize = 32;
        private const int IvSize = 16;
        private const int MacSize = 32;

        private static readonly byte[] CipherKey;
        private static readonly byte[] MacKey;

        static Encryption()
        {
            using (var derive = new Rfc2898DeriveBytes(Passphrase, Salt, Iterations))
            {
                CipherKey = derive.GetBytes(KeySize);
                MacKey = derive.GetBytes(KeySize);
            }
        }

        /// <summary>
        /// Encrypts the text. An empty or null text gives an empty string, which Decrypt turns
        /// back into an empty string.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return string.Empty;
            }

            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = CipherKey;
                aes.GenerateIV();

                byte[] cipher;
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(plainText);
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                }

                using (var stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, IvSize);
                    stream.Write(cipher, 0, cipher.Length);

                    var mac = ComputeMac(stream.ToArray());
                    stream.Write(mac, 0, mac.Length);

                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts text made by Encrypt. Text that was not made by Encrypt, or was altered, gives
        /// an empty string, which the callers refuse.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText) || cipherText.Trim().Length == 0)
            {
                return string.Empty;
            }

            // A '+' in a query string value arrives as a space.
            byte[] data;
            try { data = Convert.FromBase64String(cipherText.Trim().Replace(' ', '+')); }
            catch (FormatException) { return string.Empty; }

            if (data.Length < IvSize + MacSize + 16)
            {
                return string.Empty;
            }

            var signedLength = data.Length - MacSize;
            var signed = new byte[signedLength];
            Buffer.BlockCopy(data, 0, signed, 0, signedLength);

            var expectedMac = ComputeMac(signed);
            var diff = 0;
            for (var i = 0; i < MacSize; i++)
            {
                diff |= expectedMac[i] ^ data[signedLength + i];
            }

            if (diff != 0)
            {
                return string.Empty;
            }

            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = CipherKey;

                var iv = new byte[IvSize];
                Buffer.BlockCopy(signed, 0, iv, 0, IvSize);
                aes.IV = iv;

                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(signed, IvSize, signedLength - IvSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static byte[] ComputeMac(byte[] data)
        {
            using (var hmac = new HMACSHA256(MacKey))
            {
                return hmac.ComputeHash(data);
            }
        }
    }
}
