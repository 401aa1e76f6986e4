using System.Security.Cryptography;
using System.Text;

namespace Zalrivex.Skyline.Security.Cryptography
{
    /// <summary>
    /// Makes the random passwords that the new-user page offers (letters and digits, no look-alike
    /// characters, from the framework's cryptographic random source).
    /// </summary>
    public static class RandomPassword
    {
        private const string Characters = "abcdefghjkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        public static string Generate()
        {
            var bytes = new byte[10];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var password = new StringBuilder(bytes.Length);
            foreach (byte b in bytes)
            {
                password.Append(Characters[b % Characters.Length]);
            }
            return password.ToString();
        }
    }
}
