/*
 * Lets hosts and portal admins view and edit the subject and body of the emails the system sends
 * for the selected portal. The grid's NeedDataSource event builds an in-memory DataTable with one
 * row per listed email type. Each row takes stored text where it exists and translated defaults
 * for some types. Changing the portal selector rebinds the grid and so rebuilds those rows. On
 * update, the edited subject and content are checked for the placeholders their type requires
 * before CustomEmailManager saves them. The account-validation email gets extra handling: its
 * activation-button token is expanded for display, its edit form lists portal URLs with the
 * configured one marked, it can be reset to defaults, and a test copy can be sent.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Data;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework.Helpers;
using EntityFramework = Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_CustomEmails : AdminBasePage
    {
        /// <summary>
        /// HTML link that replaces the {activateButton} token. Its own {activationUrl} token is
        /// filled in only by the TestEmail command, so in the grid it stays as literal text.
        /// </summary>
        private const string activateButton = "<a href='{activationUrl}'>Activate </a>";

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Lets host users and portal administrators use this page; both flags are set after
            // base.OnInit has run.
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        protected override void Page_Load(object sender, EventArgs e)
        {            
            base.Page_Load(sender, e);
            // Translate runs on every load, postbacks included, and Page_Load comes before control
            // event handlers. So the error labels already carry translated text when an update
            // handler makes them visible.
            Translate();
        }
        
        #region Properties        
        protected Guid SelectedPortalId
        {
            get
            {
                // Reads the portal selector's current value as text and parses it into a Guid; the
                // Guid constructor throws if that text is not in a Guid format.
                return new Guid(this.PortalSelector1.Selected.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Builds the grid rows in a fixed order, one per email type. Quote, password and
        /// zero-price emails come from CustomEmailManager, where IsNew on the returned entity means
        /// nothing is stored yet, so translated default text is used instead. The account-status,
        /// registration and validation emails come from UserHelper.GetSystemEmail. The table is
        /// only assigned as DataSource; the grid does the binding itself.
        /// </summary>
        private void PopulateCustomEmails(Guid selectedPortalId)
        {
            DataTable customEmails = GetDataTable();

            CustomEmailEntity customEmail = CustomEmailManager.GetEmailByType(this.PortalSelector1.Selected.Value, CustomEmailManager.EmailType.CustomerNewQuote);
            CustomEmailEntity goToPageToChangePassword = CustomEmailManager.GetEmailByType(this.PortalSelector1.Selected.Value, CustomEmailManager.EmailType.GoToPageToChangePassword);
            CustomEmailEntity passwordChanged = CustomEmailManager.GetEmailByType(this.PortalSelector1.Selected.Value, CustomEmailManager.EmailType.PasswordChanged);
            CustomEmailEntity newQuoteNotification = CustomEmailManager.GetEmailByType(this.PortalSelector1.Selected.Value, CustomEmailManager.EmailType.NewQuoteNotification);
            CustomEmailEntity zeroPrice = CustomEmailManager.GetEmailByType(this.PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ZeroPrice);

            // If no email is returned then populate with defaults
            if (!customEmail.IsNew)
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.CustomerNewQuote, customEmail.EmailSubject, customEmail.EmailContent, TypeName(CustomEmailManager.EmailType.CustomerNewQuote));
            }
            else
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.CustomerNewQuote, Emails.CustomerNewQuoteSubject, Emails.CustomerNewQuoteEmail, TypeName(CustomEmailManager.EmailType.CustomerNewQuote));
            }
            
            if (!goToPageToChangePassword.IsNew)
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.GoToPageToChangePassword, goToPageToChangePassword.EmailSubject, goToPageToChangePassword.EmailContent, TypeName(CustomEmailManager.EmailType.GoToPageToChangePassword));
            }
            else
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.GoToPageToChangePassword, Emails.GoToPageToChangePasswordSubject, Emails.GoToPageToChangePasswordEmail, TypeName(CustomEmailManager.EmailType.GoToPageToChangePassword));
            }
            // The password-changed row takes the entity's subject and content as returned, with no
            // default substituted when IsNew is set.
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.PasswordChanged, passwordChanged.EmailSubject, passwordChanged.EmailContent, TypeName(CustomEmailManager.EmailType.PasswordChanged));
            if (!newQuoteNotification.IsNew) {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.NewQuoteNotification, newQuoteNotification.EmailSubject, newQuoteNotification.EmailContent, TypeName(CustomEmailManager.EmailType.NewQuoteNotification));
            }
            else
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.NewQuoteNotification, Emails.NewQuoteRequestSubject, Emails.NewQuoteRequestEmail, TypeName(CustomEmailManager.EmailType.NewQuoteNotification));
            }
            if (!zeroPrice.IsNew)
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.ZeroPrice, zeroPrice.EmailSubject, zeroPrice.EmailContent, TypeName(CustomEmailManager.EmailType.ZeroPrice));
            }
            else
            {
                AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, (int)CustomEmailManager.EmailType.ZeroPrice, Emails.NoPriceSetSubject, Emails.NoPriceSetEmail, TypeName(CustomEmailManager.EmailType.ZeroPrice));
            }
            // One EF context from the base page serves all the system-email lookups below, and
            // emailType is reused for each type in turn.
            var db = base.GetEfContext();
            int emailType = (int)CustomEmailManager.EmailType.EmailToUserWhenSetInactive;
            // The returned subject and content go straight into the row, so these rows show
            // whatever GetSystemEmail yields for this portal and type.
            var systemEmail = UserHelper.GetSystemEmail(selectedPortalId, emailType, db);
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, emailType, systemEmail.EmailSubject, systemEmail.EmailContent, TypeName(CustomEmailManager.EmailType.EmailToUserWhenSetInactive));
            emailType = (int)CustomEmailManager.EmailType.EmailToUserWhenSetActive;
            systemEmail = UserHelper.GetSystemEmail(selectedPortalId, emailType, db);
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, emailType, systemEmail.EmailSubject, systemEmail.EmailContent, TypeName(CustomEmailManager.EmailType.EmailToUserWhenSetActive));
            emailType = (int)CustomEmailManager.EmailType.EmailToAdminWhenUserRegisters;
            systemEmail = UserHelper.GetSystemEmail(selectedPortalId, emailType, db);
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, emailType, systemEmail.EmailSubject, systemEmail.EmailContent, TypeName(CustomEmailManager.EmailType.EmailToAdminWhenUserRegisters));
            emailType = (int)CustomEmailManager.EmailType.EmailToNewUsers;
            systemEmail = UserHelper.GetSystemEmail(selectedPortalId, emailType, db);
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, emailType, systemEmail.EmailSubject, systemEmail.EmailContent, TypeName(CustomEmailManager.EmailType.EmailToNewUsers));
            emailType = (int)CustomEmailManager.EmailType.ValidateNewUser;
            systemEmail = UserHelper.GetSystemEmail(selectedPortalId, emailType, db);
            string content = systemEmail.EmailContent;
            // An empty or null stored body for the validation email falls back to the translated
            // default text.
            if (string.IsNullOrEmpty(content))
            {
                content = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
            }
            // A body without the token gets it appended after two line breaks, then the token is
            // swapped for the link markup. Example: a stored body "Welcome" becomes
            // "Welcome<br/><br/>" followed by the activation link.
            if (!content.Contains("{activateButton}"))
            {
                content += "<br/><br/>{activateButton}";
            }
            content = content.Replace("{activateButton}", activateButton);
            AddToDataTable(customEmails, this.PortalSelector1.Selected.Value, emailType, systemEmail.EmailSubject, content, TypeName(CustomEmailManager.EmailType.ValidateNewUser));
            // Inside NeedDataSource only the DataSource is set; RadGrid calls its own binding
            // afterwards.
            this.EmailsGrid.DataSource = customEmails;
        }

        /// <summary>
        /// RadGrid raises this whenever it needs data, such as on first load, after Rebind and
        /// after edit commands, so the rows are rebuilt from storage each time.
        /// </summary>
        protected void EmailsGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            PopulateCustomEmails(SelectedPortalId);
        }

        /// <summary>
        /// Returns the website URL records PortalHelper gives for the selected portal; they fill
        /// the validation email's URL list.
        /// </summary>
        private List<EntityFramework.Website> GetPortalUrls()
        {
            var db = base.GetEfContext();
            List<EntityFramework.Website> websites = PortalHelper.GetPortalUrls(db, this.SelectedPortalId);
            return websites;
        }

        protected void EmailsGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;

            // The portal and email type come from the grid's data keys for this row index, not
            // from editable fields.
            Guid portalId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalId"].ToString().ToString());
            // Enum.Parse accepts the stored integer as text, so the numeric key maps back to its
            // enum member.
            CustomEmailManager.EmailType emailType = (CustomEmailManager.EmailType)Enum.Parse(typeof(CustomEmailManager.EmailType), editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmailType"].ToString());
            string emailSubject = ((RadTextBox)e.Item.FindControl("SubjectTextBox")).Text;
            string emailContent = ((RadEditor)e.Item.FindControl("EmailEditor")).Content.ToString();

            // The row is rejected only when both fields are empty; either one on its own may be
            // blank at this point.
            if (emailSubject == string.Empty && emailContent == string.Empty)
            {
                this.NoContentOrSubjectError.Visible = true;
                e.Canceled = true;
                return;
            }
            else if (emailType == CustomEmailManager.EmailType.GoToPageToChangePassword) // then the password link must exist
            {
                // The check is a case-sensitive substring test on the editor's HTML for the
                // placeholder name wrapped in braces.
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.PasswordLink + "}"))
                {
                    this.FollowingPlaceHoldersMissingError.Visible = true;
                    this.MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.PasswordLink + "}";
                    this.MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.OrderApproved || emailType == CustomEmailManager.EmailType.OrderDeclined) // then {orderno} must exist
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.OrderNumber + "}"))
                {
                    this.FollowingPlaceHoldersMissingError.Visible = true;
                    this.MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.OrderNumber + "}";
                    this.MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.PasswordChanged) // then {username} and {password} must exist
            {
                // The save fails if either token is absent. The lines below then list just the
                // missing ones, password first. Example: a body holding the username placeholder
                // but not the password one lists only the password placeholder.
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.Username + "}") || !emailContent.Contains("{" + CustomEmailManager.Placeholder.Password + "}"))
                {
                    this.FollowingPlaceHoldersMissingError.Visible = true;
                    this.MissingPlaceholders.Visible = true;

                    if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.Password + "}"))
                    {
                        this.MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.Password + "}";
                    }
                    if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.Username + "}"))
                    {
                        this.MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.Username + "}";
                    }

                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.NewQuoteNotification) // then the new quote placeholder must exist
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.NewQuote + "}"))
                {
                    this.FollowingPlaceHoldersMissingError.Visible = true;
                    this.MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.NewQuote + "}";
                    this.MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.NewOrderNotification) // then the new order placeholder must exist
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.NewOrder + "}"))
                {
                    this.FollowingPlaceHoldersMissingError.Visible = true;
                    this.MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.NewOrder + "}";
                    this.MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            } else if (emailType == CustomEmailManager.EmailType.ValidateNewUser) // then subject and content should be reset to default if empty
            {
                // ValidateNewUser has no placeholder rule. Instead, a blank subject or body is
                // filled with the translated default before saving.
                if (string.IsNullOrEmpty(emailSubject))
                {
                    emailSubject = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;
                }
                if (string.IsNullOrEmpty(emailContent))
                {
                    emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
                }
            }
                

            // Reaching this point means every check passed. So any placeholder error still showing
            // from an earlier failed attempt is cleared before the save.
            this.FollowingPlaceHoldersMissingError.Visible = false;
            this.MissingPlaceholders.Text = "";
            this.MissingPlaceholders.Visible = false;

            // The save is keyed by portal and email type. RadGrid then rebinds through
            // NeedDataSource, so the row shows the saved text.
            CustomEmailManager.SetEmailDetails(portalId, emailType, emailSubject, emailContent);
        }
       
        /// <summary>
        /// Columns are set by position, so the order must match GetDataTable: PortalId, EmailType,
        /// EmailContent, EmailSubject, EmailTypeName. Content goes into the column before subject,
        /// although the parameters list subject first.
        /// </summary>
        private void AddToDataTable(DataTable dataTable, Guid portalId, int emailType, string emailSubject, string emailContent, string emailTypeName)
        {
            DataRow customEmail = dataTable.NewRow();
            customEmail[0] = portalId;
            customEmail[1] = emailType;
            customEmail[2] = emailContent;
            customEmail[3] = emailSubject;
            customEmail[4] = emailTypeName;
            dataTable.Rows.Add(customEmail);
        }

        /// <summary>
        /// Defines the five typed columns the grid binds to. The update handler reads PortalId and
        /// EmailType back by name from DataKeyValues, and the data-bound handler reads EmailType
        /// through DataBinder.Eval.
        /// </summary>
        private DataTable GetDataTable()
        {
            DataTable newDataTable = new DataTable()
            {
                Columns = {
          { "PortalId", typeof(Guid) },
          { "EmailType", typeof(int) },
          { "EmailContent", typeof(string) },
          { "EmailSubject", typeof(string) },
          { "EmailTypeName", typeof(string) }
      }
            };
            return newDataTable;
        }

       /// <summary>
       /// Returns the content exactly as given, with no trimming or encoding.
       /// </summary>
       public string GetDisplayEmailContent(string fullEmailContent)
        {
            return fullEmailContent; 
        }

        /// <summary>
        /// Maps each email type to its translated display name, and any type not listed yields an
        /// empty string rather than an exception. NewQuoteNotification, NewOrderNotification and
        /// ZeroPrice use resource names that differ from their enum names.
        /// </summary>
        private string TypeName(CustomEmailManager.EmailType emailType)
        {
            switch (emailType)
                {
                    case CustomEmailManager.EmailType.CustomerNewQuote:
                        return Zalrivex.Skyline.Translations.Emails.CustomerNewQuote;

                    case CustomEmailManager.EmailType.GoToPageToChangePassword:
                        return Zalrivex.Skyline.Translations.Emails.GoToPageToChangePassword;
                    case CustomEmailManager.EmailType.OrderApproved:
                        return Zalrivex.Skyline.Translations.Emails.OrderApproved;

                    case CustomEmailManager.EmailType.OrderDeclined:
                        return Zalrivex.Skyline.Translations.Emails.OrderDeclined;
                    case CustomEmailManager.EmailType.PasswordChanged:
                        return Zalrivex.Skyline.Translations.Emails.PasswordChanged;
                    case CustomEmailManager.EmailType.NewQuoteNotification:
                        return Zalrivex.Skyline.Translations.Emails.NewQuoteRequests;
                    case CustomEmailManager.EmailType.NewOrderNotification:
                        return Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval;

                    case CustomEmailManager.EmailType.ZeroPrice:
                        return Zalrivex.Skyline.Translations.Emails.EmailWhenPriceisZero;
                    case CustomEmailManager.EmailType.EmailToUserWhenSetInactive:
                        return Zalrivex.Skyline.Translations.Emails.EmailToUserWhenSetInactive;
                    case CustomEmailManager.EmailType.EmailToUserWhenSetActive:
                        return Zalrivex.Skyline.Translations.Emails.EmailToUserWhenSetActive;
                    case CustomEmailManager.EmailType.EmailToAdminWhenUserRegisters:
                        return Zalrivex.Skyline.Translations.Emails.EmailToAdminWhenUserRegisters;
                    case CustomEmailManager.EmailType.EmailToNewUsers:
                        return Zalrivex.Skyline.Translations.Emails.EmailToNewUsers;
                    case CustomEmailManager.EmailType.ValidateNewUser:
                        return Zalrivex.Skyline.Translations.Emails.ValidateNewUser;
                    default:
                        break;
                }
            return string.Empty; 
        }

        private void Translate()
        {
            // Only the text of the two error labels is set here; the update handler decides when
            // they are visible.
            this.NoContentOrSubjectError.Text = Zalrivex.Skyline.Translations.Emails.NoContentOrSubjectError;
            this.FollowingPlaceHoldersMissingError.Text = Zalrivex.Skyline.Translations.Emails.EmailMustContainFollowingPlaceholders;
            
        }
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)  
        {
            // Rebind makes the grid raise NeedDataSource again, which rebuilds the rows for the
            // newly chosen portal.
            this.EmailsGrid.Rebind();          
        }

        /// <summary>
        /// Runs for each grid item. The URL list and its container are looked up every time but
        /// used only when the item is the edit form of the ValidateNewUser row.
        /// </summary>
        protected void EmailsGrid_OnDataBound(object sender, GridItemEventArgs e)
        {
            RadListBox listBox = (RadListBox)e.Item.FindControl("UxListBoxUrls");
            Control container = e.Item.FindControl("SelectPortalUrl");

            // The portal setting compared with each listed URL to mark the configured one.
            string configuredUrl = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetPortalConfig(base.GetEfContext(), "driver.portal-url", this.SelectedPortalId);
            if (e.Item is GridEditFormItem)
            {
                GridEditFormItem editedItem = e.Item as GridEditFormItem;
                // DataBinder.Eval finds the EmailType column even though the name is written in a
                // different case.
                int emailType = (int)DataBinder.Eval(editedItem.DataItem, "emailType");
                if (emailType == (int)CustomEmailManager.EmailType.ValidateNewUser && listBox != null)
                {
                    listBox.DataSource = this.GetPortalUrls();
                    listBox.DataTextField = "Url";
                    listBox.DataValueField = "Url";
                    listBox.DataBind();
                    // Any selection is cleared after binding, so only matches found below end up
                    // selected. Every item whose text exactly equals the configured URL, case
                    // included, is selected and bolded. No item matches when the setting is null.
                    listBox.ClearSelection();
                    int count = listBox.Items.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var item = listBox.Items[i];
                        if (item.Text.Equals(configuredUrl))
                        {
                            item.Selected = true;
                            item.Font.Bold = true;
                        }
                    }

                    // The container is shown only in this branch, so for other rows it keeps
                    // whatever visibility it already had.
                    container.Visible = true;
                }
            }
        }

        /// <summary>
        /// Overwrites the stored validation email with the translated default subject and body,
        /// then closes any open edit forms so the reset text appears on the next bind.
        /// </summary>
        protected void RestoreDefault(object sender, EventArgs e)
        {
            string emailSubject = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;
            string content = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
            Zalrivex.Skyline.BusinessLayer.CustomEmailManager.SetEmailDetails(this.SelectedPortalId, CustomEmailManager.EmailType.ValidateNewUser, emailSubject, content);
            EmailsGrid.MasterTableView.ClearEditItems();
        }

        /// <summary>
        /// On the TestEmail command, sends the portal's stored validation email to the address
        /// typed in the edit form, or to a built-in fallback address when that box is empty or
        /// missing.
        /// </summary>
        protected void EmailsGrid_OnItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "TestEmail")
            {
                string testAddress = "";
                if (e.Item is GridEditableItem)
                {
                    var editedItem = e.Item as GridEditableItem;
                    RadTextBox txt = editedItem.FindControl("UxTextboxTestEmail") as RadTextBox;
                    if (txt != null)
                    {
                        testAddress = txt.Text; 
                    }
                }
                var db = base.GetEfContext();
                int emailType = (int)CustomEmailManager.EmailType.ValidateNewUser;
                // The test always sends the saved ValidateNewUser email, not unsaved edits in the
                // open form.
                var email = Zalrivex.Skyline.DatabaseLayer.Helpers.UserHelper.GetSystemEmail(SelectedPortalId, emailType, db);
                string toAddress = string.IsNullOrEmpty(testAddress) ? "test.recipient@mail.example" : testAddress;
                string statusMessage = string.Empty;
                string content = email.EmailContent; 
                // This expands {activateButton} like the grid does, but it does not append the
                // token when it is missing. The link markup brings in {activationUrl}, which is
                // filled next.
                if (content.Contains("{activateButton}"))
                {
                    content = content.Replace("{activateButton}", activateButton);
                }
                if (content.Contains("{activationUrl}"))
                {
                    string host = HttpContext.Current.Request.Url.Host;
                    bool isSecure = HttpContext.Current.Request.IsSecureConnection;
                    host = isSecure ? "https://" + host : "http://" + host;
                    // The current admin user's token becomes the whole query string of the
                    // activation link. {portalUrl} is replaced only when an activation URL was
                    // present.
                    string authToken = Zalrivex.Skyline.BusinessLayer.UserManager.GetUserIdToken(this.CurrentUserGuid.ToString());
                    content = content.Replace("{portalUrl}", host);
                    content = content.Replace("{activationUrl}", host + "/Driver/Activation.aspx?" + authToken);
                }
                // Sends for the selected portal, using the same EF context that loaded the email.
                Email.SendEmail(db, toAddress, email.EmailSubject, content, this.SelectedPortalId, out statusMessage);
            }

        }
    }
}
