/*
 * A SQL profile provider that takes its application name from the current request's
 * "ApplicationName" item, falling back to the configured name when that item is "NA".
 */
using System.Web.Profile;
using System.Web;
namespace Zalrivex.Skyline.Web.Pages
{
    public class ProfileProvider : SqlProfileProvider
    {
        public override string ApplicationName
        {
            get
            {
                string sc = (string)HttpContext.Current.Items["ApplicationName"];
                if (sc != "NA")
                {
                    return sc;
                }
                return base.ApplicationName;
            }
        }
    }
}
