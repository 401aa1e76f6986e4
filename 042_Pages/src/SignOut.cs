/*
 * Signs the user out when the page loads, clearing either the OWIN cookie or the forms ticket and
 * session, then redirecting to the matching sign-in page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Microsoft.Owin.Security.Cookies;

public partial class SignOut : Zalrivex.Skyline.Web.Pages.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (UsingAzureAuthentication)
        {
            Context.GetOwinContext().Authentication.SignOut(CookieAuthenticationDefaults.AuthenticationType);
            // Redirect ends the response here, so the forms and session steps below run only
            // without Azure authentication.
            Response.Redirect("~/SignIn.aspx");
        }

        // Session is abandoned after the forms ticket is cleared so no per-user state survives.
        FormsAuthentication.SignOut();
        Session.Abandon();
        Response.Redirect("~/Login.aspx");
    }
}
