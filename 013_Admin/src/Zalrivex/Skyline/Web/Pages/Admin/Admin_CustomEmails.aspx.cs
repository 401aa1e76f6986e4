/*
 * Lets host and portal administrators view, edit and test the system e-mail templates of the
 * portal picked in the portal selector. A Telerik RadGrid asks for its rows through
 * NeedDataSource, and PopulateCustomEmails answers with a DataTable built by GetDataTable and
 * AddToDataTable from stored text or translated defaults. Changing the portal calls Rebind, which
 * runs that same path again. Saving an edited row goes through UpdateCommand, which checks the
 * placeholders each e-mail type needs before it calls CustomEmailManager.SetEmailDetails. The
 * validate-new-user template also has a restore-default action, a list of portal URLs in its edit
 * form and a test send. A recursive control lookup extension is declared after the page class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;

using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;

using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using SD.LLBLGen.Pro.ORMSupportClasses;

using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.DatabaseLayer;

#region Page_Class
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_CustomEmails : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Anchor markup that replaces the {activateButton} token. Its own {activationUrl} token
        /// stays unresolved in the grid and editor, and only the test send fills it with a real
        /// URL.
        /// </summary>
        private const string activateButton = "<a href='{activationUrl}'>Activate </a>";

        protected WebControls_AdminHeader adminheader;
        protected RadAjaxPanel MessagePanel;
        protected WebControls_PortalSelector PortalSelector1;
        protected Label NoContentOrSubjectError;
        protected Label FollowingPlaceHoldersMissingError;
        protected Label MissingPlaceholders;
        protected RadGrid EmailsGrid;

        /// <summary>
        /// These typed wrappers only cast the base members to the site's concrete profile,
        /// application and master page types, so callers need no casts of their own.
        /// </summary>
        protected new  ProfileCommon Profile
        {
          get
          {
            return ((ProfileCommon)(this.Context.Profile));
          }
        }
        
        protected new  ASP.global_asax ApplicationInstance
        {
          get
          {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
          }
        }
        
        public new Pages.MasterPage Master
        {
          get
          {
            return ((Pages.MasterPage)(base.Master));
          }
        }
        #region Overrides

        /// <summary>
        /// Both flags are set right after base initialisation, so they are in place before
        /// Page_Load runs in AdminBasePage. The base class then reads them to decide which kinds of
        /// administrator may open the page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        /// <summary>
        /// Base loading runs first. Translate is then called on every request, postbacks included,
        /// so the error labels always carry translated text.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Reads the selector on every access. A selected value whose text is not a GUID makes the
        /// Guid constructor throw a FormatException.
        /// </summary>
        protected Guid SelectedPortalId
        {
            get { return new Guid(PortalSelector1.Selected.ToString()); }
        }

        #endregion 

        #region Methods (Custom)

        /// <summary>
        /// Builds one grid row per system e-mail. The rows are in a fixed order: quote submitted,
        /// change password, password changed, new quote request, no price, then templates 9–13.
        /// </summary>
        private void PopulateCustomEmails(Guid selectedPortalId)
        {
            // The column order set here is the one AddToDataTable writes to by index.
            var dt = this.GetDataTable();

            var quoteEmail = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.QuoteSubmitted);
            var changePasswordEmail = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ChangePassword);
            var passwordChangedEmail = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.PasswordChanged);
            var newQuoteRequestEmail = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.NewQuoteRequest);
            var noPriceEmail = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.NoPrice);

            // For the older types, IsNew means no custom record exists for the portal. In that
            // case the translated default subject and body are shown instead; the password-changed
            // e-mail has no default, so its row is then empty.
            if (quoteEmail.IsNew == false)
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 1, quoteEmail.EmailSubject, quoteEmail.EmailContent,
                    this.TypeName(CustomEmailManager.EmailType.QuoteSubmitted));
            }
            else
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 1, Emails.CustomerNewQuoteSubject,
                    Emails.CustomerNewQuoteEmail, this.TypeName(CustomEmailManager.EmailType.QuoteSubmitted));
            }

            if (changePasswordEmail.IsNew == false)
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 2, changePasswordEmail.EmailSubject,
                    changePasswordEmail.EmailContent, this.TypeName(CustomEmailManager.EmailType.ChangePassword));
            }
            else
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 2, Emails.GoToPageToChangePasswordSubject,
                    Emails.GoToPageToChangePasswordEmail, this.TypeName(CustomEmailManager.EmailType.ChangePassword));
            }

            AddToDataTable(dt, PortalSelector1.Selected.Value, 5, passwordChangedEmail.EmailSubject,
                passwordChangedEmail.EmailContent, this.TypeName(CustomEmailManager.EmailType.PasswordChanged));


            if (newQuoteRequestEmail.IsNew == false)
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 6, newQuoteRequestEmail.EmailSubject,
                    newQuoteRequestEmail.EmailContent, this.TypeName(CustomEmailManager.EmailType.NewQuoteRequest));
            }
            else
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 6, Emails.NewQuoteRequestSubject,
                    Emails.NewQuoteRequestEmail, this.TypeName(CustomEmailManager.EmailType.NewQuoteRequest));
            }


            if (noPriceEmail.IsNew == false)
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 8, noPriceEmail.EmailSubject,
                    noPriceEmail.EmailContent, this.TypeName(CustomEmailManager.EmailType.NoPrice));
            }
            else
            {
                AddToDataTable(dt, PortalSelector1.Selected.Value, 8, Emails.NoPriceSetSubject,
                    Emails.NoPriceSetEmail, this.TypeName(CustomEmailManager.EmailType.NoPrice));
            }


            #region New Email Types v0.35

            // One context is shared by all five template lookups below, for numbers 9 to 13. Each
            // lookup passes selectedPortalId, while the row keys still come from the selector.
            var context = GetEfContext();

            var templateType = 9;
            var emailParams = UserHelper.GetSystemEmail(selectedPortalId, templateType, context);
            AddToDataTable(dt, PortalSelector1.Selected.Value, templateType, emailParams.EmailSubject,
                emailParams.EmailContent, this.TypeName(CustomEmailManager.EmailType.UserInactive));
            
            templateType = 10;
            emailParams = UserHelper.GetSystemEmail(selectedPortalId, templateType, context);
            AddToDataTable(dt, PortalSelector1.Selected.Value, templateType, emailParams.EmailSubject,
                emailParams.EmailContent, this.TypeName(CustomEmailManager.EmailType.UserActive));

            templateType = 11;
            emailParams = UserHelper.GetSystemEmail(selectedPortalId, templateType, context);
            AddToDataTable(dt, PortalSelector1.Selected.Value, templateType, emailParams.EmailSubject,
                emailParams.EmailContent, this.TypeName(CustomEmailManager.EmailType.RegisterAdmin));

            templateType = 12;
            emailParams = UserHelper.GetSystemEmail(selectedPortalId, templateType, context);
            AddToDataTable(dt, PortalSelector1.Selected.Value, templateType, emailParams.EmailSubject,
                emailParams.EmailContent, this.TypeName(CustomEmailManager.EmailType.RegisterUser));

            templateType = 13;
            emailParams = UserHelper.GetSystemEmail(selectedPortalId, templateType, context);
            // Template 13 gets extra handling so that the editor always shows an activation link.
            // An empty stored body falls back to the translated default text.
            string emailContent = emailParams.EmailContent;

            if (string.IsNullOrEmpty(emailContent))
            {
                emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
            }

            // If the token is missing, it is appended after two line breaks. Example: a stored
            // body "Welcome" becomes "Welcome<br/><br/>{activateButton}" and then, after the
            // replace below, "Welcome<br/><br/><a href='{activationUrl}'>Activate </a>".
            if (!emailContent.Contains("{activateButton}"))
            {
                emailContent += "<br/><br/>{activateButton}";
            }

            emailContent = emailContent.Replace("{activateButton}", activateButton);

            AddToDataTable(dt, PortalSelector1.Selected.Value, templateType, emailParams.EmailSubject,
                emailContent, this.TypeName(CustomEmailManager.EmailType.ValidateNewUser));

            #endregion

            // Only the source is assigned here. The grid binds itself after its NeedDataSource
            // handler returns.
            EmailsGrid.DataSource = dt;
        }

        

        /// <summary>
        /// The grid raises this event whenever it needs data, for example on first load, after
        /// Rebind and after an edit. Each time, the whole table is rebuilt from storage for the
        /// current selection.
        /// </summary>
        protected void EmailsGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            PopulateCustomEmails(this.SelectedPortalId);
        }

        /// <summary>
        /// Gives the Website entities for the selected portal. The list box in the edit form binds
        /// its text and value to their Url property.
        /// </summary>
        private List<Zalrivex.Skyline.EntityFramework.Website> GetPortalUrls()
        {
            var context = this.GetEfContext();

            var urls = PortalHelper.GetPortalUrls(context, this.SelectedPortalId);

            return urls;
        }

        /// <summary>
        /// Handles Save on an edited row. The portal and type come from the row's data keys, and
        /// the text comes from the edit form's controls. Any failed check sets e.Canceled, so the
        /// edit form stays open with an error label showing. Only a row that passes every check is
        /// written.
        /// </summary>
        protected void EmailsGrid_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {            
            var editedItem = e.Item as GridEditableItem;
            var portalId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalId"].ToString());
            // The key holds the int written by AddToDataTable. Enum.Parse accepts a numeric string
            // and maps it by value. Because of this, the numbers 1, 2, 5, 6, 8 and 9–13 used when
            // filling the grid must match the EmailType values.
            CustomEmailManager.EmailType emailType = (CustomEmailManager.EmailType)Enum.Parse(typeof(CustomEmailManager.EmailType), editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmailType"].ToString());

 
            // The control IDs must match those in the edit template. If they do not, FindControl
            // returns null and the .Text or .Content access below throws.
            var subjectIdentifier = e.Item.FindControl("SubjectTextBox") as RadTextBox;
            string subject = subjectIdentifier.Text;
            var identifier = e.Item.FindControl("EmailEditor") as RadEditor;
            string emailContent = identifier.Content;

            // The row is rejected only when both fields are empty. A row with a subject but no
            // body, or the reverse, goes on to the per-type checks.
            if ((subject == string.Empty) && (emailContent == string.Empty))
            {
                NoContentOrSubjectError.Visible = true;
                e.Canceled = true;
                return;
            }

            if (emailType == CustomEmailManager.EmailType.ChangePassword)
            {
                // Concatenating the enum member turns it into its name, so this looks for the
                // literal text "{change_password_link}". The other branches build their tokens the
                // same way.
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.change_password_link + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.change_password_link + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.OrderApproved ||
                     emailType == CustomEmailManager.EmailType.OrderDeclined)
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.login_link + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.login_link + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.PasswordChanged)
            {
                // This branch needs two tokens. It appends one line to the label for each token
                // that is missing, so when both are absent the label lists {username} and then
                // {new_password}.
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.new_password + "}") ||
                    !emailContent.Contains("{" + CustomEmailManager.Placeholder.username + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Visible = true;

                    if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.username + "}"))
                        MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.username + "}";


                    if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.new_password + "}"))
                        MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.new_password + "}";

                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.NewQuoteRequest)
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.link_login + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.link_login + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.NewOrders)
            {
                if (!emailContent.Contains("{" + CustomEmailManager.Placeholder.admin_login + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.admin_login + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }

            else if (emailType == CustomEmailManager.EmailType.ValidateNewUser)
            {
                // No placeholder is needed for this type. Because the empty-both case was rejected
                // above, at most one of subject or body can be blank here, and that one is
                // replaced by its translated default before saving.
                if (string.IsNullOrEmpty(subject))
                {
                    subject = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;
                }

                if (string.IsNullOrEmpty(emailContent))
                {
                    emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
                }
            }

            // This is reached only when every check passed. It hides any error left from an
            // earlier failed save and then stores the edited subject and body for this portal and
            // type.
            FollowingPlaceHoldersMissingError.Visible = false;
            MissingPlaceholders.Text = string.Empty;
            MissingPlaceholders.Visible = false;
            CustomEmailManager.SetEmailDetails(portalId, emailType, subject, emailContent);
        }

        /// <summary>
        /// Columns are filled by position: 0 portal, 1 type number, 2 body, 3 subject, 4 display
        /// name. The parameters list the subject before the body, but the body goes into column 2
        /// and the subject into column 3.
        /// </summary>
        private void AddToDataTable(DataTable dataTable, Guid portalId, int emailType, string emailSubject, string emailContent, string emailTypeName)
        {
            DataRow dr = dataTable.NewRow();
            dr[0] = portalId;
            dr[1] = emailType;
            dr[2] = emailContent;
            dr[3] = emailSubject;
            dr[4] = emailTypeName;
            dataTable.Rows.Add(dr);
        }

        /// <summary>
        /// The column names are the ones the grid's data keys and the UpdateCommand lookups use,
        /// namely "PortalId" and "EmailType". Renaming a column breaks those lookups.
        /// </summary>
        private DataTable GetDataTable()
        {
            return new DataTable()
            {
                Columns =
                {
                    {"PortalId", typeof (Guid)},
                    {"EmailType", typeof (int)},
                    {"EmailContent", typeof (string)},
                    {"EmailSubject", typeof (string)},
                    {"EmailTypeName", typeof (string)}
                }
            };
        }

        /// <summary>
        /// Returns the stored content unchanged, with no trimming or encoding.
        /// </summary>
        public string GetDisplayEmailContent(string fullEmailContent)
        {
            return fullEmailContent;
        }

        /// <summary>
        /// Maps a type to its translated display name. Any value without a case, such as an
        /// unlisted number, yields an empty string.
        /// </summary>
        private string TypeName(CustomEmailManager.EmailType emailType)
        {
            switch (emailType)
            {
                case CustomEmailManager.EmailType.QuoteSubmitted:
                    return Emails.CustomerNewQuote;
                case CustomEmailManager.EmailType.ChangePassword:
                    return Emails.GoToPageToChangePassword;
                case CustomEmailManager.EmailType.OrderApproved:
                    return Emails.OrderApproved;
                case CustomEmailManager.EmailType.OrderDeclined:
                    return Emails.OrderDeclined;
                case CustomEmailManager.EmailType.PasswordChanged:
                    return Emails.PasswordChanged;
                case CustomEmailManager.EmailType.NewQuoteRequest:
                    return Emails.NewQuoteRequests;
                case CustomEmailManager.EmailType.NewOrders:
                    return Emails.NewOrdersAwaitingApproval;
                case CustomEmailManager.EmailType.NoPrice:
                    return Emails.EmailWhenPriceisZero;
                case CustomEmailManager.EmailType.UserInactive:
                    return Emails.EmailToUserWhenSetInactive;
                case CustomEmailManager.EmailType.UserActive:
                    return Emails.EmailToUserWhenSetActive;
                case CustomEmailManager.EmailType.RegisterAdmin:
                    return Emails.EmailToAdminWhenUserRegisters;
                case CustomEmailManager.EmailType.RegisterUser:
                    return Emails.EmailToNewUsers;
                case CustomEmailManager.EmailType.ValidateNewUser:
                    return Emails.ValidateNewUser;
            }

            return string.Empty;

        }

        /// <summary>
        /// Only the two error labels are translated here. MissingPlaceholders is filled with token
        /// text during validation instead.
        /// </summary>
        private void Translate()
        {
            NoContentOrSubjectError.Text = Emails.NoContentOrSubjectError;
            FollowingPlaceHoldersMissingError.Text = Emails.EmailMustContainFollowingPlaceholders;
        }

        /// <summary>
        /// Rebind makes the grid raise NeedDataSource again, so the table is rebuilt for the newly
        /// selected portal.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {            
            EmailsGrid.Rebind();
        }

        /// <summary>
        /// Runs for every grid item, but only the edit form of the validate-new-user row is
        /// changed. The controls are looked up on every item and are null on items that lack them,
        /// and the portal URL setting is also read for every item.
        /// </summary>
        protected void EmailsGrid_OnDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
          var urlsListbox = (RadListBox)e.Item.FindControl("UxListBoxUrls");
                    
          var selectPortalControl = e.Item.FindControl("SelectPortalUrl");

          // The configured "driver.portal-url" value for the portal is the URL that gets selected
          // and bolded in the list below.
          var selectedPortalUrl = ConfigHelper.GetPortalConfig(this.GetEfContext(), "driver.portal-url", this.SelectedPortalId);
            if (e.Item is GridEditFormItem)
            {
                var formItem = e.Item as GridEditFormItem;
                // The type number is read from the row being edited, so the URL list is filled
                // only when that row's number equals ValidateNewUser.
                int emailType = (int) DataBinder.Eval(formItem.DataItem, "emailType");

                if (emailType == (int)CustomEmailManager.EmailType.ValidateNewUser)
                {
                    if (urlsListbox != null)
                    {
                        urlsListbox.DataSource = this.GetPortalUrls(); 
                        urlsListbox.DataTextField = "Url";
                        urlsListbox.DataValueField = "Url";
                        urlsListbox.DataBind();

                        // The earlier selection is cleared before matching. Because of this, only
                        // items whose text equals the configured URL end up selected, and if none
                        // match, nothing is selected.
                        urlsListbox.ClearSelection();

                        var cItems = urlsListbox.Items.Count;
                        
                        for (int i = 0; i < cItems; i++)
                        {
                            var item = urlsListbox.Items[i];
                            
                            if (item.Text.Equals(selectedPortalUrl))
                            {
                                item.Selected = true;
                                item.Font.Bold = true;
                            }
                        }

                        // This line is reached only when the list box exists and has been bound.
                        // It assumes the template that holds the list box also holds
                        // SelectPortalUrl.
                        selectPortalControl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the stored validate-new-user subject and body for the selected portal with
        /// the translated defaults. It then closes any open edit form, so the next bind shows the
        /// restored text.
        /// </summary>
        protected void RestoreDefault(object sender, EventArgs e)
        {
            string emailSubject = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;
            string emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;

            CustomEmailManager.SetEmailDetails(SelectedPortalId, CustomEmailManager.EmailType.ValidateNewUser, emailSubject, emailContent);

            this.EmailsGrid.MasterTableView.ClearEditItems();
        }

        /// <summary>
        /// Handles the custom "TestEmail" command. It sends the saved template 13, not the text
        /// currently in the editor, using the same fallback and token steps that the grid display
        /// uses. Other commands pass through untouched.
        /// </summary>
        protected void EmailsGrid_OnItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName == "TestEmail")
            {
                string testEmail = string.Empty;

                // The recipient comes from the edit form's test-address box when the item is
                // editable and the box exists. Otherwise it stays empty, and the fixed fallback
                // address on the next lines is used.
                if (e.Item is GridEditableItem)
                {
                    var editedItem = e.Item as GridEditableItem;
                    var testEmailTextBox = editedItem.FindControl("UxTextboxTestEmail") as RadTextBox;
                    if (testEmailTextBox != null)
                    {
                        testEmail = testEmailTextBox.Text;
                    }
                }

                var context = this.GetEfContext();

                var templateType = 13;

                var emailParams = UserHelper.GetSystemEmail(this.SelectedPortalId, templateType, context);

                string to = string.IsNullOrEmpty(testEmail) ? "tester@mail.example" : testEmail;

                var from = string.Empty;

                // An empty stored body falls back to the default text, as in PopulateCustomEmails.
                // Unlike the grid display, no button is appended when the token is missing.
                string emailContent = emailParams.EmailContent;

                if (string.IsNullOrEmpty(emailContent))
                {
                    emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
                }

                // This step has to come before the {activationUrl} check, because the inserted
                // anchor is what brings that token into the body.
                if (emailContent.Contains("{activateButton}"))
                {
                    emailContent = emailContent.Replace("{activateButton}", activateButton);
                }
                


                // Both URL tokens are filled only when {activationUrl} is present. A body that
                // holds {portalUrl} but no {activationUrl} is sent with {portalUrl} left as
                // written.
                if (emailContent.Contains("{activationUrl}"))
                {
                    var host = System.Web.HttpContext.Current.Request.Url.Host;

                    var isSecureUrl = System.Web.HttpContext.Current.Request.IsSecureConnection;

                    host = isSecureUrl ? "https://" + host : "http://" + host;

                    var userToken = UserManager.GetUserIdToken(this.CurrentUserGuid.ToString());

                    emailContent = emailContent.Replace("{portalUrl}", host);
                    emailContent = emailContent.Replace("{activationUrl}", host + "/Driver/Activation.aspx?" + userToken);
                }

                // The out value for the sender address is received but not used afterwards.
                Email.SendEmail(context, to, emailParams.EmailSubject, emailContent, this.SelectedPortalId, out from);
            }
        }

        #endregion
    }
}
#endregion
/// <summary>
/// A depth-first, pre-order search by control ID. The root is tested first, then each child's whole
/// subtree in order, and the first match wins. The result is null when nothing in the tree has that
/// ID.
/// </summary>
public static class WebControlExtender
{
    public static Control FindControlRecursive(this Control root, string id)
    {
        if (root.ID == id)
        {
            return root;
        }
        // Each child is searched through its full subtree before the next sibling is tried, so a
        // nested match under an earlier child beats a direct match on a later one. The recursion
        // depth equals the depth of the control tree.
        foreach (Control ctrl in root.Controls)
        {
            Control foundCtrl = ctrl.FindControlRecursive(id);
            if (foundCtrl != null)
            {
                return foundCtrl;
            }
        }
        return null;
    }
}
