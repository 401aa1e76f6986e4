/*
 * Extends the SQL role provider so the application name its role queries use is chosen on each
 * request: a session value overrides the request's Items value, and the marker "NA" falls back to
 * the configured name.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Zalrivex.Skyline.Web.Pages
{
    public class RolesProvider : SqlRoleProvider
    {
        public override string ApplicationName
        {
            get 
            {
                string applivcationName = (string)HttpContext.Current.Items["ApplicationName"];
                string appNameInSession = string.Empty;
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                {
                    appNameInSession = (string)HttpContext.Current.Session["TempApplicationName"];
                }

                // Any value other than "NA", null included, takes this branch; e.g. Items "Sales"
                // with session "Temp" gives "Temp", and an empty session gives "Sales".
                if (applivcationName != "NA")
                {
                    if (!string.IsNullOrEmpty(appNameInSession))
                    {
                        return appNameInSession;
                    }
                    return applivcationName;
                }
                else return base.ApplicationName; 
                
            }
        }
    }
}
