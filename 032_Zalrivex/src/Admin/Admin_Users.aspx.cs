/*
 * Lists, edits, disables, deletes and exports the membership users of the portal chosen in
 * PortalSelector1, shown in a Telerik RadGrid. The grid gets its rows in grdUsers_NeedDataSource,
 * based on the filter chosen in UxLoad. Row commands and toolbar buttons call UserManager,
 * UserHelper and the ASP.NET Membership API, then rebind. The delete and disable-selected paths
 * set the selector's application name with ApplicationManager.SetTempApplicationName first and
 * restore it with ResetApplicationName at the end. userGrid_EditCommand stores the edited row's
 * user id in ViewState so that a later UxButtonDisableUser_OnClick knows which user to act on.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASP;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.Library;
using Image = System.Web.UI.WebControls.Image;
using Zalrivex.Skyline.TypedLists;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Admin
{
    /// <summary>
    /// Summary description for Users
    /// </summary>
    public class User : AdminBasePage
    {
        /// <summary>
        /// These controls are matched to the markup by ID. pnl also raises the client-side alerts
        /// used for validation and error messages.
        /// </summary>
        protected RadAjaxPanel pnl;
        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected RadButton UxButtonAddUser;
        protected RadComboBox UxLoad;
        protected RadButton UxButtonLoad;
        protected RadButton UxDeleteSelected;
        protected RadButton UxButtonExport;
        protected AjaxControlToolkit.ConfirmButtonExtender ConfirmButtonExtender1;
        protected Label notDeleteCurrentUserLabel;
        protected Label CannotDeleteHostAdminErrorLabel;
        protected RadGrid userGrid;
        protected WebControls_AdminFooter AdminFooter1;
        protected Label UxLabelError;

        protected global::ProfileCommon Profile
        {
            get
            {
                // This is a hard cast, so it throws InvalidCastException if the profile is not a
                // ProfileCommon. ApplicationInstance below uses "as" and gives null on a mismatch
                // instead.
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }

        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            // Hides the base Master with a typed version. The cast throws if the page runs under a
            // master of another type.
            get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
        }


        /// <summary>
        /// override the onInit
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;

            UxButtonAddUser.Text = Zalrivex.Skyline.Translations.Website.Addanewuser;
        }


        /// <summary>
        /// userGrid_DeleteCommand
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void userGrid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            // The clicked row's "userID" data key identifies the user. new Guid throws
            // FormatException if the key's text is not a GUID.
            GridEditableItem editedItem = e.Item as GridEditableItem;
            Guid userId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["userID"].ToString());
            DeleteUser(userId);
            // DeleteUser already rebinds on success, so this extra rebind also refreshes the grid
            // after the error and self-delete paths.
            userGrid.Rebind();
        }


        /// <summary>
        /// DisableButton_Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DisableButton_Clicked(object sender, CommandEventArgs e)
        {
            DisableSelectedUsers();
            userGrid.Rebind();
        }


        /// <summary>
        /// grdUsers_NeedDataSource
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdUsers_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // UxLoad picks which user set to load; any other value falls through to the full list.
            SkylineEntities efContext = GetEfContext();

            // Rebind() raises this event, so every refresh reads UxLoad again and calls the helper
            // again. This handler keeps no copy of earlier results.
            switch (UxLoad.SelectedValue)
            {
                case "All":
                    userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    break;
                case "NotApproved":
                    userGrid.DataSource = UserHelper.GetAllInactiveUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    break;
                case "Duplicate":
                    userGrid.DataSource = UserHelper.GetAllDuplicateUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    break;
                case "NoEmail":
                    userGrid.DataSource = UserHelper.GetAllUsersWithNoEmailInApplication(PortalSelector1.ApplicationName, efContext);
                    break;
                case "DatabaseError":
                    userGrid.DataSource = UserHelper.GetAllUsersWithEmptyGuids(PortalSelector1.ApplicationName, efContext);
                    break;
                default:
                    userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    break;
            }
        }

        /// <summary>
        /// DisableSelectedUsers
        /// </summary>
        private void DisableSelectedUsers()
        {
            // Membership calls below run against the selected portal's application, so this must
            // stay paired with the ResetApplicationName at the end.
            ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

            GridItemCollection itemCollection = userGrid.SelectedItems;

            // Lets the loop keep going past the signed-in user and show the "cannot delete
            // yourself" label once afterwards.
            bool currentUserIsSelected = false;

            foreach (GridItem item in itemCollection)
            {
                Guid userId = new Guid(item.OwnerTableView.DataKeyValues[item.ItemIndex]["userID"].ToString());

                if (userId != CurrentUserGuid)
                {
                    // Host accounts are checked and skipped only when Global.IsAdmin() is true.
                    // Otherwise every selected user except the current one is disabled.
                    if (Global.IsAdmin())
                    {
                        // IsHost gets the user id together with the portal id parsed from the
                        // selector. FormatException is thrown if that value is not a GUID.
                        if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
                        {
                            CannotDeleteHostAdminErrorLabel.Visible = true;
                        }
                        else
                        {
                            UserManager.DisableUser(userId);
                        }
                    }
                    else
                    {
                        UserManager.DisableUser(userId);
                    }
                }
                else
                {
                    currentUserIsSelected = true;
                }
            }

            if (currentUserIsSelected)
            {
                notDeleteCurrentUserLabel.Visible = true;
            }

            ApplicationManager.ResetApplicationName();
        }

        /// <summary>
        /// DeleteUser
        /// </summary>
        /// <param name="userId"></param>
        private void DeleteUser(Guid userId)
        {
            ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

            // Stays empty when nothing is deleted (the signed-in user or a host). That sends the
            // flow to the success branch and clears the error label.
            string error = string.Empty;

            if (userId != CurrentUserGuid)
            {
                if (Global.IsAdmin())
                {
                    if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
                    {
                        CannotDeleteHostAdminErrorLabel.Visible = true;
                    }
                    else
                    {
                        // UserManager.DeleteUser returns an error string. An empty result is
                        // treated below as success.
                        error = UserManager.DeleteUser(GetEfContext(), userId);
                    }
                }
                else
                {
                    error = UserManager.DeleteUser(GetEfContext(), userId);
                }
            }
            else
            {
                notDeleteCurrentUserLabel.Visible = true;
            }

            if (!string.IsNullOrEmpty(error))
            {
                pnl.Alert("An error occured trying to delete this user. See error message at the bottom of this page");
            }
            else
            {
                userGrid.MasterTableView.ClearEditItems();
                userGrid.Rebind();
            }

            // Example: a 1500-character error is cut to its first 1000 characters plus "...", 1003
            // characters in all.
            if (error.Length > 1000)
            {
                error = error.Substring(0, 1000) + "...";
            }

            // Written on every call, even when empty, so a successful delete clears a message left
            // from an earlier postback.
            UxLabelError.Text = error;
            ApplicationManager.ResetApplicationName();
        }

        /// <summary>
        /// DeleteSelectedUsers
        /// </summary>
        private void DeleteSelectedUsers()
        {
            ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

            GridItemCollection itemCollection = userGrid.SelectedItems;
            // Each delete in the loop overwrites error. After the loop it holds only the result of
            // the last delete attempted; earlier messages are not kept.
            string error = string.Empty;

            foreach (GridItem item in itemCollection)
            {
                Guid userId = new Guid(item.OwnerTableView.DataKeyValues[item.ItemIndex]["userID"].ToString());

                if (userId != CurrentUserGuid)
                {
                    if (Global.IsAdmin())
                    {
                        if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
                        {
                            CannotDeleteHostAdminErrorLabel.Visible = true;
                        }
                        else
                        {
                            error = UserManager.DeleteUser(GetEfContext(), userId);
                        }

                    }
                    else
                    {
                        error = UserManager.DeleteUser(GetEfContext(), userId);
                    }
                }
                else
                {
                    notDeleteCurrentUserLabel.Visible = true;
                }
            }

            // Rebinds once after the whole loop, and again in the success branch below.
            userGrid.Rebind();

            if (!string.IsNullOrEmpty(error))
            {
                pnl.Alert("An error occured trying to delete this user. See error message at the bottom of this page");
            }
            else
            {
                userGrid.MasterTableView.ClearEditItems();
                userGrid.Rebind();
            }

            if (error.Length > 1000)
            {
                error = error.Substring(0, 1000) + "...";
            }

            UxLabelError.Text = error;
            ApplicationManager.ResetApplicationName();
        }



        /// <summary>
        /// Loads the user's roles and formats them in a comma delimited string.
        /// </summary>
        /// <param name="username">Defines the username of the current row in the Users grid.</param>
        /// <returns>A comma delimited string of the user's roles.</returns>
        public string GetRoles(string username)
        {
            // Get the roles as a string array
            string tmp = String.Empty;
            // Uses the default Roles provider with whatever application name is active at that
            // moment.
            string[] roles = Roles.GetRolesForUser(username);

            // Sorting keeps the output order stable. Example: roles {"Editors","Admins"} give
            // "Admins, Editors", and a user with no roles gives an empty string.
            Array.Sort(roles);

            foreach (string s in roles)
            {
                // The separator goes before every name except the first, so the result has no
                // leading or trailing comma.
                if (tmp != String.Empty)
                {
                    tmp += ", " + s;
                }
                else
                {
                    tmp += s;
                }
            }
            // Return the comma delimited string.
            return tmp;
        }
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Guid portalId = SelectedPortalId;
            PortalEntity portal = PortalManager.GetPortal(portalId);
            // Saved in ViewState so UxButtonAddUser_Click can pass this portal id on a later
            // postback.
            ViewState["Pid"] = portal.PortalId.ToString();
            // Points the membership application at the new portal before the rebind reloads the
            // grid. This handler does not call ResetApplicationName.
            ApplicationManager.SetTempApplicationName(portal.ApplicationName);

            userGrid.Rebind();
            Global.fromPortaluser = true;

        }

        /// <summary>
        /// Returns the selected portal id
        /// </summary>
        protected Guid SelectedPortalId
        {
            get
            {
                // Throws FormatException if the selector's value is not a GUID.
                return new Guid(PortalSelector1.Selected.ToString());
            }
        }


        /// <summary>
        /// userGrid_UpdateCommand
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void userGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            // Values come from the row's edit form. If a named control is missing, FindControl
            // returns null and these lines throw.
            string email = ((RadTextBox)editedItem.FindControl("EmailTextBox")).Text;
            bool notApproved = ((CheckBox)editedItem.FindControl("NotApprovedCheckbox")).Checked;
            bool locked = ((CheckBox)editedItem.FindControl("UxCheckboxLockedUser")).Checked;
            bool sendPW = ((CheckBox)editedItem.FindControl("SendUserNewPasswordCheckbox")).Checked;
            Guid userId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["userID"].ToString());

            // Validation runs before any change, so a rejected address leaves the user untouched.
            if (!Email.IsValidEmail(email))
            {
                pnl.Alert("invalid email address");
                return;
            }

            // Passing false as userIsOnline means this lookup does not update the user's
            // last-activity time.
            MembershipUser user = Membership.Provider.GetUser(userId, false);

            // A self-edit is blocked only from setting Not Approved. The admin can still change
            // their own email and unlock state.
            if (CurrentUserGuid == userId)
            {
                string accountSettingsError = "You cannot change your own user settings to Not Approved";
                if (notApproved)
                {
                    pnl.Alert(accountSettingsError);
                    e.Canceled = true;
                    return;
                }

            }

            //only proceed if the user has been properly provided by the Provider
            if (user != null)
            {
                // This step only unlocks. A checked box leaves the lock state as it is, because
                // nothing here locks an account.
                if (!locked)
                {
                    user.UnlockUser();
                }
                // The old not-approved flag is read before UpdateUserInactive writes the new one.
                // Swapping the two calls would make the flags always equal, and no notification
                // would ever be sent.
                SkylineEntities efContext = GetEfContext();

                // get current value
                bool entityNotApproved = UserHelper.IsUserNotApproved(userId, efContext);

                // set the in-active flag
                UserHelper.UpdateUserInactive(userId, notApproved, efContext);

                //update email
                if (!String.IsNullOrEmpty(email))
                {
                    user.Email = email;
                }

                string subject = string.Empty;
                string message = string.Empty;

                // Mail goes out only when the flag changes. Ticking Not Approved on an approved
                // user sends the AccountDeactivated template; unticking it sends AccountApproved.
                if (notApproved != entityNotApproved)
                {
                    // send new email
                    if (notApproved)
                    {
                        var emailId = (int)CustomEmailManager.EmailType.AccountDeactivated;
                        var templateEmail = ConfigHelper.GetCustomEmail(GetEfContext(), PortalId, emailId);
                        subject = templateEmail.EmailSubject;
                        // {username} in the template is replaced with the login name. A failed
                        // send is only reported; the update still continues.
                        message = templateEmail.EmailContent.Replace("{username}", user.UserName);
                    }
                    else
                    {
                        var emailId = (int)CustomEmailManager.EmailType.AccountApproved;
                        var templateEmail = ConfigHelper.GetCustomEmail(GetEfContext(), PortalId, emailId);
                        subject = templateEmail.EmailSubject;
                        message = templateEmail.EmailContent.Replace("{username}", user.UserName);
                    }

                    string error;
                    var success = Email.SendEmail(GetEfContext(), user.Email, subject, message, PortalId, out error);

                    if (!success)
                    {
                        ShowMessageBox(string.Format("{0}\n{1}", Zalrivex.Skyline.Translations.Website.EmailError, error), Zalrivex.Skyline.Translations.Common.Error);
                    }
                }

                // Saves the email set above. UnlockUser has already taken effect on its own.
                Membership.UpdateUser(user);

                if (sendPW)
                {
                    RadComboBox dropDown = editedItem.FindControl("URLDropDown") as RadComboBox;

                    // Defaults to the current request's host. The URL chosen in the row's
                    // drop-down overrides it when one is selected.
                    string urlToSend = Request.Url.Host;
                    if (dropDown != null && dropDown.SelectedItem != null)
                    {
                        urlToSend = dropDown.SelectedItem.Text;
                    }

                    // A null HTTPS value counts as false. If no portal row matches, FirstOrDefault
                    // also gives false, so the link falls back to http. The lookup uses the page's
                    // PortalId.
                    bool IsHttps = efContext.Portals.Where(p => p.PortalId == this.PortalId).Select(p => p.HTTPS ?? false).FirstOrDefault();

                    string httpVar = (IsHttps == true) ? "https://" : "http://";
                    string MessageBody = CustomEmailManager.GetEmailContent(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ForgotPassword);
                    string Subject = CustomEmailManager.GetEmailSubject(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ForgotPassword);
                    string userName = user.UserName;
                    // Returns either a token or one of the error strings tested below.
                    string token = UserManager.GetPasswordResetToken(userName, this.PortalId);

                    // These early returns happen after Membership.UpdateUser, so the other edits
                    // are already saved and the row stays in edit mode.
                    if (token == "user-does-not-exist" || token == "unable-to-find-user")
                    {
                        pnl.Alert("Username not found"); return;
                    }
                    if (token == "user-not-enabled")
                    {
                        pnl.Alert("Username is not enabled."); return;
                    }
                   
                    // The link is built from the scheme, the chosen host,
                    // "/ResetPassword.aspx?token=" and the token. It replaces {ChangePasswordLink}
                    // in the ForgotPassword template, and the portal's email template is applied
                    // afterwards.
                    string resetPasswordUrl = Environment.NewLine + "<a href='" + httpVar + urlToSend + "/ResetPassword.aspx?token=" + token + @"'>Reset Password</a>";
                    MessageBody = MessageBody.Replace("{ChangePasswordLink}", resetPasswordUrl);
                    MessageBody = EmailTemplateManager.ApplyTemplateToEmail(this.PortalId, MessageBody);
                    string errorMessage = string.Empty;
                    bool Sent = Email.SendEmail(GetEfContext(), user.Email, Subject, MessageBody, PortalId, out errorMessage);

                    if (!Sent)
                    {
                        ShowMessageBox(String.Format("{0}\n{1}",
                                                     Zalrivex.Skyline.Translations.Website.EmailError, errorMessage),
                                       Zalrivex.Skyline.Translations.Common.Error);
                    }
                }
                // Reached only when the provider returned the user. A null user leaves the grid in
                // edit mode with no message.
                userGrid.MasterTableView.ClearEditItems();
                userGrid.Rebind();
            }
        }



        /// <summary>
        /// userGrid_ItemDataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void userGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Edit forms get the portal's website URLs in URLDropDown. The update handler uses the
            // chosen URL as the host of the password reset link.
            if (e.Item is GridEditableItem)
            {
                RadComboBox dropDown = e.Item.FindControl("URLDropDown") as RadComboBox;
                Label portalLabel = e.Item.FindControl("PortalURLLabel") as Label;
                if (dropDown != null)
                {
                    EntityCollection collection = WebsiteManager.GetWebsites(PortalSelector1.Selected.Value);
                    foreach (WebsiteEntity url in collection)
                    {
                        dropDown.Items.Add(new RadComboBoxItem(url.Url));
                    }

                    // With zero or one URL there is nothing to choose, so the drop-down and its
                    // label are hidden.
                    if (dropDown.Items.Count < 2)
                    {
                        dropDown.Visible = false;
                        portalLabel.Visible = false;
                    }
                }
            }

            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;

                // The Inactive and Locked check box cells drive the matching icon columns. Each
                // icon is shown only when its box is checked; otherwise the icon control is
                // hidden.
                CheckBox notApprovedCheckBox = item["Inactive"].Controls[0] as CheckBox;
                if (notApprovedCheckBox.Checked == true)
                {
                    ImageButton notApprovedImage = item["InactiveUser"].Controls[0] as ImageButton;
                    notApprovedImage.ImageUrl = "~/images/Admin Icons/inactive.png";
                }
                else
                {
                    item["InactiveUser"].Controls[0].Visible = false;
                }

                CheckBox lockedCheckBox = item["Locked"].Controls[0] as CheckBox;
                if (lockedCheckBox.Checked == true)
                {
                    ImageButton lockedImage = item["LockedUser"].Controls[0] as ImageButton;
                    lockedImage.ImageUrl = "~/images/Admin Icons/lock_16.png";
                }
                else
                {
                    item["LockedUser"].Controls[0].Visible = false;
                }
            }
        }

        /// <summary>
        /// Translate form controls
        /// </summary>
        private void Translate()
        {
            // These label texts go with the self-delete and host-protection paths in the delete
            // and disable methods.
            notDeleteCurrentUserLabel.Text = Zalrivex.Skyline.Translations.Website.CannotDeleteYourself;
            CannotDeleteHostAdminErrorLabel.Text = Zalrivex.Skyline.Translations.Website.CannotDeleteAHost;
        }

        /// <summary>
        /// Display a mesage box to the user
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        public void ShowMessageBox(string message, string title)
        {
            // RegisterStartupScript ignores a key that is already registered. Because key2 and
            // key3 are fixed, only the first call in a request adds its scripts.
            Page page = HttpContext.Current.Handler as Page;
            // JavaScriptStringEncode escapes quotes and line breaks, so the "\n" that callers put
            // in messages stays inside the string literal.
            page.RegisterStartupScript("key2", "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
            page.RegisterStartupScript("key3", "<script>document.title = '" + HttpUtility.JavaScriptStringEncode(title) + "';</script>");
        }


        /// <summary>
        /// UxButtonAddUser_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonAddUser_Click(object sender, EventArgs e)
        {
            // Adding is refused for portals using Windows authentication. Otherwise the page
            // redirects to AddNewUser.aspx with the portal id saved by
            // PortalSelector_OnSelectionChanged, or with the selector's current value if none was
            // saved.
            if (UsingWindowsAuthentication)
            {
                pnl.Alert("Users cannot be added to a portal that is set for LDAP authentication");
            }
            else
            {
                // Determine where redirect 
                if (ViewState["Pid"] != null)
                {
                    // Convert to String
                    string pid = System.Convert.ToString(ViewState["Pid"]);

                    // Response Redirect 
                    Response.Redirect("~/Admin/AddNewUser.aspx?Pid=" + pid);
                }
                else
                {
                    // Response Redirect 
                    Response.Redirect("~/Admin/AddNewUser.aspx?Pid=" + SelectedPortalId.ToString());
                }
            }
        }

        /// <summary>
        /// userGrid_PreRender
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void userGrid_PreRender(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// UxButtonLoad_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonLoad_Click(object sender, EventArgs e)
        {
            SkylineEntities efContext = GetEfContext();
            
            // Each branch sets DataSource and then calls Rebind, which raises
            // grdUsers_NeedDataSource. That handler sets DataSource again from the same UxLoad
            // value, so each helper is called both here and there.
            switch (UxLoad.SelectedValue)
            {
                case "All":
                    userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
                case "NotApproved":
                    userGrid.DataSource = UserHelper.GetAllInactiveUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
                case "Duplicate":
                    userGrid.DataSource = UserHelper.GetAllDuplicateUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
                case "NoEmail":
                    userGrid.DataSource = UserHelper.GetAllUsersWithNoEmailInApplication(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
                case "DatabaseError":
                    userGrid.DataSource = UserHelper.GetAllUsersWithEmptyGuids(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
                default:
                    userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, efContext);
                    userGrid.Rebind();
                    break;
            }
        }


        /// <summary>
        /// Kept in ViewState, so this value belongs to this page and its postbacks only.
        /// </summary>
        Guid selectedUserId
        {
            // Guid.Empty means no row has been put in edit mode yet. userGrid_EditCommand sets the
            // value on an earlier postback.
            get { return ViewState["SelectedUserId"] != null ? (Guid)ViewState["SelectedUserId"] : Guid.Empty; }
            set { ViewState["SelectedUserId"] = value; }
        }

        /// <summary>
        /// UxButtonDisableUser_OnClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonDisableUser_OnClick(object sender, EventArgs e)
        {
            // Does nothing until a row has been opened for editing, which is what stores the id.
            if (selectedUserId == Guid.Empty)
            {
                return;
            }

            MembershipUser user = Membership.Provider.GetUser(selectedUserId, false);

            if (user == null)
            {
                return;
            }

            string email = user.Email;
            if (!Email.IsValidEmail(email))
            {
                pnl.Alert("invalid email address");
                return;
            }

            //send new email
            int emailId = (int)CustomEmailManager.EmailType.AccountDeactivated;
            var templateEmail = ConfigHelper.GetCustomEmail(GetEfContext(), PortalId, emailId);
            string subject = templateEmail.EmailSubject;
            string message = templateEmail.EmailContent.Replace("{username}", user.UserName);
            string error;
            // The mail is sent first. If sending fails the method returns, so the inactive flag
            // changes only after a successful send.
            bool success = Email.SendEmail(GetEfContext(), email, subject, message, PortalId, out error);

            if (!success)
            {
                pnl.Alert(String.Format("{0}: {1}", Zalrivex.Skyline.Translations.Website.EmailError, error));
                return;
            }

            // Only the inactive flag is written, through UserHelper. No Membership.UpdateUser call
            // happens here.
            UserHelper.UpdateUserInactive(selectedUserId, true, GetEfContext());
            userGrid.MasterTableView.ClearEditItems();
            userGrid.Rebind();
        }

        /// <summary>
        /// userGrid_EditCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void userGrid_EditCommand(object sender, GridCommandEventArgs e)
        {
            // get the selected user (before any binding is performed)
            GridEditableItem selectedItem = e.Item as GridEditableItem;
            if (selectedItem != null)
            {
                // Read from the data key while the edit command is handled, before any rebind
                // changes the rows.
                Guid userId = new Guid(selectedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["userID"].ToString());
                selectedUserId = userId;
            }
        }

        /// <summary>
        /// UxDeleteSelected_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxDeleteSelected_Click(object sender, EventArgs e)
        {
            DeleteSelectedUsers();
        }

        protected void UxButtonExport_Click(object sender, EventArgs e)
        {
            // IgnorePaging exports every row, not just the visible page. The CSV is
            // comma-separated, each value is quoted, and ExportOnlyData leaves out grid formatting
            // and controls.
            userGrid.ExportSettings.FileName = "User List";
            userGrid.ExportSettings.ExportOnlyData = true;
            userGrid.ExportSettings.IgnorePaging = true;
            userGrid.ExportSettings.OpenInNewWindow = true;
            userGrid.ExportSettings.Csv.ColumnDelimiter = GridCsvDelimiter.Comma;
            userGrid.ExportSettings.Csv.EncloseDataWithQuotes = true;
            userGrid.MasterTableView.ExportToCSV();
        }
    }
}
