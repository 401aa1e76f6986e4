/*
 * Lets an admin view and edit outgoing email settings: sender address, SMTP server, credentials,
 * port, SSL, error log and the HTML email template. These are kept either as default values, when
 * no portal is selected, or for the selected portal. showemailsettings fills the form from
 * configuration for the current PortalSelector1 choice and decides whether the SMTP panel is
 * shown; a portal change and a completed save both call it again. AdminFooter1_submit validates
 * the form, then writes each value under its email.* key to the default or portal store.
 * testEmailButton_Click sends a test message using the values currently typed in the form rather
 * than the saved ones.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_EmailSettings : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region controls
        /// <summary>
        /// Server controls declared by the page markup; the fields below give the partial class
        /// typed access to them.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hidPassword;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.Label EmailSettings;
        protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected System.Web.UI.WebControls.Label DefaultSettings;
        protected Telerik.Web.UI.RadButton uxDefault;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pnlDefaultSettings;
        protected System.Web.UI.WebControls.Label FromAddressLabel;
        protected Telerik.Web.UI.RadTextBox FromAddressTextBox;
        protected System.Web.UI.WebControls.Label uxLabelFromAddressRequired;
        protected System.Web.UI.WebControls.Label SMTPServerLabel;
        protected Telerik.Web.UI.RadTextBox SMTPServerTextBox;
        protected System.Web.UI.WebControls.Label uxLabelSMTPserverRequired;
        protected System.Web.UI.WebControls.Label SMTPServerUsernameLabel;
        protected Telerik.Web.UI.RadTextBox SMTPServerUsernameTextBox;
        protected System.Web.UI.WebControls.Label SMTPPasswordLabel;
        /// <summary>
        /// Never receives the real password from the page: showemailsettings fills it with one star
        /// per character of the stored password, and the save and test handlers treat that exact
        /// star string as "unchanged".
        /// </summary>
        protected Telerik.Web.UI.RadTextBox SMTPPasswordTextBox;
        protected System.Web.UI.WebControls.Label LabelPort;
        /// <summary>
        /// Its text may be empty; the save handler then stores 25, while the test handler passes
        /// the empty text through as typed.
        /// </summary>
        protected Telerik.Web.UI.RadNumericTextBox SMTPServerPortTextBox;
        protected System.Web.UI.WebControls.Label SMTPServerSSLCheckbox;
        protected System.Web.UI.WebControls.CheckBox UseSSL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PanelSettings;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected System.Web.UI.WebControls.Label EmaillogLabel;
        protected Telerik.Web.UI.RadTextBox EmaillogTextBox;
        protected System.Web.UI.WebControls.Label UxLabelCopyErrorsToSupport;
        protected System.Web.UI.WebControls.CheckBox CopyErrorsToSupport;
        protected System.Web.UI.WebControls.Label TestEmailLabel;
        protected Telerik.Web.UI.RadTextBox testEmail;
        protected System.Web.UI.WebControls.Label uxLabelTestEmail;
        protected System.Web.UI.WebControls.Button testEmailButton;
        protected System.Web.UI.WebControls.Label emailSentlabel;
        protected System.Web.UI.WebControls.Label emailNotSentLabel;
        protected System.Web.UI.WebControls.Label EmailTemplatePlaceHolderMissingError;
        protected System.Web.UI.WebControls.Label ErrorMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl messageDiv;
        protected System.Web.UI.WebControls.Label EmailTemplateLabel;
        protected System.Web.UI.WebControls.LinkButton ExpandLinkButton;
        protected System.Web.UI.WebControls.LinkButton CollapseLinkButton;
        protected System.Web.UI.WebControls.Label EmailTemplateDescription;
        protected System.Web.UI.WebControls.Label PlaceHolderDescriptionLabel;
        protected System.Web.UI.WebControls.Label PlaceHolderLabel;
        protected Telerik.Web.UI.RadEditor EmailTemplateEditor;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EmailTemplatePanel;
        protected System.Web.UI.UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.HyperLink CustomEmailsLink;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        #endregion controls

        #region properties area
        /// <summary>
        /// Casts the request's profile and application objects to the site's generated types; any
        /// other runtime type makes the cast throw.
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Hides the base Master property so the page sees the master as MasterPage without a cast
        /// at each use.
        /// </summary>
        public new MasterPage Master
        {
            get { return ((MasterPage)base.Master); }
        }

        #endregion properties area

        #region local fields
        /// <summary>
        /// Marker that every saved template must contain, checked on save. It is also placed in the
        /// editor as the whole template when the portal has none stored, so an untouched editor
        /// passes that check.
        /// </summary>
        private string EmailBodyPlaceHolder = Zalrivex.Skyline.BusinessLayer.Email.BodyTextPlaceHolder;
        #endregion local fields
		
        /// <summary>
        /// Sets the base page's two access flags for hosts and portal admins, after base.OnInit has
        /// run.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }//protected override void OnInit(System.EventArgs e)

        /// <summary>
        /// Save path: clears the required-field labels, collects and validates the SMTP values,
        /// checks the template, stores the template and then each setting, and finally reloads the
        /// form. Any early return happens before anything is written.
        /// </summary>
        private void AdminFooter1_submit(object sender, Zalrivex.Skyline.Web.Controls.submitEventArgs e)
        {
            string emailTemplate = string.Empty;
            string fromAddress = string.Empty;
            string smtpServerAddress = string.Empty;
            string smtpServerUserName = string.Empty;
            string smtpServerPwd = string.Empty;
            string smtpServerPort = string.Empty;

            // validation
            uxLabelSMTPserverRequired.Visible = false;
            // Only one of the two fields filled is rejected. Both empty passes and stores empty
            // values, which showemailsettings later reads as "no portal-specific SMTP settings"
            // for a non-host.
            uxLabelFromAddressRequired.Visible = false;

            // load parameters from the textboxes
            if (PanelSettings.Visible)
            {
                // When PanelSettings is hidden, this block is skipped and the SMTP strings stay
                // empty, so the save below writes empty sender, server, user name and password.
                if (SMTPServerTextBox.Text != string.Empty && FromAddressTextBox.Text == string.Empty)
                {
                    uxLabelFromAddressRequired.Visible = true;
                    return;
                }
                else if (FromAddressTextBox.Text != string.Empty && SMTPServerTextBox.Text == string.Empty)
                {
                    uxLabelSMTPserverRequired.Visible = true;
                    return;
                }

                fromAddress = FromAddressTextBox.Text;
                smtpServerAddress = SMTPServerTextBox.Text;
                smtpServerUserName = SMTPServerUsernameTextBox.Text;

                // the control shows the stored password as stars (the password stays on the server): left so, the stored one is kept
                string storedPwd = StoredSmtpPassword();
                // Example: a stored password "secret" gives the mask "******". If the box still
                // holds exactly that, the stored password is written back; any other text,
                // including a shorter or longer star string, becomes the new password.
                string pwd = new String('*', storedPwd.Length);

                smtpServerPwd = (SMTPPasswordTextBox.Text == pwd) ? storedPwd : SMTPPasswordTextBox.Text;
            }
            // An empty port box is saved as the SMTP default port 25; any other text is stored
            // unchecked.
            if (SMTPServerPortTextBox.Text == string.Empty)
            {
                smtpServerPort = "25";
            }
            else
            {
                smtpServerPort = SMTPServerPortTextBox.Text;
            }
           
            // Stored as "True" or "False" from bool.ToString, which matches the "True" comparison
            // used when loading.
            string useSSL = this.UseSSL.Checked.ToString();

            // save version to config_common_values or config_xx values
            
            emailTemplate = EmailTemplateEditor.Html;
            // Plain substring test on the editor HTML. Without the marker, the error label is
            // shown and neither the template nor any setting is saved.
            if (!emailTemplate.Contains(EmailBodyPlaceHolder))
            {
                EmailTemplatePlaceHolderMissingError.Visible = true;
                return;
            }
            // The template is saved for the selected portal, or as default when Selected has no
            // value, before the other settings are written.
            Zalrivex.Skyline.BusinessLayer.EmailTemplateManager.SaveEmailTemplate(emailTemplate, PortalSelector1.Selected);

            // No selected portal means the default (common) values; otherwise every key is written
            // for the portal's Guid. new Guid throws if the selected value's text is not in Guid
            // form.
            if (!PortalSelector1.Selected.HasValue)
            {
                // update to config_common_values
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(fromAddress, "email.fromaddress");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(smtpServerAddress, "email.smtpserver");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(smtpServerUserName, "email.smtpusername");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(smtpServerPwd, "email.smtppassword");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(smtpServerPort, "email.smtpport");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(useSSL, "email.usessl");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(EmaillogTextBox.Text, "email.errorlog");
                // The flag is stored as the literal "True" or "False", the same strings
                // showemailsettings compares against.
                if (CopyErrorsToSupport.Checked)
                {
                    Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update("True", "email.copyerrorlogfilestoePrintSupport");
                }

                else
                {
                    Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update("False", "email.copyerrorlogfilestoePrintSupport");
                }
            }
            else
            {
                //update to config_xx values
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), fromAddress, "email.fromaddress");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), smtpServerAddress, "email.smtpserver");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), smtpServerUserName, "email.smtpusername");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), smtpServerPwd, "email.smtppassword");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), smtpServerPort, "email.smtpport");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), useSSL, "email.usessl");
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), EmaillogTextBox.Text, "email.errorlog");
                if (CopyErrorsToSupport.Checked)
                {
                    Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), "True", "email.copyerrorlogfilestoePrintSupport");
                }
                else
                {
                    Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), "False", "email.copyerrorlogfilestoePrintSupport");
                }
            }

            // Only a portal save is followed by these three ConfigManager calls on that portal's
            // Guid, in this order; the default branch makes none.
            if (PortalSelector1.Selected.HasValue)
            {
                var configManager = new ConfigManager(new Guid(PortalSelector1.Selected.ToString()));
                configManager.updateproperties();
                configManager.refreshmemoryblockfromdatabase();
                configManager.updateproperties();
            }

            // Reloads the form from what was just stored, which also re-masks the password and
            // resets the message labels before the alert is shown.
            this.showemailsettings();

            ShowMessageBox(Zalrivex.Skyline.Translations.Website.Emailsettingshasbeensaved, Zalrivex.Skyline.Translations.Website.EmailSettings);					
        }

        /// <summary>
        /// Sends a test message with the form's current values without saving them. Each failed
        /// check shows one label and returns, so only the first missing field is reported per
        /// click.
        /// </summary>
        protected void testEmailButton_Click(object sender, EventArgs e)
        {
            // validation
            if ((PanelSettings.Visible) && (SMTPServerTextBox.Text == string.Empty))
            {
                uxLabelSMTPserverRequired.Visible = true;
                return;
            }
            // The server and sender checks apply only while PanelSettings is shown; the test
            // address is always required.
            if ((PanelSettings.Visible) && (FromAddressTextBox.Text == string.Empty))
            {
                uxLabelFromAddressRequired.Visible = true;
                return;
            }
            if (testEmail.Text == string.Empty)
            {
                uxLabelTestEmail.Visible = true;
                return;
            }
            // Reached only after every check passes, so all three required labels are cleared
            // together and the message area is shown for the result.
            uxLabelSMTPserverRequired.Visible = false;
            uxLabelFromAddressRequired.Visible = false;
            uxLabelTestEmail.Visible = false;
            messageDiv.Visible = true;

            string fromAddress = FromAddressTextBox.Text;
            string smtpServerAddress = SMTPServerTextBox.Text;
            string smtpServerUserName = SMTPServerUsernameTextBox.Text;

            // the control shows the stored password as stars (the password stays on the server): left so, the stored one is used
            string storedPwd = StoredSmtpPassword();
            string pwd = new String('*', storedPwd.Length);
            // Same mask rule as the save path: an unchanged star string means the stored password
            // for the selected portal, or the default one.
            string smtpServerPwd = (SMTPPasswordTextBox.Text == pwd) ? storedPwd : SMTPPasswordTextBox.Text;

            // Unlike the save path there is no fallback to 25 here; the port text goes to
            // SendTestEmail as typed.
            string smtpServerPort = SMTPServerPortTextBox.Text;
            string useSSL = this.UseSSL.Checked.ToString();
            string toAddresses = testEmail.Text;
            string ErrorType = string.Empty;
            string ErrorDescription = string.Empty;
            ErrorMessage.Text = string.Empty;


            // The context is passed into SendTestEmail.
            SkylineEntities entities = GetEfContext();            
            try
            {
                // The {PortalURL} token in the translated test body is replaced with the host name
                // of the current request, then the selected portal's template is applied around
                // the body.
                string emailBody = Zalrivex.Skyline.Translations.Emails.TestEmailBody.Replace("{PortalURL}", Request.Url.Host);
                emailBody = Zalrivex.Skyline.BusinessLayer.EmailTemplateManager.ApplyTemplateToEmail(PortalSelector1.Selected, emailBody);
               
                // PanelSettings.Visible can only be false if the portalAdmin has not set up any settings
               // so we do not need to take into consideration that the user selects a diifferent portal
                if (!PanelSettings.Visible)
                {
                    smtpServerAddress = string.Empty;
                }

                // Returns true on success; on failure the two out values carry a short error type
                // and a longer description, shown in separate labels.
                if (Zalrivex.Skyline.BusinessLayer.Email.SendTestEmail(entities, toAddresses, fromAddress, Zalrivex.Skyline.Translations.Emails.TestEmailSubject, emailBody, true, smtpServerAddress, smtpServerUserName,
                    smtpServerPwd, useSSL, smtpServerPort, out ErrorType, out ErrorDescription))
                {
                    emailSentlabel.Visible = true;
                    emailNotSentLabel.Visible = false;
                    ErrorMessage.Text = string.Empty;
                    ErrorMessage.Visible = false;
                }
                else
                {
                    //if email could not be sent -  ErrorType contain the error message

                    emailNotSentLabel.Text = ErrorType;
                    // The detailed description appears only in ErrorMessage, below the short error
                    // shown in emailNotSentLabel.
                    emailNotSentLabel.Visible = true;
                    ErrorMessage.Text = ErrorDescription;
                    ErrorMessage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                 // An exception from building or sending the message shows its message; the full
                 // inner exception text is shown only when one exists.
                 emailNotSentLabel.Text = ex.Message;
                 if (ex.InnerException != null)
                 {
                     ErrorMessage.Text = ex.InnerException.ToString();
                     ErrorMessage.Visible = true;
                 }
                 emailNotSentLabel.Visible = true;
                 emailSentlabel.Visible = false;  
            }
           
            
        }

        /// <summary>
        /// Resets all result and error labels, then decides whether the SMTP panel is visible. Host
        /// users always see it. Other users see it only when the current portal (base.PortalId, not
        /// the selector) has an SMTP server configured, and the uxDefault button is set to match.
        /// The template and field values are then loaded for PortalSelector1's choice.
        /// </summary>
        private void showemailsettings()
        {
            emailSentlabel.Visible = false;
            emailNotSentLabel.Visible = false;
            EmailTemplatePlaceHolderMissingError.Visible = false;
            ErrorMessage.Visible = false;
            messageDiv.Visible = false;
            if (Zalrivex.Skyline.BusinessLayer.UserManager.IsHost(BasePage.CurrentUserName, base.ApplicationName, base.PortalId))
            {
                PanelSettings.Visible = true;
            }
            else
            {
                // An empty or missing server value is treated as "portal uses the default
                // settings": the panel is hidden and the button offers a switch to portal-specific
                // settings.
                string smtpServerAddress = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.smtpserver", base.PortalId);
                if (string.IsNullOrEmpty(smtpServerAddress))
                {
                    PanelSettings.Visible = false;
                    uxDefault.Checked = false;
                    uxDefault.Text = Zalrivex.Skyline.Translations.Website.SwitchToPortalSpecificSettings;
                }
                else
                {
                    PanelSettings.Visible = true;
                    uxDefault.Checked = true;
                    uxDefault.Text = Zalrivex.Skyline.Translations.Website.SwitchToDefaultSetting;
                }
            }

            // An empty stored template is replaced by the bare placeholder so the editor always
            // holds a template the save check accepts.
            string template = Zalrivex.Skyline.BusinessLayer.EmailTemplateManager.GetEmailTemplateByPortal(PortalSelector1.Selected);
            if (template == string.Empty)
            {
                EmailTemplateEditor.Html = EmailBodyPlaceHolder;
            }
            else
            {
                EmailTemplateEditor.Html = template;
            }

            // if master - load default from table config_common_values
            string useSslValue;
            int pwdLen;
            // Default values are read with GetDefaultValue and the method returns early; otherwise
            // the same fields are read with GetValue for the selected portal's Guid.
            if (!PortalSelector1.Selected.HasValue)
            {
                FromAddressTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.fromaddress");
                SMTPServerTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.smtpserver");
                SMTPServerUsernameTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.smtpusername");
                pwdLen = StoredSmtpPassword().Length;
                // Only the length of the stored password reaches the page, as a run of stars; an
                // empty stored password leaves the box empty.
                SMTPPasswordTextBox.Text = new string('*', pwdLen);
                SMTPServerPortTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.smtpport");
                useSslValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.usessl");
                // Only the exact string "True" checks the box; any other stored value, or none,
                // leaves it unchecked.
                UseSSL.Checked = Convert.ToBoolean(useSslValue == "True");
                EmaillogTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.errorlog");
                CopyErrorsToSupport.Checked = (Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.copyerrorlogfilestoePrintSupport") == "True") ? true : false;;
                return;
            }// if (PortalSelector1.Selected == null)

            // load from table config_xx
            FromAddressTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.fromaddress", new Guid(PortalSelector1.Selected.ToString()));
            // Each lookup parses the selected value into a Guid again; the portal branch fills the
            // same fields as the default branch above.
            SMTPServerTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.smtpserver", new Guid(PortalSelector1.Selected.ToString()));
            SMTPServerUsernameTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.smtpusername", new Guid(PortalSelector1.Selected.ToString()));
            pwdLen = StoredSmtpPassword().Length;
            SMTPPasswordTextBox.Text = new string('*', pwdLen);
            SMTPServerPortTextBox.Text = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.smtpport", new Guid(PortalSelector1.Selected.ToString()));
            useSslValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.usessl", new Guid(PortalSelector1.Selected.ToString()));
            UseSSL.Checked = Convert.ToBoolean(useSslValue == "True");
            CopyErrorsToSupport.Checked = ((Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.copyerrorlogfilestoePrintSupport", new Guid(PortalSelector1.Selected.ToString())) == "True") ? true : false);;
        }

        /// <summary>
        /// Reloads every field for the newly selected portal, so unsaved edits in the form are
        /// replaced.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            this.showemailsettings();
        }

        /// <summary>
        /// Sets the template-section texts, the placeholder-missing error and the custom-emails
        /// link from the translation resources.
        /// </summary>
        void Translate()
        {

            EmailTemplateLabel.Text = Zalrivex.Skyline.Translations.Website.EmailTemplate;
            ExpandLinkButton.Text = Zalrivex.Skyline.Translations.Website.ShowEmailTemplate;
            CollapseLinkButton.Text = Zalrivex.Skyline.Translations.Website.HideEmailTemplate;
            EmailTemplateDescription.Text = Zalrivex.Skyline.Translations.Website.EmailTemplateDescription;
            PlaceHolderDescriptionLabel.Text = Zalrivex.Skyline.Translations.Website.Placeholder;
            EmailTemplatePlaceHolderMissingError.Text = Zalrivex.Skyline.Translations.Website.EmailTemplatePlaceHolderMissingError;
            CustomEmailsLink.Text = Zalrivex.Skyline.Translations.Website.SetupCustomEmails;
        }

        /// <summary>
        /// Expand and collapse only toggle the template panel's visibility; the editor content is
        /// kept either way.
        /// </summary>
        protected void ExpandLinkButton_Click(object sender, EventArgs e)
        {
            EmailTemplatePanel.Visible = true;
        }

        protected void CollapseLinkButton_Click(object sender, EventArgs e)
        {
            EmailTemplatePanel.Visible = false;
        }

        /// <summary>
        /// Flips the button's checked state itself and shows the SMTP panel only when checked. The
        /// text then names the opposite mode, which the next click switches to.
        /// </summary>
        protected void uxDefault_Click(object sender, EventArgs e)
        {
            uxDefault.Checked = !uxDefault.Checked;
            uxDefault.Text = (uxDefault.Checked) ? Zalrivex.Skyline.Translations.Website.SwitchToDefaultSetting : Zalrivex.Skyline.Translations.Website.SwitchToPortalSpecificSettings;
            PanelSettings.Visible = uxDefault.Checked;
        }

        /// <summary>
        /// Shows the SMTP panel without changing uxDefault's state or text.
        /// </summary>
        protected void uxPortal_Click(object sender, EventArgs e)
        {
            PanelSettings.Visible = true;
        }

        #region private methods

        /// <summary>
        /// Shows the message as a browser alert through RadAjaxPanel1.
        /// </summary>
        private void ShowMessageBox(string message, string title)
        {
            RadAjaxPanel1.Alert(message);
        }

        // the stored SMTP password of the selected portal (or the default one when none is selected)
        private string StoredSmtpPassword()
        {
            // A null lookup becomes an empty string, so callers can always take Length and compare
            // against the star mask.
            return (PortalSelector1.Selected.HasValue
                ? Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("email.smtppassword", new Guid(PortalSelector1.Selected.ToString()))
                : Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetDefaultValue("email.smtppassword")) ?? string.Empty;
        }
        #endregion private methods
    }
}
