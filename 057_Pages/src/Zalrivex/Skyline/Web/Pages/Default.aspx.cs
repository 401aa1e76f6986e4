/*
 * Builds the account menu page. Page_Load decides which links are visible from portal
 * configuration and the authentication mode, sets translated captions on first load only, and
 * shows the user's current email address from the membership provider on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Dto.Generated;
using Zalrivex.Skyline.Dto.Requests;


namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_Default : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {

            base.Page_Load(sender, e);

            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
            // The libraries link shows only when both portal settings, "Library.AllowLibraries"
            // and "Library.AllowCustomLibraries", convert to true.
            Libraries.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.AllowLibraries", PortalId)) && Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.AllowCustomLibraries", PortalId));
            // Password change is offered only under database authentication, and never when Azure
            // authentication is in use.
            Password.Visible = UsingDatabaseAuthentication && !UsingAzureAuthentication;
            if (!IsPostBack)
            {                
                translate();
            }
            // Under Azure authentication the email link points nowhere and its description is
            // hidden, so the address is shown without a way to change it here.
            if (UsingAzureAuthentication)
            {
                HyperLinkEmail.NavigateUrl = "#";
                UxLabelEmail.Visible = false;                
            }
            MembershipUser MemUser = Membership.Provider.GetUser(CurrentUserName, true);
            // A missing membership user shows fixed fallback text; otherwise the address is
            // HTML-encoded before display.
            uxEmailAddress.Text = (MemUser != null) ? HttpUtility.HtmlEncode(MemUser.Email) : "Current email address not registered";
           
        }

        private void translate()
        {
            HyperLinkLibraries.Text = Website.LibrariesAndCatalogues;
            UxLabelLibraries.Text = Website.CreateEditDeleteYourPersonalLibrariesAndCatalogues;
            HyperLinkPassword.Text = Common.Password;
            UxLabelPassword.Text = Website.ChangeYourPassword;
            HyperLinkAddress.Text = Common.Delivery;
            UxLabelAddress.Text = Website.ChangeYourAddressDetails;
            HyperLinkEmail.Text = Common.Email;
            UxLabelEmail.Text = Website.ChangeEmailAddress;
        }


}
}
