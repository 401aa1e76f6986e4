/*
 * Handles a forgotten-password request for the current portal. On load it translates the labels
 * and, on the first request only, makes a key press in the username box call the client-side
 * doButtonClick with the recover button's ID. On click it looks up the typed name in membership,
 * asks for a reset token, builds a reset link whose scheme follows the portal's HTTPS setting, and
 * emails it using the portal's reset-password template. A sent email hides the form and shows the
 * finish button, which returns to the login page; a failure shows the error label with the
 * not-sent notice.
 */
namespace Zalrivex.Skyline.Web.Pages
{
	using System;
	using System.Linq;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI.WebControls;

	using Zalrivex.Skyline.BusinessLayer;
	using Zalrivex.Skyline.Translations;
	using Telerik.Web.UI;

	public partial class Forgotpassword : BasePage, IRequiresSessionState
	{
		protected Label forgottenPasswordTitle;
		protected RadTextBox usernameTextBox;
		protected RequiredFieldValidator TextBoxRequiredFieldValidator;
		protected Label PasswordErrorLabel;
		protected Label ForgotPasswordLabel;
        protected Label EmailSentLabel;
		protected Label ForgottenPasswordEmailNotSent;

        protected Button ForgotPasswordButton;
        protected Button FinishButton;

		/// <summary>
		/// Gets the Profile object for the current user. This property will return an instance of the
		/// ProfileCommon class which is dynamically generated and contains properties based on the
		/// anonymousProfile element in the Web.config file.
		/// </summary>
		protected new ProfileCommon Profile
		{
			get
			{
				return this.Context.Profile as ProfileCommon;
			}
		}

		/// <summary>
		/// Gets the ASP.NET application instance for the current request.
		/// The name of this property matches the text 'Inherits="..."' of global.asax file.
		/// </summary>
		/// <value>The ASP.NET application instance.</value>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return this.Context.ApplicationInstance as ASP.global_asax;
			}
		}

		/// <summary>
		/// Gets the Master Page for this Page.
		/// </summary>
		public new MasterPage Master
		{
			get { return (MasterPage)base.Master; }
		}

		protected override void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				this.usernameTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + this.ForgotPasswordButton.ClientID + "',event)");
			}
			base.Page_Load(sender, e);
			this.Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

			// update english labels with translations
			this.forgottenPasswordTitle.Text = Website.forgottenPasswordTitle;
			this.PasswordErrorLabel.Text = Website.UserNameNotFound;
            this.EmailSentLabel.Text = Website.PasswordRequestEmailSentLabel;
            this.ForgotPasswordButton.Text = Website.RecoverPassword;
            this.ForgottenPasswordEmailNotSent.Text = Website.ForgottenPasswordEmailNotSent;
			this.TextBoxRequiredFieldValidator.ErrorMessage = Common.Required;
		}

		protected void ButtonForgotPassword_Click(object sender, EventArgs e)
		{
			// An empty box does nothing; the name is trimmed before each lookup, so surrounding
			// spaces do not affect the match.
			if (this.usernameTextBox.Text != string.Empty)
			{
				MembershipUserCollection users = Membership.FindUsersByName(this.usernameTextBox.Text.Trim());

				// When more than one user is returned, neither branch runs and the page shows no
				// message.
				if (users.Count == 0)
				{
					this.PasswordErrorLabel.Visible = true;
				}
				else if (users.Count.Equals(1))
				{
					// The single user is fetched again from the collection by the trimmed name,
					// and its stored user name and email are used from here on.
					MembershipUser currentUser = users[this.usernameTextBox.Text.Trim()];

					Guid portalId = this.PortalId;
					string currentUrl = this.Request.Url.Host;

					string protocol = "http://";
					using (Zalrivex.Skyline.EntityFramework.SkylineEntities context = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
					{
						// Both a portal whose HTTPS flag is null and a portal id with no row give
						// false here, so the link falls back to http.
						bool httpsEnabled = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.HTTPS ?? false).FirstOrDefault();
						protocol = httpsEnabled ? "https://" : "http://";
					}

					string emailBody = CustomEmailManager.GetEmailContent(portalId, CustomEmailManager.EmailType.ResetPassword);
					string emailSubject = CustomEmailManager.GetEmailSubject(portalId, CustomEmailManager.EmailType.ResetPassword);
					string username = currentUser.UserName;
					string resetToken = UserManager.GetPasswordResetToken(username, portalId);
					// On failure the token call returns one of these marker strings instead of a
					// token; each one stops before any email is built.
					if (resetToken == "user-does-not-exist" || resetToken == "unable-to-find-user")
					{
						this.PasswordErrorLabel.Text = "Username not found";
						this.PasswordErrorLabel.Visible = true;
						this.ForgottenPasswordEmailNotSent.Visible = true;
						return;
					}
					if (resetToken == "user-not-enabled")
					{
						this.PasswordErrorLabel.Text = "Username is not enabled.";
						this.PasswordErrorLabel.Visible = true;
						this.ForgottenPasswordEmailNotSent.Visible = true;
						return;
					}

					// The link goes into the body's {ChangePasswordLink} placeholder before the
					// portal template wraps it, so the link only appears if the custom body
					// contains that placeholder.
					string link = Environment.NewLine + "<a href='" + protocol + currentUrl + "/ResetPassword.aspx?token=" + resetToken + "'>Reset Password</a>";

					emailBody = emailBody.Replace("{ChangePasswordLink}", link);
					emailBody = EmailTemplateManager.ApplyTemplateToEmail(this.PortalId, emailBody);
					string errorMessage = string.Empty;

					// SendEmail reports failure through its return value and fills errorMessage,
					// which is then shown in the error label.
					if (Email.SendEmail(this.GetEfContext(), currentUser.Email, emailSubject, emailBody, this.PortalId, out errorMessage))
					{
						this.ForgotPasswordButton.Visible = false;
						this.EmailSentLabel.Visible = true;
						this.ForgotPasswordLabel.Visible = false;
						this.PasswordErrorLabel.Visible = false;
                        this.FinishButton.Visible = true;
						this.ForgottenPasswordEmailNotSent.Visible = false;
						return;
					}
					this.PasswordErrorLabel.Text = errorMessage;
					this.PasswordErrorLabel.Visible = true;
					this.ForgottenPasswordEmailNotSent.Visible = true;
				}
			}
		}

		protected void FinishButton_Click(object sender, EventArgs e)
		{
			this.Response.Redirect("~/Login.aspx");
		}
	}
}
