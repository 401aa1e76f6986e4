/*
 * Assigns accounts to individual users of a portal. Choosing a portal stores its id in a hidden
 * field, loads its users and accounts, and disables the lists. Selecting a user fills the selected
 * list with that user's accounts and the available list with the portal's other accounts, then
 * enables editing. Saving replaces all of the user's account links in one transaction. A checkbox
 * switches user-specific accounts for the portal, and switching it on also sets two related
 * account settings.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;
using Zalrivex.Skyline.Setup.Database;
using Translations = Zalrivex.Skyline.Translations;

#endregion

public partial class Admin_UserAccounts : AdminBasePage
{
    #region Methods

    protected override void OnInit(EventArgs e) { base.OnInit(e); AllowHosts = true; AllowPortalAdmins = true; }

    private void TranslateUi()
    {
        UxButtonCancel.Text = Translations.Common.Back;
        UxButtonSave.Text = Translations.Common.Save;
        UxCheckBoxAllocate.Text = Translations.Website.EnableUserSpecificAccounts;
        UxTextBoxSearch.EmptyMessage = Translations.Website.Username;
    }

    /// <summary>
    /// An empty filter lists every user in the portal. The search button passes the typed text
    /// instead.
    /// </summary>
    private void BindUsers(string filter = "")
    {
        UxListUsers.Items.Clear();
        UxListUsers.DataSource = UserManager.GetUsersInPortal(GetEfContext(), new Guid(hfPortalid.Value), filter);
        UxListUsers.DataValueField = "UserId";
        UxListUsers.DataTextField = "UserName";
        UxListUsers.DataBind();

    }

    private void BindAccount()
    {
        UxListAccounts.Items.Clear();

        UxListAccounts.DataSource = AccountManager.GetPortAccounts(GetEfContext(), new Guid(hfPortalid.Value));
        UxListAccounts.DataValueField = "AccountId";
        UxListAccounts.DataTextField = "AccountCode";
        UxListAccounts.DataBind();
    }

    #endregion

    #region Events

    protected Guid SelectedPortalId => new Guid(PortalSelector1.Selected.ToString());

    /// <summary>
    /// ViewState gets the id from the selector while the hidden field gets the event's id. The
    /// lists bind from the hidden field. They stay disabled until a user is picked.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var portal = PortalManager.GetPortal(SelectedPortalId);
        ViewState["Pid"] = portal.PortalId.ToString();
        ApplicationManager.SetTempApplicationName(portal.ApplicationName);
        Global.fromPortaluser = true;
        hfPortalid.Value = e.PortalId.ToString();
        BindUsers();
        BindAccount();
        EnableGrids(false);
    }

    protected void UxCheckBoxAllocate_OnCheckedChanged(object sender, EventArgs e)
    {
        UxPanelAccounts.Visible = UxCheckBoxAllocate.Checked;
        // Unchecking clears only this setting; the two settings below are left as they were.
        ConfigHelper.UpdateBoolenConfig(GetEfContext(), new Guid(hfPortalid.Value), "accounts.UserSpecific", UxCheckBoxAllocate.Checked);
        if (UxCheckBoxAllocate.Checked)
        {
          ConfigurationManager.Update(new Guid(hfPortalid.Value), "True", "accounts.textboxmodevalidate");
          ConfigurationManager.Update(new Guid(hfPortalid.Value), "True", "accounts.accountcodemandatory");
          // Reloads the global config cache so that later reads see the updated values.
          Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());
        }
    }

    protected void UxListUsers_SelectedIndexChanged(object sender, EventArgs e)
    {
        EnableGrids(true);
        UxListAccounts.Items.Clear();
        UxListSelected.Items.Clear();

        Guid selectedRow = new Guid(UxListUsers.SelectedItem.Value);

        UxListSelected.DataSource = AccountManager.GetPortAccountsAssignedToUser(GetEfContext(), selectedRow);
        UxListSelected.DataValueField = "AccountId";
        UxListSelected.DataTextField = "AccountCode";
        UxListSelected.DataBind();

        BindAccount();

        // Matching items are collected first and removed afterwards, so the Items collection is
        // not changed while it is being enumerated. For example, portal accounts A, B and C with B
        // assigned leave A and C available.
        var done = new List<RadListBoxItem>();
        foreach (RadListBoxItem item in UxListAccounts.Items)
        {
            foreach (RadListBoxItem user in UxListSelected.Items)
            {
                if (user.Value == item.Value)
                {
                    done.Add(item);
                }
            }
        }
        foreach (var doAccount in done)
        {
            UxListAccounts.Items.Remove(doAccount);
        }
    }

    protected void UxButtonCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("/Admin/default.aspx");
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // Save is enabled only after a user has been selected, because this handler needs
        // SelectedItem.
        Guid UserId = new Guid(UxListUsers.SelectedItem.Value);
        SkylineEntities ctx = GetEfContext();

        // The delete and the inserts share one transaction, so if the inserts fail the rollback
        // also restores the old links.
        var tx = ctx.Database.BeginTransaction();
        var oldRecords = ctx.UserAccounts.Where(a => a.UserId == UserId);
        ctx.UserAccounts.RemoveRange(oldRecords);
        ctx.SaveChanges();
        // Each account in the selected list as posted back becomes a new link row with a fresh id.
        foreach (RadListBoxItem acct in UxListSelected.Items)
        {
            var user = new UserAccount();
            user.UserAccountId = Guid.NewGuid();
            user.UserId = UserId;
            user.AccountId = new Guid(acct.Value);
            ctx.UserAccounts.Add(user);
        }

        try
        {
            ctx.SaveChanges();
            tx.Commit();
        }
        catch (Exception)
        {
            tx.Rollback();
            throw;
        }

        // Editing is disabled after saving until a user is selected again.
        EnableGrids(false);
    }

    protected void UxButtonSearch_Click(object sender, EventArgs e)
    {
        BindUsers(UxTextBoxSearch.Text);
        EnableGrids(false);
    }

    protected void UxBottonAll_Click(object sender, EventArgs e)
    {
        // Clears the search box and rebinds the full user list.
        UxTextBoxSearch.Text = string.Empty;
        UxTextBoxSearch.EmptyMessage = Translations.Website.Username;
        BindUsers();
        EnableGrids(false);
    }

    /// <summary>
    /// One switch for both lists and the save button, so editing is only possible while a user is
    /// selected.
    /// </summary>
    protected void EnableGrids(bool state)
    {
        UxListAccounts.Enabled = state;
        UxListSelected.Enabled = state;
        UxButtonSave.Enabled = state;
    }
    #endregion
}
