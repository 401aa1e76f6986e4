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
    /// cipher text; the result is IV + cipher text + MAC as Base64. Both keys come from one random
    /// key file of the installation (App_Data/Encryption.key), made by the site on first use, so
    /// every part of the site reads what any other part wrote.
    /// </summary>
    public class Encryption
    {
        private const int KeySize = 32;
        private const int IvSize = 16;
        private const int MacSize = 32;

        private static readonly byte[] CipherKey;
        private static readonly byte[] MacKey;

        static Encryption()
        {
            var key = InstallationKey(Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, "App_Data", "Encryption.key"));
            CipherKey = new byte[KeySize];
            MacKey = new byte[KeySize];
            Buffer.BlockCopy(key, 0, CipherKey, 0, KeySize);
            Buffer.BlockCopy(key, KeySize, MacKey, 0, KeySize);
        }

        /// <summary>The key in the file; a new random key is written there first when there is none.</summary>
        private static byte[] InstallationKey(string path)
        {
            if (!File.Exists(path))
            {
                var key = new byte[2 * KeySize];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(key);
                }

                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var made = path + "." + Guid.NewGuid().ToString("N");
                File.WriteAllText(made, Convert.ToBase64String(key));
                try
                {
                    File.Move(made, path);
                }
                catch (IOException)
                {
                    // Another process of the installation wrote its key first: use that one.
                    File.Delete(made);
                }
            }

            return Convert.FromBase64String(File.ReadAllText(path));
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
