using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Setup.Database;


namespace Zalrivex.Skyline.Web.Pages
{
    public class ApplicationProvider : SqlMembershipProvider
    {
		public override string ApplicationName
		{
			get
            {
                string appName = (string)HttpContext.Current.Items["ApplicationName"];
                string tempApplicationName = string.Empty;
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                {
                    tempApplicationName = (string)HttpContext.Current.Session["TempApplicationName"];
                }
			    if (appName != "NA") 
			    {
                    if (tempApplicationName == null || tempApplicationName.Length< 1)
			        {
                        return appName;
                    }
			        else
			        {
                        return tempApplicationName;
                    }
			    }
			    
                    return base.ApplicationName;
                
			}
		}

        /// <summary>
        /// MembershipUser.ResetPassword() hands no answer; without a question and answer to check,
        /// the runtime's provider refuses a null one, so an empty answer goes through instead.
        /// </summary>
        public override string ResetPassword(string username, string answer)
        {
            return base.ResetPassword(username, answer ?? string.Empty);
        }

        /// <summary>
        /// The runtime's generated password may hold a comma, which its own ChangePassword refuses in the old
        /// password ("invalid format for oldPassword") when a reset sets the new one; one without a comma is drawn.
        /// </summary>
        public override string GeneratePassword()
        {
            string password;
            do { password = base.GeneratePassword(); } while (password.Contains(","));
            return password;
        }

    }
}
