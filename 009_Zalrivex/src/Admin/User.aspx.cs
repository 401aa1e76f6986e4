/*
 * Admin page that lists, edits, disables and deletes the membership users of the portal chosen in
 * PortalSelector1, shown in a Telerik RadGrid. Each grid rebind runs grdUsers_NeedDataSource,
 * which picks a UserHelper query from the UxLoad filter. The disable and delete paths wrap their
 * work in ApplicationManager.SetTempApplicationName and ResetApplicationName. They also skip the
 * signed-in user and, for Global.IsAdmin() callers, any host of the selected portal.
 * userGrid_EditCommand stores the edited row's key in view state for UxButtonDisableUser_OnClick.
 * userGrid_UpdateCommand saves edits and sends status and password-reset emails.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Translations = Zalrivex.Skyline.Translations;


namespace Admin
{
  public partial class User : AdminBasePage
  {
    /// <summary>
    /// Kept in ViewState so the row chosen by userGrid_EditCommand survives postbacks. A missing
    /// entry, or one that is not a Guid, reads as Guid.Empty, which UxButtonDisableUser_OnClick
    /// treats as "no user chosen".
    /// </summary>
    private Guid selectedUserId
    {
      get
      {
        object value = this.ViewState["SelectedUserId"];
        return value is Guid ? (Guid)value : Guid.Empty;
      }
      set { this.ViewState["SelectedUserId"] = value; }
    }

    protected override void OnInit(EventArgs e)
    {
      // The access flags and button text are set only after the base class has run its own init.
      base.OnInit(e);
      AllowHosts = true;
      AllowPortalAdmins = true;
      UxButtonAddUser.Text = Translations.Website.Addanewuser;
    }

    #region Event Handlers

    protected void userGrid_DeleteCommand(object source, GridCommandEventArgs e)
    {
      GridEditableItem gridEditItem = e.Item as GridEditableItem;
      // DataKeyValues is indexed by the row's ItemIndex and yields a Hashtable of the row's key
      // fields. Its "userID" entry is turned into text and parsed into a Guid, which throws if the
      // text is not in Guid format.
      Guid userId = new Guid(((Hashtable)gridEditItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["userID"].ToString());
      this.DeleteUser(userId);
      // The rebind raises NeedDataSource, so the grid redraws with the current UxLoad filter after
      // the delete.
      userGrid.Rebind();
    }

    protected void DisableButton_Clicked(Object sender, CommandEventArgs e)
    {
      DisableSelectedUsers();
      userGrid.Rebind();
    }

    #endregion

    #region RadGrid Events

    /// <summary>
    /// Runs on every Rebind, so this filter list must match the cases in UxButtonLoad_Click;
    /// an unknown filter falls to the default (all users) here.
    /// </summary>
    protected void grdUsers_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
      var context = base.GetEfContext();
      var value = UxLoad.SelectedValue;

      // The match is exact and case-sensitive, so a value such as "all" takes the default branch.
      switch (value)
      {
        case "All":
          userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, context);
          break;
        case "NotApproved":
          userGrid.DataSource = UserHelper.GetAllInactiveUsersInApplication(PortalSelector1.ApplicationName, context);
          break;
        case "Duplicate":
          userGrid.DataSource = UserHelper.GetAllDuplicateUsersInApplication(PortalSelector1.ApplicationName, context);
          break;
        case "NoEmail":
          userGrid.DataSource = UserHelper.GetAllUsersWithNoEmailInApplication(PortalSelector1.ApplicationName, context);
          break;
        case "DatabaseError":
          userGrid.DataSource = UserHelper.GetAllUsersWithEmptyGuids(PortalSelector1.ApplicationName, context);
          break;
        default:
          userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, context);
          break;
      }
    }

    #endregion

    private void DisableSelectedUsers()
    {
      //This is needed to insure that the correct users are shown selected
      ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

      // Only rows the user ticked in the grid are processed; with no selection the loop does
      // nothing and only the app name is reset.
      GridItemCollection items = this.userGrid.SelectedItems;
      bool deletedOwnAccount = false;

      foreach (GridItem selectedItem in items)
      {
        Guid userId = new Guid(((Hashtable)selectedItem.OwnerTableView.DataKeyValues[selectedItem.ItemIndex])["userID"].ToString());

        // The signed-in user is never disabled. The flag makes notDeleteCurrentUserLabel show once
        // after the loop, however many times the own row is met.
        if (userId != base.CurrentUserGuid)
        {
          // The host check runs only for Global.IsAdmin() callers; any other caller reaches
          // DisableUser without it. A host row sets the error label and the loop goes on to the
          // next row.
          if (Global.IsAdmin())
          {
            if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
              this.CannotDeleteHostAdminErrorLabel.Visible = true;
            else
              UserManager.DisableUser(userId);
          }
          else
            UserManager.DisableUser(userId);
        }
        else
          deletedOwnAccount = true;
      }

      if (deletedOwnAccount)
        this.notDeleteCurrentUserLabel.Visible = true;

      //This is needed in case the appname was stored in a session variable
      //When this function returns, the next function to execute is the NeedDataSource event for the grid, so this insures the correct data is drawn
      ApplicationManager.ResetApplicationName();
    }

    private void DeleteUser(Guid userId)
    {
      //This is needed to insure that the correct users are shown deleted
      ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);
      // error stays empty when the user is skipped as self or host, so those cases take the
      // success branch below and clear the edit row.
      string error = string.Empty;
      if (userId != base.CurrentUserGuid)
      {
        if (Global.IsAdmin())
        {
          if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
            this.CannotDeleteHostAdminErrorLabel.Visible = true;
          else
            error = UserManager.DeleteUser(base.GetEfContext(), userId);
        }
        else
          error = UserManager.DeleteUser(base.GetEfContext(), userId);
      }
      else
        this.notDeleteCurrentUserLabel.Visible = true;

      if (!String.IsNullOrEmpty(error))
      {
        // The full provider message goes to UxLabelError; the alert only points the user to it.
        pnl.Alert("An error occured trying to delete this user. See error message at the bottom of this page");
      }
      else
      {
        this.userGrid.MasterTableView.ClearEditItems();
        this.userGrid.Rebind();
      }
      
      // Long messages are cut to 1000 characters plus "...". For example, a 1500-character error
      // becomes 1003 characters.
      if (error.Length > 1000)
        error = error.Substring(0, 1000) + "...";

      UxLabelError.Text = error;

      //This is needed in case the appname was stored in a session variable
      //When this function returns, the next function to execute is the NeedDataSource event for the grid, so this insures the correct data is drawn
      ApplicationManager.ResetApplicationName();
    }

    private void DeleteSelectedUsers()
    {
      //This is needed to insure that the correct users are shown deleted
      ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

      GridItemCollection items = this.userGrid.SelectedItems;
      string error = string.Empty;

      // Each DeleteUser call overwrites error, so the alert and UxLabelError reflect the result of
      // the last row deleted, not every row.
      foreach (GridItem selectedItem in items)
      {
        Guid userId = new Guid(((Hashtable)selectedItem.OwnerTableView.DataKeyValues[selectedItem.ItemIndex])["userID"].ToString());

        if (userId != base.CurrentUserGuid)
        {
          if (Global.IsAdmin())
          {
            if (UserManager.IsHost(userId, new Guid(PortalSelector1.Selected.ToString())))
              this.CannotDeleteHostAdminErrorLabel.Visible = true;
            else
              error = UserManager.DeleteUser(base.GetEfContext(), userId);
          }
          else
            error = UserManager.DeleteUser(base.GetEfContext(), userId);
        }
        else
          this.notDeleteCurrentUserLabel.Visible = true;
      }
      // Rebinds once unconditionally; on success it is rebound again after the edit items are
      // cleared.
      this.userGrid.Rebind();

      if (!String.IsNullOrEmpty(error))
      {
        pnl.Alert("An error occured trying to delete this user. See error message at the bottom of this page");
      }
      else
      {
        this.userGrid.MasterTableView.ClearEditItems();
        this.userGrid.Rebind();
      }

      if (error.Length > 1000)
        error = error.Substring(0, 1000) + "...";

      UxLabelError.Text = error;

      //This is needed in case the appname was stored in a session variable
      //When this function returns, the next function to execute is the NeedDataSource event for the grid, so this insures the correct data is drawn
      ApplicationManager.ResetApplicationName();
    }

    /// <summary>
    /// Returns the user's role names sorted and joined with ", ". For example, roles {"Editor",
    /// "Admin"} give "Admin, Editor". A user with no roles gets an empty string.
    /// </summary>
    public string GetRoles(string username)
    {
      string roles = string.Empty;

      string[] userRoles = System.Web.Security.Roles.GetRolesForUser(username);

      Array.Sort(userRoles);

      foreach (string userRole in userRoles)
        roles = (roles != string.Empty) ? roles + ", " + userRole : userRole;

      return roles;
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var portal = PortalManager.GetPortal(this.SelectedPortalId);

      // store Pid in view state for User.aspx/NewUser.aspx
      this.ViewState["Pid"] = portal.PortalId.ToString();

      //This is needed for the grid to show the correct users
      ApplicationManager.SetTempApplicationName(portal.ApplicationName);

      userGrid.Rebind();
      
      Global.fromPortaluser = true;
    }

    protected Guid SelectedPortalId
    {
        // Parses the selector's current value on every read, so it throws a FormatException when
        // that value is not Guid text.
        get { return new Guid(PortalSelector1.Selected.ToString()); }
    }

    protected void userGrid_UpdateCommand(object source, GridCommandEventArgs e)
    {
      GridEditableItem gridEditItem = e.Item as GridEditableItem;
      // The edit form is read through FindControl by control ID, so these IDs must match the
      // grid's edit template.
      string email = ((RadInputControl)(gridEditItem.FindControl("EmailTextBox") as RadTextBox)).Text;
      bool approved = (gridEditItem.FindControl("NotApprovedCheckbox") as CheckBox).Checked;
      bool locked = (gridEditItem.FindControl("UxCheckboxLockedUser") as CheckBox).Checked;
      bool sendPasswordReset = (gridEditItem.FindControl("SendUserNewPasswordCheckbox") as CheckBox).Checked;
      Guid userId = new Guid(((Hashtable)gridEditItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["userID"].ToString());

      if (!Email.IsValidEmail(email))
      {
        pnl.Alert("invalid email address");
        return;
      }

      MembershipUser user = Membership.Provider.GetUser(userId, false);

      // A user editing their own row may not tick NotApprovedCheckbox. The update is cancelled
      // with an alert, and nothing is saved or unlocked.
      if (base.CurrentUserGuid == userId)
      {
          var error = "You cannot change your own user settings to Not Approved";
          if (approved)
          {
              pnl.Alert(error);
              e.Canceled = true;
              return;
          }
      }

      if (user != null)
      {
        // Update the user email address and/or approved state.
        if (!locked)
          user.UnlockUser();

        var context = base.GetEfContext();
        // Read before UpdateUserInactive so the comparison below uses the stored state from before
        // this edit.
        bool wasApproved = UserHelper.IsUserNotApproved(userId, context);

        UserHelper.UpdateUserInactive(userId, approved, context);

        // An empty email has already failed IsValidEmail above if that check rejects empty text.
        // In any case, an empty value leaves the stored address unchanged.
        if (!String.IsNullOrEmpty(email))
          user.Email = email;

        string emailSubject = string.Empty;
        string emailContent = string.Empty;

        // An email is sent only when the checkbox differs from the stored state. A ticked box
        // sends custom email 9 and an unticked box sends email 10, with "{username}" replaced by
        // the user name. A failed send shows a message box but does not stop the save.
        if (approved != wasApproved)
        {
          if (approved)
          {
            const int DisableUserEmailId = 9;
            var customEmail = ConfigHelper.GetCustomEmail(base.GetEfContext(), base.PortalId, DisableUserEmailId);
            emailSubject = customEmail.EmailSubject;
            emailContent = customEmail.EmailContent.Replace("{username}", user.UserName);
          }
          else
          {
            const int ReEnableUserEmailId = 10;
            var customEmail = ConfigHelper.GetCustomEmail(base.GetEfContext(), base.PortalId, ReEnableUserEmailId);
            emailSubject = customEmail.EmailSubject;
            emailContent = customEmail.EmailContent.Replace("{username}", user.UserName);
          }
          string message;
          bool sent = Email.SendEmail(base.GetEfContext(), user.Email, emailSubject, emailContent, base.PortalId, out message);

          if (!sent)
            ShowMessageBox(Translations.Website.EmailError + "\n" + message, Translations.Common.Error);
        }

        // Persists the email change made on the MembershipUser object; the inactive flag was
        // written separately through UserHelper.
        Membership.UpdateUser(user);
        if (sendPasswordReset)
        {
            var urlDropDown = e.Item.FindControl("URLDropDown") as RadComboBox;
            var portalUrl = Request.Url.Host;
            // Uses the request's host unless the edit form has a URLDropDown with a selected item,
            // in which case that item's text is used.
            if (urlDropDown != null && urlDropDown.SelectedItem != null)
                portalUrl =((RadComboBoxItem) urlDropDown.SelectedItem).Text;

            IQueryable<bool?> usessl = (from p in context.Portals  where p.PortalId == PortalId select p.HTTPS);
            var securitystate = usessl.FirstOrDefault() == true ? "https://" : "http://";

            var emailcontent = CustomEmailManager.GetEmailContent(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ResetPassword);
            var emailsubject = CustomEmailManager.GetEmailSubject(PortalSelector1.Selected.Value, CustomEmailManager.EmailType.ResetPassword);
            
            var emailaddress = user.UserName;
           
            var resetpassword = UserManager.GetPasswordResetToken(emailaddress,PortalId);
            // GetPasswordResetToken returns these sentinel strings on failure, and any other
            // string is used as the token. The early returns come after Membership.UpdateUser, so
            // the edit is already saved, but the edit row stays open.
            if (resetpassword == "user-does-not-exist" || resetpassword == "unable-to-find-user")
            {
                pnl.Alert("Username not found");
                return;
            } 
            if (resetpassword == "user-not-enabled" )
            {
                pnl.Alert("Username is not enabled.");
                return;
            } 

            // The link is scheme + host + "/ResetPassword.aspx?token=" + token and replaces
            // "{ChangePasswordLink}" in the portal's reset-password email content before the email
            // template is applied.
            var resetpasswordlink = Environment.NewLine + "<a href='" + securitystate + portalUrl + "/ResetPassword.aspx?token=" + resetpassword + "'>Reset Password</a>";
            emailcontent = emailcontent.Replace("{ChangePasswordLink}", resetpasswordlink);
            emailcontent = EmailTemplateManager.ApplyTemplateToEmail(PortalId, emailcontent);
            
            var errorsending = string.Empty;
            var senderror = Email.SendEmail(base.GetEfContext(), user.Email, emailsubject, emailcontent, base.PortalId, out errorsending);

            if (senderror == false)
                ShowMessageBox(Translations.Website.EmailError + "\n" + errorsending, Translations.Common.Error);
        }
        this.userGrid.MasterTableView.ClearEditItems();
        this.userGrid.Rebind();
      }
    }

    protected void userGrid_ItemDataBound(object sender, GridItemEventArgs e)
    {
      if (e.Item is GridEditableItem)
      {
        var comboBox = e.Item.FindControl("URLDropDown") as RadComboBox;
        var label = e.Item.FindControl("PortalURLLabel") as Label;
        if (comboBox != null)
        {
          var url = WebsiteManager.GetWebsites(PortalSelector1.Selected.Value);
          
          foreach (WebsiteEntity entity in url)
          {
            comboBox.Items.Add(new RadComboBoxItem(entity.Url));
          }
          // With fewer than two URLs there is nothing to choose, so both the combo and its label
          // are hidden, and UpdateCommand then falls back to the request host.
          if (comboBox.Items.Count < 2)
          {
            comboBox.Visible = false;
            label.Visible = false;
          }
        }
      }
      if (e.Item is GridDataItem)
      {
        GridDataItem dataItem = e.Item as GridDataItem;
        // The bound Inactive and Locked checkbox columns drive the icon columns: a checked value
        // sets the icon image, and an unchecked one hides the button.
        CheckBox checkbox = dataItem["Inactive"].Controls[0] as CheckBox;

        if (checkbox.Checked == true)
          ((ImageButton)dataItem["InactiveUser"].Controls[0]).ImageUrl = "~/images/Admin Icons/inactive.png";
        else
          (dataItem["InactiveUser"].Controls[0]).Visible = false;

        checkbox = dataItem["Locked"].Controls[0] as CheckBox;
        if (checkbox.Checked == true)
          ((ImageButton)dataItem["LockedUser"].Controls[0]).ImageUrl = "~/images/Admin Icons/lock_16.png";
        else
          (dataItem["LockedUser"].Controls[0]).Visible = false;
      }
    }

    private void Translate()
    {
      this.notDeleteCurrentUserLabel.Text = Translations.Website.CannotDeleteYourself;
      this.CannotDeleteHostAdminErrorLabel.Text = Translations.Website.CannotDeleteAHost;
    }

    public void ShowMessageBox(string message, string title)
    {
      // Registers the scripts on the page currently handling the request. The fixed keys "key2"
      // and "key3" mean only one alert and title script is registered per request.
      Page page = (Page)HttpContext.Current.Handler;
      page.RegisterStartupScript("key2", "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
      page.RegisterStartupScript("key3", "<script>document.title = '" + title + "';</script>");
    }

    protected void UxButtonAddUser_Click(object sender, EventArgs e)
    {
      // Windows-authenticated portals cannot add users here; the alert replaces the redirect.
      if (base.UsingWindowsAuthentication)
      {
        pnl.Alert("Users cannot be added to a portal that is set for LDAP authentication");
        return;
      }
      
      // A portal chosen earlier through PortalSelector_OnSelectionChanged takes precedence over
      // the selector's current value.
      if (this.ViewState["Pid"] != null)
      {
        var id = System.Convert.ToString(this.ViewState["Pid"]);
        Response.Redirect("~/Admin/AddNewUser.aspx?portalid="+id);
        return;
      }
      
      Response.Redirect("~/Admin/AddNewUser.aspx?portalid=" + this.SelectedPortalId.ToString());
    }
    protected void userGrid_PreRender(object sender, EventArgs e)
    {
    }

    protected void UxButtonLoad_Click(object sender, EventArgs e)
    {
      var context = base.GetEfContext();
      var value = UxLoad.SelectedValue;
      
      // Must stay in step with grdUsers_NeedDataSource. Rebind raises NeedDataSource, which
      // assigns DataSource again from the same UxLoad value, so a filter missing there would be
      // replaced by the default list.
      switch (value)
      {
          case "All":
              userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
          case "NotApproved":
              userGrid.DataSource = UserHelper.GetAllInactiveUsersInApplication(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
          case "Duplicate":
              userGrid.DataSource = UserHelper.GetAllDuplicateUsersInApplication(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
          case "NoEmail":
              userGrid.DataSource = UserHelper.GetAllUsersWithNoEmailInApplication(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
          case "DatabaseError":
              userGrid.DataSource = UserHelper.GetAllUsersWithEmptyGuids(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
          default:
              userGrid.DataSource = UserHelper.GetAllUsersInApplication(PortalSelector1.ApplicationName, context);
              this.userGrid.Rebind();
              break;
      }
    }

    protected void UxButtonDisableUser_OnClick(object sender, EventArgs e)
    {
      // Needs a row opened through userGrid_EditCommand; without one the click does nothing.
      if (selectedUserId == Guid.Empty)
        return;

      MembershipUser user = Membership.Provider.GetUser(selectedUserId, false);
      
      if (user == null)
        return;

      string toemail = user.Email;
      if (!Email.IsValidEmail(toemail))
      {
        pnl.Alert("invalid email address");
        return;
      }

      const int DisableUserEmailId = 9;
      var customEmail = ConfigHelper.GetCustomEmail(base.GetEfContext(), base.PortalId, DisableUserEmailId);
      string emailSubject = customEmail.EmailSubject;
      string emailContent = customEmail.EmailContent.Replace("{username}", user.UserName);
      string message;

      // The user is marked inactive only after the notice email to the stored address is sent. A
      // failed send, or an address that fails IsValidEmail, leaves the user unchanged.
      bool sent = Email.SendEmail(base.GetEfContext(), toemail, emailSubject, emailContent, base.PortalId, out message);
      if (!sent)
      {
        pnl.Alert(Translations.Website.EmailError + ": " + message);
        return;
      }
      UserHelper.UpdateUserInactive(selectedUserId, true, base.GetEfContext());
      this.userGrid.MasterTableView.ClearEditItems();
      this.userGrid.Rebind();
    }

    protected void userGrid_EditCommand(object sender, GridCommandEventArgs e)
    {
      GridEditableItem gridEditItem = e.Item as GridEditableItem;
      if (gridEditItem != null)
      {
        Guid userId = new Guid(((Hashtable)gridEditItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["userID"].ToString());
        selectedUserId = userId;
      }
    }

    protected void UxDeleteSelected_Click(object sender, EventArgs e)
    {
      DeleteSelectedUsers();
    }


    protected void UxButtonExport_Click(object sender, EventArgs e)
    {
      // Exports every page of the grid, data only, as a comma-separated file with each value
      // quoted.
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
