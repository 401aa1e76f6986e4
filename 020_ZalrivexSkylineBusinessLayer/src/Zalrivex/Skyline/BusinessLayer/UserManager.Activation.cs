using System.Web;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class UserManager
    {
        /// <summary>
        /// The query string that the activation page (Driver/Activation.aspx) takes for the user:
        /// the user's id, encrypted.
        /// </summary>
        public static string GetUserIdToken(string userId)
        {
            return "agXyadek=" + HttpUtility.UrlEncode(LicenseHelper.Encryption.Encrypt(userId));
        }
    }
}
