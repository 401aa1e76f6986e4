/*
 * Signs the user out on page load: with Azure authentication it clears the OWIN cookie sign-in and
 * sends them to SignIn.aspx; otherwise it clears forms authentication and the session, then sends
 * them to Login.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Zalrivex.Skyline.Pharos;

using Zalrivex.Skyline.Web.Controls.Secondary;
using Zalrivex.Skyline.Web.Pages;

using Zalrivex.Skyline.Web.ViewModel.Tasks;
using Zalrivex.Skyline.Web.Services;

using Zalrivex.Skyline.BusinessLayer;

using ZalrivexHelper.Classes;

using EntityHelper;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class SignOut : BasePage
    {
        protected override void Page_Load(Object sender, EventArgs e)
        {
            using (new TimerHelper(GetType().BaseType?.FullName))
            {
                if (UsingAzureAuthentication)
                {
                    // this is how to sign out with the OIDC authority used for authentication (Active Directory Account)
                    Context.GetOwinContext().Authentication.SignOut("Cookies");

                    // Redirect without an endResponse argument ends the request here, so the forms
                    // sign-out below runs only when Azure authentication is off.
                    Response.Redirect("~/SignIn.aspx");
                }

                System.Web.Security.FormsAuthentication.SignOut();
                // Both the forms ticket and the session are cleared before the redirect, so
                // Login.aspx starts unauthenticated.
                Session.Abandon();
                Response.Redirect("~/Login.aspx");
            }
        }
    }
}
