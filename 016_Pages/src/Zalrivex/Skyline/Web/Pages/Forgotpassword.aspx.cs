/*
 * Runs a forgotten-password page. Each load fills the labels with translated text. The recover
 * button looks up the typed user name through the membership provider and asks for a reset token.
 * It then builds a reset link from the request host and the portal's HTTPS flag, merges that link
 * into the portal's forgotten-password email, and sends it. Labels are shown or hidden to report a
 * missing user, a disabled user, a failed send or success. After success, the Finish button
 * redirects to the login page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Forgotpassword : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Added only on the first request; a key press in the text box passes the recover
                // button's client id and the event to the client-side doButtonClick.
                usernameTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + ForgotPasswordButton.ClientID + "',event)");
            }
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
            forgottenPasswordTitle.Text = Translations.Website.forgottenPasswordTitle;
            // Runs on every load, postbacks included, so this translated not-found text is the
            // default. The zero-match path only makes the label visible; the token and send
            // failures overwrite the text.
            PasswordErrorLabel.Text = Translations.Website.UserNameNotFound;
            EmailSentLabel.Text = Translations.Website.PasswordRequestEmailSentLabel;
            ForgotPasswordButton.Text = Translations.Website.RecoverPassword;
            ForgottenPasswordEmailNotSent.Text = Translations.Website.ForgottenPasswordEmailNotSent;
            TextBoxRequiredFieldValidator.ErrorMessage = Translations.Common.Required;
        }

        /// <summary>
        /// User clicks the password reminder button.
        /// </summary>
        protected void ButtonForgotPassword_Click(object sender, EventArgs e)
        {
            // The textbox may not be empty.
            if (usernameTextBox.Text != string.Empty)
            {
                // Find the user for the specified user name.
                MembershipUserCollection users = Membership.FindUsersByName(usernameTextBox.Text.Trim());

                // Exactly one match sends the email; zero shows the error. Any other count leaves
                // the page unchanged.
                if (users.Count == 0)
                {
                    PasswordErrorLabel.Visible = true;
                    return;
                }

                // Send the email.
                if (users.Count.Equals(1))
                {
                    // Get the user from the user collection.
                    MembershipUser membershipUser = users[usernameTextBox.Text.Trim()];
                    // The one portal id is used for the HTTPS lookup, the email content, the
                    // subject and the token.
                    var portalId = PortalId;

                    // Determine the host and protocol of the portal.
                    string host = Request.Url.Host;
                    string protocol = "http://";
                    using (var context = new SkylineEntities())
                    {
                        bool useHttps = context.Portals
                            .Where(p => p.PortalId == portalId)
                            .Select(p => p.HTTPS ?? false)
                            .FirstOrDefault();
                        protocol = useHttps ? "https://" : "http://";
                    }
                    
                    // Get the email content and title
                    string content = CustomEmailManager.GetEmailContent(portalId, CustomEmailManager.EmailType.ForgottenPassword);
                    string title = CustomEmailManager.GetEmailSubject(portalId, CustomEmailManager.EmailType.ForgottenPassword);

                    // Create the reset password link.
                    string userName = membershipUser.UserName;
                    // The result is either a token or one of the status strings tested below. Any
                    // other string is treated as the token.
                    string resetToken = UserManager.GetPasswordResetToken(userName, portalId);

                    if (resetToken == "user-does-not-exist" || resetToken == "unable-to-find-user")
                    {
                        PasswordErrorLabel.Text = "Username not found";
                        PasswordErrorLabel.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = true;

                        return;
                    }

                    if (resetToken == "user-not-enabled")
                    {
                        PasswordErrorLabel.Text = "Username is not enabled.";
                        PasswordErrorLabel.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = true;

                        return;
                    }

                    //I'm putting an A tag directly in the email, because I might send non HTML emails
                    string resetLink = Environment.NewLine + "<a href='" + protocol + host + "/ResetPassword.aspx?token=" + resetToken + "'>Reset Password</a>";
                    content = content.Replace("{ChangePasswordLink}", resetLink);
                    content = EmailTemplateManager.ApplyTemplateToEmail(PortalId, content);

                    string message = "";

                    // On failure, SendEmail's out message becomes the error text. On success, the
                    // recover button is hidden and the sent label and Finish button are shown.
                    if (Email.SendEmail(GetEfContext(), membershipUser.Email, title, content, PortalId, out message))
                    {
                        ForgotPasswordButton.Visible = false;

                        EmailSentLabel.Visible = true;
                        ForgotPasswordLabel.Visible = false;
                        PasswordErrorLabel.Visible = false;

                        FinishButton.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = false;
                    }
                    else
                    {
                        PasswordErrorLabel.Text = message;
                        PasswordErrorLabel.Visible = true;
                        ForgottenPasswordEmailNotSent.Visible = true;
                    }
                }
            }
        }

        protected void FinishButton_Click(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the current response after setting the
            // redirect.
            Response.Redirect("~/Login.aspx");
        }
    }
}
