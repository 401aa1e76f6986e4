/*
 * Handles the forgotten-password form. A username is looked up in the membership store, and when
 * exactly one user matches, a reset token is fetched and a link to ResetPassword.aspx carrying it
 * is put into the portal's recover-password email. That email is wrapped in the portal email
 * template and sent to the user's address. Failures show an error label, while a successful send
 * swaps the form for a confirmation and a finish button that returns to the login page. All label
 * text is reset from translations on every load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;



using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Forgotpassword : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A key press in the username box passes the recover button's client id and the
                // key event to the client-side doButtonClick function.
                usernameTextBox.Attributes.Add("onKeyPress",
                "doButtonClick('" + ForgotPasswordButton.ClientID + "',event)");
            }

            base.Page_Load(sender, e);

            Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
            this.forgottenPasswordTitle.Text = Zalrivex.Skyline.Translations.Website.forgottenPasswordTitle;
            this.PasswordErrorLabel.Text = Website.UserNameNotFound;
            this.EmailSentLabel.Text = Website.PasswordRequestEmailSentLabel;
            this.ForgotPasswordButton.Text = Website.RecoverPassword;
            this.ForgottenPasswordEmailNotSent.Text = Website.ForgottenPasswordEmailNotSent;
            this.TextBoxRequiredFieldValidator.ErrorMessage = Common.Required;   
        }
        protected void ButtonForgotPassword_Click(object sender, EventArgs e)
        {
            // An empty username skips the whole lookup.
            if (usernameTextBox.Text != string.Empty)
            {
                MembershipUserCollection BYusers = Membership.FindUsersByName(usernameTextBox.Text.Trim());

                if (BYusers.Count == 0)
                {
                    PasswordErrorLabel.Visible = true;
                    return;
                }

                // With two or more matches the click ends without any message.
                if (BYusers.Count.Equals(1))
                {
                    MembershipUser thisUser;
                    // The user is read back from the collection by the trimmed name, the same key
                    // used for the search.
                    thisUser = BYusers[usernameTextBox.Text.Trim()];
                    var PortalId = this.PortalId;
                    // Work out the root url of the site
                    var urlHost = Request.Url.Host;

                    var protocol = "http://";
                    using (var ctx = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                    {
                        // A missing portal row or a null HTTPS flag both give false, so the link
                        // falls back to http.
                        var https = ctx.Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS ?? false).FirstOrDefault();
                        protocol = https ? "https://" : "http://";
                    }

                    
                    // Fetch the email content via the CustomEmailManager
                    string emailBody
                        = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.RecoverPassword);

                    string subject
                        = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.RecoverPassword);


                    
                    // Find the user
                    var username = thisUser.UserName;


                    var token = UserManager.GetPasswordResetToken(username, PortalId);

                    // The token call reports failures as these sentinel strings instead of a
                    // token, so each one is checked before the link is built.
                    if(token == "user-does-not-exist" || token == "unable-to-find-user")
                    {
                        PasswordErrorLabel.Text = "Username not found";
                        PasswordErrorLabel.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = true;
                        return;
                    }

                    if(token == "user-not-enabled")
                    {
                        PasswordErrorLabel.Text = "Username is not enabled.";
                        PasswordErrorLabel.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = true;
                        return;
                    }

                    string resetLink = Environment.NewLine + "<a href='" + protocol + urlHost + "/ResetPassword.aspx?token=" + token + "'>Reset Password</a>";

                    // The link replaces the {ChangePasswordLink} placeholder before the template
                    // is applied, so the placeholder must be present in the stored body.
                    emailBody = emailBody.Replace("{ChangePasswordLink}", resetLink);

                    emailBody = EmailTemplateManager.ApplyTemplateToEmail(base.PortalId, emailBody);

                    
                    string error = string.Empty;
                    // On failure the sender's error text is shown in place of the not-found
                    // message.
                    if (Email.SendEmail(this.GetEfContext(), thisUser.Email, subject, emailBody, this.PortalId, out error))
                    {
                        this.ForgotPasswordButton.Visible = false;
                        this.EmailSentLabel.Visible = true;
                        this.ForgotPasswordLabel.Visible = false;
                        this.PasswordErrorLabel.Visible = false;
                        this.FinishButton.Visible = true;
                        this.ForgottenPasswordEmailNotSent.Visible = false;
                    }
                    else
                    {
                        this.PasswordErrorLabel.Text = error;
                        this.PasswordErrorLabel.Visible = true;
                        this.ForgottenPasswordEmailNotSent.Visible = true;
                    }
                }
            }
        }
        protected void FinishButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Login.aspx");
        }
    }
}
