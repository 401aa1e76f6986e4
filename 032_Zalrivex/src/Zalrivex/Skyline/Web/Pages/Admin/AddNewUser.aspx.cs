/*
 * Lets a host or portal administrator create a user account for a chosen portal through a
 * CreateUserWizard, then optionally e-mails the new user a message built from that portal's
 * registration template. On first view, and whenever the portal selector changes, the portal's id
 * and name are stored in ViewState and a hidden field, and the template's subject and body are
 * loaded into editable controls. After the wizard creates the account,
 * CreateUserWizard1_CreatedUser reads it back, registers it with UserManager under the right
 * application, and calls sendemail if the wizard's checkbox is ticked. sendemail fills the
 * placeholders in the edited text and picks the sending portal from the stored state.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Web;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Security.Cryptography;
using Zalrivex.Skyline.Web.Pages;
using Global = Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Translations;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library.Debugging;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// 
    /// Code behind class for AddNewUser.aspx
    /// 
    public class AddNewUser : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        /// <summary>
        /// Carries the selected portal id across postbacks; ContinueButton_Click builds its
        /// redirect from it, and sendemail uses it as a fallback and as the sending portal.
        /// </summary>
        protected HiddenField hfPortalId;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected CreateUserWizardStep step1;
        protected CompleteWizardStep CompleteWizardStep1;
        protected CreateUserWizard CreateUserWizard1;
        protected System.Web.UI.WebControls.Label uxLabelEmailSent;
        protected System.Web.UI.WebControls.Label UxLabelSubject;
        protected RadTextBox UxTextboxSubject;
        protected System.Web.UI.WebControls.Label UxLabelBody;
        protected RadEditor UxEditor;
        protected RadButton UxButtonEditEmail;
        protected Panel PanelEmailDetails;

        #endregion

        #region Properties

        /// 
        /// The Profile object for the current logged-in user.
        /// 
        protected new ProfileCommon Profile
        {
            get
            {
                // Each cast throws InvalidCastException if the runtime object is of another type;
                // the two properties below work the same way.
                return (ProfileCommon)Context.Profile;
            }
        }
        /// 
        /// The HttpApplication object for the current page.
        /// 
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// 
        /// The MasterPage object for the current page, if defined.
        /// 
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }
        #endregion
        public static string ValidationGroup = "Yes";

        #region Event Handlers
        /// 
        /// OnInit method.
        /// 
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        
        /// 
        /// The first view shows the portal the query names (portalid) as if chosen in the selector.
        /// 
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Only the first request runs this. On postbacks the ViewState values, the hidden
            // field and the edited subject and body are kept rather than reloaded, so the admin's
            // edits to the template survive.
            if (!IsPostBack)
                PortalSelector_OnSelectionChanged(PortalSelector1, new SelectionChangedEventArgs(PortalSelector1.Selected));
        }

        /// 
        /// Raised after
        /// the control on the AddNewUser page has been pre-rendered.
        /// 
        protected void CreateUserWizard1_PreRender(object sender, EventArgs e)
        {
        }

        /// 
        /// Raised by
        /// the control on the AddNewUser page after the user account is successfully created.
        /// 
        protected void CreateUserWizard1_CreatedUser(object sender, EventArgs e)
        {
            // Reads the just-created account back by the wizard's user name; passing true marks
            // the user as online. The provider must key users by Guid, or the cast below throws.
            MembershipUser user = (MembershipUser)CurrentMembershipProvider.GetUser(CreateUserWizard1.UserName, true);
            Guid id = (Guid)user.ProviderUserKey;

            DateTime firstLoginDate;

            // If reading LastLoginDate throws, the new account is deleted again, an error is
            // shown, and both setup and e-mail are skipped.
            try
            {
                firstLoginDate = user.LastLoginDate;
                Logging.DebugLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "First Login Date = " + firstLoginDate.ToString());
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "Unable to get login date for urserName " + CreateUserWizard1.UserName);
                Logging.ErrorLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "Error message = " + ex.Message);

                string errorMessage = string.Empty;
                // The delete has its own try, so a failure there is only logged; errorMessage
                // stays empty if GetUserId throws before DeleteUser returns.
                try
                {
                    Guid userId = UserManager.GetUserId(CreateUserWizard1.UserName, base.ApplicationName);
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "userId = " + userId);
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.DeleteUser");
                    errorMessage = UserManager.DeleteUser(GetEfContext(), userId);
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                }
                catch (Exception exception)
                {
                    Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                    Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "exception = " + exception.Message);
                }

                uxLabelEmailSent.Visible = true;
                uxLabelEmailSent.Text = "There was a problem creating this user. Please try again";
                uxLabelEmailSent.ForeColor = Color.Red;

                return;
            }

            // Hosts register the user under the application of the portal picked in
            // PortalSelector1, while portal admins use the page's own ApplicationName whatever the
            // selector shows.
            if (Global.IsHost())
            {                
                UserManager.SetupNewUser(user.UserName, id, PortalSelector1.ApplicationName);                
            }
            else
            {
                UserManager.SetupNewUser(user.UserName, id, base.ApplicationName);

            }

            // The checkbox is part of the wizard step's template, so it is found by ID; the
            // template must contain a CheckBox named emailnewuser or this check throws.
            CheckBox newUserCheckbox = this.step1.ContentTemplateContainer.FindControl("emailnewuser") as CheckBox;
            if (newUserCheckbox.Checked == true)
            {
                sendemail();
            }
        }

        protected Guid SelectedPortalId
        {
            // Selected is read through ToString, so it must hold a GUID value; anything else
            // throws FormatException.
            get { return new Guid(PortalSelector1.Selected.ToString()); }
        }

        protected void PortalSelector_OnSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            PortalEntity p = PortalManager.GetPortal(SelectedPortalId);
            // PId and PName stay in ViewState, so sendemail, which runs on the wizard's postback,
            // can still tell which portal was chosen.
            ViewState["PId"] = p.PortalId.ToString();
            ViewState["PName"] = p.PortalName;
            ApplicationManager.SetTempApplicationName(p.ApplicationName);
            hfPortalId.Value = p.PortalId.ToString();

            // The new user's e-mail is the portal's own (Admin -> Custom e-mails, to new users).
            var email = Zalrivex.Skyline.DatabaseLayer.Helpers.UserHelper.GetSystemEmail(p.PortalId, (int)CustomEmailManager.EmailType.RegisterUser, GetEfContext());
            // Because the template goes into editable controls, sendemail sends whatever the admin
            // changed here rather than the stored text.
            UxTextboxSubject.Text = email.EmailSubject;
            UxEditor.Content = email.EmailContent;
        }

        protected void ContinueButton_Click(Object sender, EventArgs e)
        {            
            string portalId = hfPortalId.Value;
            // Starts a fresh GET of this page with the same portal in the query string, so a new
            // wizard opens on that portal.
            Response.Redirect("~/Admin/AddNewUser.aspx?portalid=" + portalId);
        }        

        protected void generatepasswordimgbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }

        public void sendemail()
        {
            string body = string.Empty;
            string subject = string.Empty;
            string portalName = string.Empty;

            // The portal name comes from ViewState, then from a lookup by the hidden field's id,
            // and stays empty if neither is set.
            if (ViewState["PName"] != null)
            {
                portalName = ViewState["PName"].ToString();
            }
            else if (!string.IsNullOrEmpty(hfPortalId.Value))
            {
                Guid portalId = new Guid(hfPortalId.Value);
                PortalEntity p = PortalManager.GetPortal(portalId);
                portalName = p.PortalName;
            }

            string url = "";
            // Portal admins always get their own portal's URL. Hosts use the ViewState portal,
            // then the hidden field, and otherwise url stays empty.
            if (!Global.IsHost())
            {
                url = WebsiteManager.GetWebsiteUrl(base.PortalId);
            }
            else if (ViewState["PId"] != null)
            {
                url = WebsiteManager.GetWebsiteUrl(new Guid(ViewState["PId"].ToString()));
            }
            else if (!string.IsNullOrEmpty(hfPortalId.Value))
            {
                Guid portalId = new Guid(hfPortalId.Value);
                url = WebsiteManager.GetWebsiteUrl(new Guid(hfPortalId.Value));
            }

            // The wizard's text boxes are found by ID in the step template; their current values
            // supply the user name, the plain password and the recipient address.
            RadTextBox newUserPassword = this.step1.ContentTemplateContainer.FindControl("Password") as RadTextBox;
            RadTextBox newUSername = this.step1.ContentTemplateContainer.FindControl("UserName") as RadTextBox;
            RadTextBox receiptEmail = this.step1.ContentTemplateContainer.FindControl("Email") as RadTextBox;

            subject = UxTextboxSubject.Text;
            // Each placeholder is replaced wherever it occurs. For example, the subject "Welcome
            // to {portal_name}" with portal North becomes "Welcome to North". Replace is
            // case-sensitive, so {Portal_Name} is left untouched.
            subject = subject.Replace("{portal_name}", portalName);
            subject = subject.Replace("{url}", url);
            subject = subject.Replace("{username}", newUSername.Text);
            subject = subject.Replace("{password}", newUserPassword.Text);

            body = UxEditor.Content;
            body = body.Replace("{portal_name}", portalName);
            body = body.Replace("{url}", url);
            body = body.Replace("{username}", newUSername.Text);
            body = body.Replace("{password}", newUserPassword.Text);
            // %7B and %7D are URL-encoded braces, so a {url} placeholder that was encoded inside a
            // link's address is also replaced.
            body = body.Replace("%7Burl%7D", url);

            ConfigManager config = null;
            Guid associated = Guid.Empty;
            // A ViewState portal builds the ConfigManager from PId and takes the sending portal
            // from the hidden field; without PId, the hidden field supplies both.
            if (ViewState["PId"] != null)
            {
                config = new ConfigManager(new Guid(ViewState["PId"].ToString()));
                config.updateproperties();
                if (!string.IsNullOrEmpty(hfPortalId.Value))
                    associated = new Guid(hfPortalId.Value);
            }
            else if(!string.IsNullOrEmpty(hfPortalId.Value))
            {
                associated = new Guid(hfPortalId.Value);
                config = new ConfigManager(associated); 
                config.updateproperties();              
            }

            // Portal admins with no stored portal fall back to their own PortalId, while a host
            // with neither value keeps Guid.Empty.
            if (associated == Guid.Empty && !Global.IsHost())
            {
                associated = base.PortalId;
                config = new ConfigManager(associated);
                config.updateproperties();
            }

            string message = string.Empty;
            // While associated is Guid.Empty, the && skips SendEmail, so the failure branch runs
            // with an empty message.
            if (associated != Guid.Empty && Email.SendEmail(GetEfContext(), receiptEmail.Text, subject, body, associated, out message))
            {
                uxLabelEmailSent.Visible = true;
                uxLabelEmailSent.Text = Translations.Website.EmailSentToNewUser;
                uxLabelEmailSent.ForeColor = Color.Black;
            }
            else
            {
                uxLabelEmailSent.Visible = true;
                uxLabelEmailSent.Text = Translations.Website.EmailNotSentToNewUser;
                uxLabelEmailSent.ForeColor = Color.Red;
                ShowMessageBox(Translations.Website.EmailError + "\n" + message, Common.Error);
            }

        }

        protected void uxRadButtonPassword_Click(object sender, EventArgs e)
        {
            RadTextBox NewUserPassword = this.step1.ContentTemplateContainer.FindControl("Password") as RadTextBox;
            RadTextBox ConfirmUserPassword = this.step1.ContentTemplateContainer.FindControl("ConfirmPassword") as RadTextBox;

            // Both password boxes receive the same generated value, so the two fields match.
            string newPassword = RandomPassword.Generate();
            NewUserPassword.Text = newPassword;
            ConfirmUserPassword.Text = newPassword;
        }

        public void ShowMessageBox(string message, string title)
        {
            Page page = HttpContext.Current.Handler as Page;
            // JavaScriptStringEncode escapes quotes and newlines, so the message stays inside the
            // script's string literal. The fixed key means only one alert is registered per
            // request.
            page.RegisterStartupScript("key2", "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
        }

        protected void UxButtonEditEmail_Click(object sender, EventArgs e)
        {
            // Opens the custom e-mails page, where the registration template loaded above is
            // maintained.
            Response.Redirect("~/Admin/CustomEmails.aspx");
        }

        #endregion
    }
}
