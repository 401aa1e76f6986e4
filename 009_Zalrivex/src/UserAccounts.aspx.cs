/*
 * Lets an admin pick a portal, then a user in that portal, and edit which of the portal's accounts
 * that user is linked to. Choosing a portal stores its id in the hidden field hfPortalid. Every
 * later bind and config write parses that field back into a Guid, so a portal must be chosen
 * before the other handlers run. Picking a user fills UxListSelected with that user's accounts and
 * UxListAccounts with the rest, and saving replaces the user's links with whatever is left in
 * UxListSelected. After each rebind of the user list, the account lists and the save button stay
 * disabled until a user is picked again.
 */
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.Setup.Database;

public partial class Admin_UserAccounts : AdminBasePage
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        AllowHosts = true;
        AllowPortalAdmins = true;
    }
    void TranslateUi()
    {
        UxButtonCancel.Text = Zalrivex.Skyline.Translations.Common.Back;
        UxButtonSave.Text = Zalrivex.Skyline.Translations.Common.Save;
        UxCheckBoxAllocate.Text = Zalrivex.Skyline.Translations.Website.EnableUserSpecificAccounts;
        UxTextBoxSearch.EmptyMessage = Zalrivex.Skyline.Translations.Website.Username;
    }
    void BindUsers(string filter="")
    {
        UxListUsers.Items.Clear();
        // new Guid throws a FormatException while hfPortalid is still empty, so a portal must
        // already be selected. An empty filter, the default, is what the show-all button relies
        // on.
        UxListUsers.DataSource = UserManager.GetUsersInPortal(GetEfContext(),new Guid(hfPortalid.Value), filter);
        UxListUsers.DataValueField = "UserId";
        UxListUsers.DataTextField = "UserName";
        UxListUsers.DataBind();
    }
    void BindAccount()
    {

        UxListAccounts.Items.Clear();

        UxListAccounts.DataSource = AccountManager.GetPortAccounts(GetEfContext(), new Guid(hfPortalid.Value));
        UxListAccounts.DataValueField = "AccountId";
        UxListAccounts.DataTextField = "AccountCode";
        UxListAccounts.DataBind();
    }

    protected Guid SelectedPortalId
    {
        get
        {
            // The selector's value is turned into a Guid through its string form.
            return new Guid(PortalSelector1.Selected.ToString());
        }
    }
    protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
    {

        PortalEntity portal = PortalManager.GetPortal(SelectedPortalId);
        // The portal is recorded in ViewState and the temporary application name is set before the
        // lists are rebound.
        ViewState["Pid"] = portal.PortalId.ToString();
        ApplicationManager.SetTempApplicationName(portal.ApplicationName);
        Global.fromPortaluser = true;

        // The hidden field takes e.PortalId from the event args, and BindUsers and BindAccount
        // read it back.
        hfPortalid.Value = e.PortalId.ToString() ;
        BindUsers("");
        BindAccount();
        // No user is selected after rebinding, so the account lists and save button are disabled.
        EnableGrids(false);
    }

    protected void UxCheckBoxAllocate_OnCheckedChanged(object sender, EventArgs e)
    {  
        UxPanelAccounts.Visible = UxCheckBoxAllocate.Checked;

        // The accounts.UserSpecific setting is written on every toggle, whether checked or
        // unchecked.
        Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.UpdateBoolenConfig(GetEfContext(),new   Guid(hfPortalid.Value), "accounts.UserSpecific", UxCheckBoxAllocate.Checked);
        // turn on account textbox mode validation and make the account code mandatory
        if(UxCheckBoxAllocate.Checked==true )
        {
            ConfigurationManager.Update(new Guid(hfPortalid.Value), "True", "accounts.textboxmodevalidate");
            ConfigurationManager.Update(new Guid(hfPortalid.Value), "True", "accounts.accountcodemandatory");

            // The cached Global.GlobalConfigs is reloaded so the two updated settings take effect.
            // Unchecking writes only accounts.UserSpecific and leaves these two settings as they
            // were.
            Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());
        }       
        
    }

    protected void UxListUsers_SelectedIndexChanged(object sender, EventArgs e)
    {
        EnableGrids(true);
        UxListAccounts.Items.Clear();
        UxListSelected.Items.Clear();
        Guid userId = new Guid(UxListUsers.SelectedItem.Value);
        UxListSelected.DataSource = AccountManager.GetPortAccountsAssignedToUser(GetEfContext(),userId );
        UxListSelected.DataValueField = "AccountId";
        UxListSelected.DataTextField = "AccountCode";
        UxListSelected.DataBind();
  
        // This refills UxListAccounts with every portal account, including the ones already
        // assigned, which the loop below then takes out.
        BindAccount();
        // remove the accounts already in UxListSelected from UxListAccounts

        List<Telerik.Web.UI.RadListBoxItem> myitem = new List<Telerik.Web.UI.RadListBoxItem>();
        // Matches are collected first and removed afterwards, because removing items from the
        // collection being enumerated would break the foreach. For example, with portal accounts
        // A, B and C and only B assigned, A and C stay here and B sits in UxListSelected.
        foreach (Telerik.Web.UI.RadListBoxItem rlballlb in UxListAccounts.Items)
        {
            foreach (Telerik.Web.UI.RadListBoxItem rlball in UxListSelected.Items)
            {

                if (rlball.Value == rlballlb.Value)
                {
                    myitem.Add(rlballlb);
                }
            }
        }
        foreach (Telerik.Web.UI.RadListBoxItem rli in myitem)
        {
            UxListAccounts.Items.Remove(rli);
        }

    }

    protected void UxButtonCancel_Click(object sender, EventArgs e)
    {

        Response.Redirect("/Admin/default.aspx");
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // SelectedItem exists only once a user is picked, and the save button stays disabled until
        // then.
        var userId = new Guid(UxListUsers.SelectedItem.Value);

        //delete all userAccounts of the user
        var dbContext = GetEfContext();

        dbContext.UserAccounts.RemoveRange(dbContext.UserAccounts.Where(a => a.UserId == userId));
        // The removal is saved together with the new links below, so if the insert fails the
        // user keeps the previous account links.

        foreach(Telerik.Web.UI.RadListBoxItem sl in UxListSelected.Items )
        {
            // One new link row is added per item in UxListSelected, each with a fresh
            // UserAccountId. An empty list leaves the user with no links.
            var userAccount = new UserAccount();
            userAccount.UserAccountId = Guid.NewGuid();
            userAccount.UserId = userId;
            userAccount.AccountId = new Guid(sl.Value);
            dbContext.UserAccounts.Add(userAccount);
        }

        dbContext.SaveChanges();
        EnableGrids(false);

    }

    protected void UxButtonSearch_Click(object sender, EventArgs e)
    {
        BindUsers(UxTextBoxSearch.Text);
        EnableGrids(false);
    }

    protected void UxBottonAll_Click(object sender, EventArgs e)
    {
        // Clears the filter and restores the placeholder text, then rebinds with the default empty
        // filter.
        UxTextBoxSearch.Text = string.Empty;
        UxTextBoxSearch.EmptyMessage = Zalrivex.Skyline.Translations.Website.Username;
        BindUsers();
        EnableGrids(false);
    }
    /// <summary>
    /// Toggles both lists and the save button together, so accounts can only be moved and saved
    /// while a user is selected.
    /// </summary>
    protected void EnableGrids(bool state)
    {
        UxListAccounts.Enabled = state;
        UxListSelected.Enabled = state;
        UxButtonSave.Enabled = state;
    }
}
