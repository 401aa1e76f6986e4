/*
 * Lets the user replace the email address on their membership record. Page_Load sets up the Enter
 * key and the captions, then reads the current address from the membership provider. The click
 * handler rejects two restricted domains and malformed addresses, updates the membership user, and
 * re-reads it to confirm the change was stored. The "action" query value switches the page into a
 * first-registration mode and decides where a successful save redirects.
 */
using System;
using System.Web;
using System.Web.Security;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;
using System.Web.Profile;


namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ChangeEmail : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            //make the default button for the form the SAVE
            if (!Page.IsPostBack)
            {
                // The master's UniqueID and one separator are stripped so the id is relative to
                // the form, as DefaultButton expects.
                this.Page.Form.DefaultButton = this.changeEmailSubmitButton.UniqueID.Substring(this.Master.UniqueID.Length + 1);
                // Key presses in either textbox call the page's doButtonClick with the submit
                // button's client id and the key event.
                this.NewEmailTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + this.changeEmailSubmitButton.ClientID + "',event)");
                this.confirmEmailTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + this.changeEmailSubmitButton.ClientID + "',event)");
                
            }

            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            Translate();
            // get the user and show their current email address
            try
            {
                // Passing true also records the user as active. If no user comes back, reading
                // Email throws, and the catch shows the fixed fallback text.
                MembershipUser MemUser = Membership.Provider.GetUser(CurrentUserName, true);
                CurrentEmailLabel.Text = HttpUtility.HtmlEncode(MemUser.Email);
            }
            catch (Exception)
            {
                CurrentEmailLabel.Text = "Current email address not registered";
            }
        }

        protected void changeEmailSubmitButton_Click(object sender, EventArgs e)
        {
            //validate the page and if it's valid update the user's email address
            if (Page.IsValid)
            {
                string email = this.NewEmailTextbox.Text;
                // check they didn't enter a restricted email address
                if (email.Contains("@restricted-one.example") || email.Contains("@restricted-two.example"))
                {
                    // The translated failure text gets an English explanation joined with HTML
                    // line breaks, and the handler stops before any format check or update.
                    string errorMessage = Zalrivex.Skyline.Translations.Website.ChangeEmailFailed + ".<br/><br/>Please enter a Commercial email address, not a Restricted one.";
                    changeEmailFailedLabel.Text = errorMessage;
                    changeEmailFailedLabel.Visible = true;
                    this.changeEmailSuccessLabel.Visible = false;
                    return;
                }
                // The format check runs only after the domain check passes; the rejected text is
                // HTML-encoded before it is echoed in the reason label.
                if (!Email.IsValidEmail(email))
                {
                    this.changeEmailFailedLabel.Visible = true;
                    this.changeEmailSuccessLabel.Visible = false;
                    this.UxLabelReason.Text = "'" + HttpUtility.HtmlEncode(email) + "' is not a valid email address";
                    this.UxLabelReason.Visible = true;
                    return;
                }
                // Clears messages left from an earlier postback before the update is attempted.
                this.changeEmailFailedLabel.Visible = false;
                this.changeEmailSuccessLabel.Visible = false;
                this.UxLabelReason.Visible = false;

                MembershipUser MemUser = Membership.Provider.GetUser(CurrentUserName, true);
                if (MemUser == null)
                {
                    this.changeEmailFailedLabel.Visible = true;
                    this.changeEmailSuccessLabel.Visible = false;
                    this.UxLabelReason.Text = "Unable to find this user's details: '" + HttpUtility.HtmlEncode(CurrentUserName) + "'";
                    this.UxLabelReason.Visible = true;
                    return;
                }

                try
                {
                    MemUser.Email = email;
                    Membership.UpdateUser(MemUser);
                    // Reading the user back and comparing its stored email to the requested one
                    // means an update that did not persist is reported as a failure, not as a
                    // success.
                    MembershipUser MemUser2 =  Membership.Provider.GetUser(CurrentUserName, true);

                    if (MemUser2.Email == email)
                    {
                        string action = Request.QueryString["action"];
                        // "no_email" sends the user to the home page once the first address is
                        // saved, "basket" returns them to the basket, and any other value stays on
                        // this page and shows the success label with the new address.
                        if (action == "no_email")
                        {
                            Response.Redirect("~/Default.aspx");
                        }
                        
                        if (action == "basket")
                        {
                            // send them back to the basket
                            Response.Redirect("~/Basket.aspx");
                        }
                        else
                        {
                            this.changeEmailSuccessLabel.Visible = true;
                            this.changeEmailSuccessLabel.Style.Add("color", "black");
                            this.CurrentEmailLabel.Text = HttpUtility.HtmlEncode(email);
                        }
                    }
                    else
                    {
                        this.changeEmailFailedLabel.Visible = true;
                        this.changeEmailSuccessLabel.Visible = false;
                        this.UxLabelReason.Text = "There was a problem changing this user's email address";
                        this.UxLabelReason.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    this.changeEmailFailedLabel.Visible = true;
                    this.changeEmailSuccessLabel.Visible = false;
                    string Msg = ex.Message;
                    // Long exception messages are cut to their first 1000 characters before
                    // encoding; a 1500-character message shows only its first 1000.
                    if (Msg.Length > 1000)
                    {
                        Msg = Msg.Substring(0, 1000);
                    }
                    this.UxLabelReason.Text = HttpUtility.HtmlEncode(Msg);
                    this.UxLabelReason.Visible = true;
                    this.changeEmailFailedLabel.Text = "Unexpected error";
                }
            }
        }
        private void Translate()
        {
            // Translate runs on every request, postbacks included, so the no_email mode is applied
            // again each time.
            string action = Request.QueryString["action"];

            bool noEmail = false;
            if (action != null && action == "no_email")
            {
                noEmail = true;
                BackButton.Visible = false;
            }

            BackButton.Text = Common.Back;
            // In no_email mode the header, email label and button use fixed English text instead
            // of translations, and the back button is hidden.
            changeEmailPageHeader.Text = noEmail ? "Your email address has not been registered. This will be required to send you notifications. <br/>Please enter your email address" : Zalrivex.Skyline.Translations.Website.ChangeYourEmailHeader;
            changeEmailFailedLabel.Text = Zalrivex.Skyline.Translations.Website.ChangeEmailFailed;
            changeEmailSuccessLabel.Text = Zalrivex.Skyline.Translations.Website.ChangeEmailSuccess;
            CurrentEmailTitleLabel.Text = Zalrivex.Skyline.Translations.Website.CurrentEmail;
            newEmailLabel.Text = noEmail ? "Email Address" : Zalrivex.Skyline.Translations.Website.NewEmail;
            confirmEmailLabel.Text = Zalrivex.Skyline.Translations.Website.ConfirmEmail;
            CVConfirmEmail.ErrorMessage = Zalrivex.Skyline.Translations.Website.EmailsDontMatch;
            RFVConfirm.ErrorMessage = Zalrivex.Skyline.Translations.Website.ConfirmEmailRequired;
            changeEmailSubmitButton.Text = noEmail ? "Save" : Zalrivex.Skyline.Translations.Website.UpdateEmail;
            // The back link is resolved from the application root in no_email mode and relative to
            // the current folder otherwise.
            BackButton.NavigateUrl = noEmail ? "~/Default.aspx" : "Default.aspx";
        }
    }
}
