/*
 * Lets hosts and portal admins view, edit, test and reset the email templates of the portal chosen
 * in PortalSelector1. The Telerik grid asks for rows through EmailsGrid_NeedDataSource. That
 * handler rebuilds an in-memory DataTable from CustomEmailManager records, translated defaults and
 * UserHelper system emails, and a portal change calls Rebind to repeat it. An edit goes through
 * EmailsGrid_UpdateCommand, which rejects empty or placeholder-less text before passing it to
 * CustomEmailManager.SetEmailDetails. The validation email gets extra handling in several places:
 * its grid content always carries an activate link, its edit form lists portal URLs, and it can be
 * restored to defaults or sent as a test message.
 */
using App_Code;
using eWorld.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityFramework.Collections;
using Zalrivex.Skyline.EntityFramework.HelperClasses;
using Zalrivex.Skyline.SharedLibraries;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Repositories;
using Zalrivex.Skyline.Web.Repositories.Interfaces;
using Emails = Zalrivex.Skyline.Translations.Emails;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_CustomEmails : AdminBasePage
    {
        /// <summary>
        /// Anchor markup that replaces the {activateButton} token. It still holds the
        /// {activationUrl} token, which only the test send fills with a real link, so in the grid
        /// the link target stays literal.
        /// </summary>
        private const string activateButton = "<a href='{activationUrl}'>Activate </a>";

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        /// <summary>
        /// Runs the base load first, then sets the two error label texts on every request,
        /// postbacks included, because Translate has no IsPostBack check.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
        }

        /// <summary>
        /// Parses the selector's value through its string form; text that is not a Guid makes the
        /// Guid constructor throw FormatException.
        /// </summary>
        protected Guid SelectedPortalId
        {
            get
            {
                return new Guid(PortalSelector1.Selected.ToString());
            }
        }

        /// <summary>
        /// Builds one grid row per editable email. For types with a saved record for the portal it
        /// shows the saved subject and content, and otherwise the translated defaults (the changed
        /// password email has none and shows empty). The later types come from
        /// UserHelper.GetSystemEmail instead.
        /// </summary>
        private void PopulateCustomEmails(Guid selectedPortalId)
        {
            // The five columns must stay in the order AddToDataTable writes by index.
            DataTable data = GetDataTable();
            // Customer new quote
            CustomEmailEntity customerNewQuote = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value,
                CustomEmailManager.EmailType.CustomerNewQuote);
            // Option to change password
            CustomEmailEntity changePassword = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value,
                CustomEmailManager.EmailType.GoToPassToChangePassword);
            // Changed password
            CustomEmailEntity passwordChanged = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value,
                CustomEmailManager.EmailType.ChangedPassword);
            // Notify staff of new quote request

            CustomEmailEntity staffOnNewQuote = CustomEmailManager.GetEmailByType(
                PortalSelector1.Selected.Value, CustomEmailManager.EmailType.StaffOnNewQuote);
            // Email when no price is set

            CustomEmailEntity noPriceSet = CustomEmailManager.GetEmailByType(PortalSelector1.Selected.Value,
                CustomEmailManager.EmailType.NoPriceSet);

            // Every branch below adds the same row shape; only the source of the subject and
            // content differs.
            if (!customerNewQuote.IsNew)
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.CustomerNewQuote,
                            customerNewQuote.EmailSubject,
                            customerNewQuote.EmailContent,
                            TypeName(CustomEmailManager.EmailType.CustomerNewQuote));
            }
            else
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.CustomerNewQuote,
                            Emails.CustomerNewQuoteSubject,
                            Emails.CustomerNewQuoteEmail,
                            TypeName(CustomEmailManager.EmailType.CustomerNewQuote));
            }

            if (!changePassword.IsNew)
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.GoToPassToChangePassword,
                            changePassword.EmailSubject,
                            changePassword.EmailContent,
                            TypeName(CustomEmailManager.EmailType.GoToPassToChangePassword));
            }
            else
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.GoToPassToChangePassword,
                            Emails.GoToPageToChangePasswordSubject,
                            Emails.GoToPageToChangePasswordEmail,
                            TypeName(CustomEmailManager.EmailType.GoToPassToChangePassword));
            }

            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.ChangedPassword,
                            passwordChanged.EmailSubject,
                            passwordChanged.EmailContent,
                            TypeName(CustomEmailManager.EmailType.ChangedPassword));

            if (!staffOnNewQuote.IsNew)
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.StaffOnNewQuote,
                            staffOnNewQuote.EmailSubject,
                            staffOnNewQuote.EmailContent,
                            TypeName(CustomEmailManager.EmailType.StaffOnNewQuote));
            }
            else
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.StaffOnNewQuote,
                            Emails.NewQuoteRequestSubject,
                            Emails.NewQuoteRequestEmail,
                            TypeName(CustomEmailManager.EmailType.StaffOnNewQuote));
            }

            // Notify users email when no price is set
            if (!noPriceSet.IsNew)
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.NoPriceSet,
                            noPriceSet.EmailSubject,
                            noPriceSet.EmailContent,
                            TypeName(CustomEmailManager.EmailType.NoPriceSet));
            }
            else
            {
                AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            (int)CustomEmailManager.EmailType.NoPriceSet,
                            Emails.NoPriceSetSubject,
                            Emails.NoPriceSetEmail,
                            TypeName(CustomEmailManager.EmailType.NoPriceSet));
            }

            // One context is shared by the five GetSystemEmail lookups below.
            SkylineEntities context = GetEfContext();
            // Notify user of inactive notification
            var type = (int)UserEmailType.InActive;
            CustomEmail email = UserHelper.GetSystemEmail(selectedPortalId, type, context);
            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            type,
                            email.EmailSubject,
                            email.EmailContent,
                            TypeName(CustomEmailManager.EmailType.EmailToUserWhenSetInActive));

            // Notify user of active notification
            type = (int)UserEmailType.Active;
            email = UserHelper.GetSystemEmail(selectedPortalId, type, context);
            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            type,
                            email.EmailSubject,
                            email.EmailContent,
                            TypeName(CustomEmailManager.EmailType.EmailToUserWhenSetActive));

            // Notify staff of user registration
            type = (int)UserEmailType.NewStaffNotification;
            email = UserHelper.GetSystemEmail(selectedPortalId, type, context);
            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            type,
                            email.EmailSubject,
                            email.EmailContent,
                            TypeName(CustomEmailManager.EmailType.EmailToAdminWhenUserRegisters));

            type = (int)UserEmailType.NewUser;
            email = UserHelper.GetSystemEmail(selectedPortalId, type, context);
            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            type,
                            email.EmailSubject,
                            email.EmailContent,
                            TypeName(CustomEmailManager.EmailType.EmailToNewUsers));

            // Notify user of their new account.
            type = (int)UserEmailType.ValidationUrl;
            email = UserHelper.GetSystemEmail(selectedPortalId, type, context);
            // Empty stored content falls back to the translated default text before the button
            // token is checked.
            string emailContent = email.EmailContent;
            if (string.IsNullOrEmpty(emailContent))
                emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;

            // Appends the token when it is absent, so the row always shows an activate link. For
            // example, content "Welcome" becomes "Welcome<br/><br/>{activateButton}", and after
            // the Replace it ends in the activateButton anchor.
            if (!emailContent.Contains("{activateButton}"))
                emailContent += "<br/><br/>{activateButton}";

            emailContent = emailContent.Replace("{activateButton}", activateButton);
            // The subject is passed through as stored, with no default substituted, unlike the
            // content.
            AddToDataTable(data,
                            PortalSelector1.Selected.Value,
                            type,
                            email.EmailSubject,
                            emailContent,
                            TypeName(CustomEmailManager.EmailType.ValidateNewUser));

            // Only the source is assigned; there is no DataBind call, because the caller is the
            // grid's NeedDataSource event.
            EmailsGrid.DataSource = data;
        }

        /// <summary>
        /// Raised by the grid whenever it needs rows, including after a Rebind from a portal
        /// change, so each bind re-reads every email.
        /// </summary>
        protected void EmailsGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            PopulateCustomEmails(SelectedPortalId);
        }

        /// <summary>
        /// Lists the selected portal's Website records for the validation email's edit form.
        /// </summary>
        private List<Website> GetPortalUrls()
        {
            SkylineEntities context = GetEfContext();
            List<Website> urls = PortalHelper.GetPortalUrls(context, SelectedPortalId);
            return urls;
        }

        /// <summary>
        /// Validates one edited row and saves it only when every check passes.
        /// </summary>
        protected void EmailsGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;

            // Portal and type come from the grid's data keys for the edited row, not from the form
            // fields.
            Guid portalId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalId"].ToString().ToString());
            // Enum.Parse also accepts plain integer text. A UserEmailType number stored in the row
            // therefore becomes a CustomEmailManager.EmailType of the same numeric value, even
            // without a matching named member.
            CustomEmailManager.EmailType emailType = (CustomEmailManager.EmailType)Enum.Parse(typeof(CustomEmailManager.EmailType), editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmailType"].ToString());

            // Control IDs must match the edit template. A missing control gives null from
            // FindControl, and reading Text or Content then throws.
            string subjectText = ((RadTextBox)e.Item.FindControl("SubjectTextBox")).Text;
            string emailText = ((RadEditor)e.Item.FindControl("EmailEditor")).Content;

            // Validate email content not empty
            if (subjectText == string.Empty && emailText == string.Empty)
            {
                // The edit is rejected only when both subject and content are empty; one of them
                // alone passes. Setting e.Canceled cancels the grid's own update handling, which
                // leaves the row in edit mode.
                NoContentOrSubjectError.Visible = true;
                e.Canceled = true;
                return;
            }

            // Validate email text contains any updatable placeholders
            if (emailType == CustomEmailManager.EmailType.GoToPassToChangePassword)
            {
                // Each branch requires its placeholder name wrapped in braces somewhere in the
                // text. For example, a change-password mail lacking the braced ChangePasswordUrl
                // name is refused, and that name is shown as missing.
                if (!emailText.Contains("{" + CustomEmailManager.Placeholder.ChangePasswordUrl + "}")) // doesn't contain placeholder
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.ChangePasswordUrl + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.OrderApproved || emailType == CustomEmailManager.EmailType.OrderDeclined)
            {
                if (!emailText.Contains("{" + CustomEmailManager.Placeholder.OrderName + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.OrderName + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.ChangedPassword)
            {
                if (!emailText.Contains("{" + CustomEmailManager.Placeholder.Username + "}") ||
                    !emailText.Contains("{" + CustomEmailManager.Placeholder.TemporaryPassword + "}"))
                {
                    // Both placeholders are required. The label is rebuilt from empty, listing the
                    // temporary-password placeholder first and then the username one, each after a
                    // <br/>.
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Visible = true;
                    MissingPlaceholders.Text = string.Empty;

                    if (!emailText.Contains("{" + CustomEmailManager.Placeholder.TemporaryPassword + "}"))
                        MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.TemporaryPassword + "}";

                    if (!emailText.Contains("{" + CustomEmailManager.Placeholder.Username + "}"))
                        MissingPlaceholders.Text += "<br/>{" + CustomEmailManager.Placeholder.Username + "}";

                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.StaffOnNewQuote)
            {
                if (!emailText.Contains("{" + CustomEmailManager.Placeholder.NewRequestUrl + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.NewRequestUrl + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.NewOrders)
            {
                if (!emailText.Contains("{" + CustomEmailManager.Placeholder.NewOrdersUrl + "}"))
                {
                    FollowingPlaceHoldersMissingError.Visible = true;
                    MissingPlaceholders.Text = "<br/>{" + CustomEmailManager.Placeholder.NewOrdersUrl + "}";
                    MissingPlaceholders.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            else if (emailType == CustomEmailManager.EmailType.ValidateNewUser)
            {
                // The validation email gets no placeholder check; an empty subject or text is
                // replaced with translated defaults. Since the both-empty case was rejected above,
                // at most one of the two is defaulted here.
                if (string.IsNullOrEmpty(subjectText))
                    subjectText = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;

                if (string.IsNullOrEmpty(emailText))
                    emailText = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;
            }

            // Reached only when no check failed; clears any placeholder message left from an
            // earlier rejected attempt before saving.
            FollowingPlaceHoldersMissingError.Visible = false;
            MissingPlaceholders.Text = string.Empty;
            MissingPlaceholders.Visible = false;
            // Types with no branch above are saved without any placeholder check.
            CustomEmailManager.SetEmailDetails(portalId, emailType, subjectText, emailText);
        }

        /// <summary>
        /// Writes by column index. Its parameter order puts the subject before the content, while
        /// the table puts content before subject, so GetDataTable's column order must stay in step
        /// with these indexes.
        /// </summary>
        private void AddToDataTable(DataTable dataTable, Guid portalId, int emailType, string emailSubject, string emailContent, string emailTypeName)
        {
            DataRow row = dataTable.NewRow();
            row[0] = portalId;
            row[1] = emailType;
            row[2] = emailContent;
            row[3] = emailSubject;
            row[4] = emailTypeName;
            dataTable.Rows.Add(row);
        }

        private DataTable GetDataTable()
        {
            // These column names are what the grid keys read. The DataBinder.Eval call in
            // EmailsGrid_OnDataBound also relies on them.
            DataTable dataTable = new DataTable
            {
                Columns =
            {
                {"PortalId", typeof(Guid)},
                {"EmailType", typeof(int)},
                {"EmailContent", typeof(string)},
                {"EmailSubject", typeof(string)},
                {"EmailTypeName", typeof(string)}
            }
            };

            return dataTable;
        }

        /// <summary>
        /// Returns the content exactly as given, with no trimming or HTML encoding.
        /// </summary>
        public string GetDisplayEmailContent(string fullEmailContent)
        {
            return fullEmailContent;
        }

        /// <summary>
        /// Maps a type to its translated label. Any other value, such as a number with no case
        /// here, yields an empty string.
        /// </summary>
        private string TypeName(CustomEmailManager.EmailType emailType)
        {
            switch (emailType)
            {
                case CustomEmailManager.EmailType.CustomerNewQuote:
                    return Zalrivex.Skyline.Translations.Emails.CustomerNewQuote;

                case CustomEmailManager.EmailType.GoToPassToChangePassword:
                    return Zalrivex.Skyline.Translations.Emails.GoToPageToChangePassword;

                case CustomEmailManager.EmailType.OrderApproved:
                    return Zalrivex.Skyline.Translations.Emails.OrderApproved;

                case CustomEmailManager.EmailType.OrderDeclined:
                    return Zalrivex.Skyline.Translations.Emails.OrderDeclined;

                case CustomEmailManager.EmailType.ChangedPassword:
                    return Zalrivex.Skyline.Translations.Emails.PasswordChanged;

                case CustomEmailManager.EmailType.StaffOnNewQuote:
                    return Zalrivex.Skyline.Translations.Emails.NewQuoteRequests;

                case CustomEmailManager.EmailType.NewOrders:
                    return Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval;

                case CustomEmailManager.EmailType.NoPriceSet:
                    return Zalrivex.Skyline.Translations.Emails.EmailWhenPriceisZero;

                case CustomEmailManager.EmailType.EmailToUserWhenSetInActive:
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
            NoContentOrSubjectError.Text = Emails.NoContentOrSubjectError;
            FollowingPlaceHoldersMissingError.Text = Emails.EmailMustContainFollowingPlaceholders;
        }

        /// <summary>
        /// Rebind makes the grid raise NeedDataSource again, which reloads the rows for the newly
        /// selected portal.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EmailsGrid.Rebind();
        }

        /// <summary>
        /// Runs for every grid item, but only the validation email's edit form gets the URL list.
        /// </summary>
        protected void EmailsGrid_OnDataBound(object sender, GridItemEventArgs e)
        {
            RadListBox urlslistBox = (RadListBox)e.Item.FindControl("UxListBoxUrls");
            Control portalUrlControl = e.Item.FindControl("SelectPortalUrl");

            // Check the primary url
            string primaryUrl = ConfigHelper.GetPortalConfig(GetEfContext(), "driver.portal-url", SelectedPortalId);

            if (e.Item is GridEditFormItem)
            {
                GridEditFormItem item = e.Item as GridEditFormItem;
                int emailType = (int)DataBinder.Eval(item.DataItem, "emailType");
                // Only the validation email's edit form lists portal URLs; other types leave
                // SelectPortalUrl as the markup set it.
                if (emailType == (int)UserEmailType.ValidationUrl)
                {
                    if (urlslistBox != null)
                    {
                        urlslistBox.DataSource = GetPortalUrls();
                        urlslistBox.DataTextField = "Url";
                        urlslistBox.DataValueField = "Url";
                        urlslistBox.DataBind();
                        // Clearing first means only entries matching the primary URL end up
                        // selected.
                        urlslistBox.ClearSelection();

                        int count = urlslistBox.Items.Count;
                        for (int i = 0; i < count; i++)
                        {
                            RadListBoxItem urlItem = urlslistBox.Items[i];

                            // This is an exact, case-sensitive match on the URL text. The loop
                            // does not stop at the first hit, so duplicate entries are all
                            // selected and bolded.
                            if (urlItem.Text.Equals(primaryUrl))
                            {
                                urlItem.Selected = true;
                                urlItem.Font.Bold = true;
                            }
                        }
                        // The URL panel is shown only when the list box was found in the item.
                        portalUrlControl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Always resets the validation email of the selected portal, whichever row raised it, by
        /// saving the translated default subject and text. The UserEmailType value is cast to
        /// CustomEmailManager.EmailType by number.
        /// </summary>
        protected void RestoreDefault(object sender, EventArgs e)
        {
            string subject = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultSubject13;
            string emailText = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;

            CustomEmailManager.SetEmailDetails(SelectedPortalId, (CustomEmailManager.EmailType)UserEmailType.ValidationUrl, subject, emailText);
            // Closes any open edit form so the grid leaves edit mode.
            EmailsGrid.MasterTableView.ClearEditItems();
        }

        /// <summary>
        /// Sends a test of the stored validation email; other commands are ignored.
        /// </summary>
        protected void EmailsGrid_OnItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "TestEmail")
            {
                // A fixed fallback recipient, replaced by the form's test address when that text
                // box exists and is not empty.
                string toEmail = "test.recipient@mail.example";

                if (e.Item is GridEditableItem)
                {
                    GridEditableItem dataItem = e.Item as GridEditableItem;
                    RadTextBox textbox = dataItem.FindControl("UxTextboxTestEmail") as RadTextBox;

                    if (textbox != null && !string.IsNullOrEmpty(textbox.Text))
                    {
                        toEmail = textbox.Text;
                    }
                }

                var context = GetEfContext();

                var type = (int)UserEmailType.ValidationUrl;
                // The test uses the stored email, not any text currently typed in the edit form.
                CustomEmail email = UserHelper.GetSystemEmail(SelectedPortalId, type, context);
                string result = string.Empty;
                string emailContent = email.EmailContent;
                if (string.IsNullOrEmpty(emailContent))
                    emailContent = Zalrivex.Skyline.Translations.Website.SystemEmailDefaultText13;

                // Unlike the grid view, no token is appended here. Stored content lacking
                // {activateButton} is sent without the anchor.
                if (emailContent.Contains("{activateButton}"))
                    emailContent = emailContent.Replace("{activateButton}", activateButton);

                // The link is built only when an {activationUrl} token is present, so {portalUrl}
                // is replaced only in that case too.
                if (emailContent.Contains("{activationUrl}"))
                {
                    string url = HttpContext.Current.Request.Url.Host;
                    bool https = HttpContext.Current.Request.IsSecureConnection;
                    url = https ? "https://" + url : "http://" + url;
                    // The token is built from CurrentUserGuid, the signed-in user's own id.
                    string code = Zalrivex.Skyline.BusinessLayer.UserManager.GetUserIdToken(CurrentUserGuid.ToString());
                    emailContent = emailContent.Replace("{portalUrl}", url);
                    emailContent = emailContent.Replace("{activationUrl}", url + "/Driver/Activation.aspx?" + code);
                }
                Zalrivex.Skyline.BusinessLayer.Email.SendEmail(context, toEmail, email.EmailSubject, emailContent,
                    SelectedPortalId, out result);
            }
        }
    }
}
