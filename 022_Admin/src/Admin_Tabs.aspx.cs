/*
 * Admin page where a user picks a portal and language, sees that portal's tabs in a list box, and
 * edits the title of one tab before saving. BindPortals and BindDefaults fill the two dropdowns.
 * Changing either dropdown calls BindList, which reloads the tabs from the database. Selecting a
 * tab enables the edit panel. Saving writes every listed tab's title and position through
 * TabHelper.UpdateTab and then rebinds. Tabs without a title appear as their name plus "*" in
 * italics, and the save step turns that marker back into an empty title.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;
using Site = Zalrivex.Skyline.Web.Pages.Global;

public partial class Admin_Tabs : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
    protected Label UxLabelPortal;
    protected DropDownList ddlPortal;
    protected Label UxLabelLanguage;
    protected DropDownList ddlLanguage;
    protected RadListBox UxRadListBox;
    protected Label UxLabelName;
    protected RadTextBox UxRadTextBoxName;
    protected Button UxButtonSave;
    protected Panel Panel1;
    protected RadAjaxPanel RadAjaxPanel1;
    protected HiddenField HfLanguage;

    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    new public Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit (e);
        // Sets the base page's host and portal-admin flags after base initialisation has run.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    /// <summary>
    /// Bind portals dropdownlist
    /// </summary>
    private void BindPortals()
    {
        ddlPortal.DataSource = PortalHelper.GetAllPortals(GetEfContext());
        ddlPortal.DataTextField = "PortalName";
        ddlPortal.DataValueField = "PortalId";
        ddlPortal.DataBind();

        // The portal label is shown only when at least one portal was bound.
        UxLabelPortal.Visible = ddlPortal.Items.Count > 0;

        // select session portal
        foreach (ListItem item in ddlPortal.Items)
        {
            // Matches the item's GUID string to the page's PortalId, ignoring case. If nothing
            // matches, the dropdown keeps its default first item.
            if (item.Value.ToLower() == PortalId.ToString().ToLower())
            {
                ddlPortal.SelectedValue = item.Value;
                break;
            }
        }
    }

    /// <summary>
    /// Bind a datasource from defaults
    /// </summary>
    private void BindDefaults()
    {
        using (var ent = new SkylineEntities())
        {
            // Languages are read for the page's PortalId, not for the portal chosen in the
            // dropdown.
            var langs = ConfigHelper.GetLanguages(PortalId, ent);
            foreach (var lang in langs)
            {
                var item = new ListItem();
                item.Text = lang;
                item.Value = lang;
                ddlLanguage.Items.Add(item);
            }
        }

        // select session language
        foreach (ListItem item in ddlLanguage.Items)
        {
            // Preselects the language held in the hidden field, ignoring case. If no item matches,
            // the first language stays selected.
            if (item.Value.ToLower() == HfLanguage.Value.ToLower())
            {
                ddlLanguage.SelectedValue = item.Value;
                break;
            }
        }
    }

    /// <summary>
    /// Language dropdownlist on selected index changed
    /// </summary>
    protected void ddlLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindList();
    }

    /// <summary>
    /// Portals dropdownlist on selected index changed
    /// </summary>
    protected void ddlPortal_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindList();
    }

    /// <summary>
    /// Select tabs from database and bind to listbox object
    /// </summary>
    private void BindList()
    {
        // The portal dropdown's value is used only when that dropdown is visible; otherwise the
        // page's PortalId is used. Guid.Parse throws if the selected value is not a GUID.
        var portalId = ddlPortal.Visible ? Guid.Parse(ddlPortal.SelectedValue) : PortalId;

        // clear list and set defaults
        UxRadListBox.Items.Clear();
        UxRadTextBoxName.Text = string.Empty;
        // Clearing the textbox and disabling the panel stops stale edits from an earlier list. The
        // panel is enabled again only when a tab is selected.
        Panel1.Enabled = false;

        using (var ent = new SkylineEntities())
        {
            var tabs = TabHelper.GetPortalTabs(ent, portalId, ddlLanguage.SelectedValue).ToList();
            foreach (var tab in tabs)
            {
                var item = new RadListBoxItem();
                // A tab with an empty title is shown as its name plus "*", for example "Upload*".
                // Value always holds the name, and the save step identifies tabs by that name.
                var text = tab.Title;
                if (string.IsNullOrEmpty(text))
                    text = tab.Name + "*";
                item.Text = text;
                item.Value = tab.Name;

                switch (item.Value)
                {
                    case "Home":
                        item.ImageUrl = "~/images/tab-16.png";
                        break;
                    case "BusinessStationery":
                        // Uses the portal's own setting first and falls back to the global row
                        // (PortalId null) when that setting is missing or empty. The tab gets the
                        // normal icon only if the value is "true" in any case. For example, a
                        // missing portal value with a global "True" gives tab-16.png.
                        var sb = ent.Configurations.Where(c => c.PortalId == portalId && c.Key == "businessstationery.showtab").Select(c => c.Value).FirstOrDefault();
                        if (string.IsNullOrEmpty(sb))
                            sb = ent.Configurations.Where(c => c.PortalId == null && c.Key == "businessstationery.showtab").Select(c => c.Value).FirstOrDefault();
                        item.ImageUrl = (sb ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        break;
                    case "Upload":
                        var ap = ent.Configurations.Where(c => c.PortalId == portalId && c.Key == "upload.allowupload").Select(c => c.Value).FirstOrDefault();
                        if (string.IsNullOrEmpty(ap))
                            ap = ent.Configurations.Where(c => c.PortalId == null && c.Key == "upload.allowupload").Select(c => c.Value).FirstOrDefault();
                        item.ImageUrl = (ap ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        break;
                    case "PaperOriginals":
                        var pp = ent.Configurations.Where(c => c.PortalId == portalId && c.Key == "upload.showpaperoriginalstab").Select(c => c.Value).FirstOrDefault();
                        if (string.IsNullOrEmpty(pp))
                            pp = ent.Configurations.Where(c => c.PortalId == null && c.Key == "upload.showpaperoriginalstab").Select(c => c.Value).FirstOrDefault();
                        item.ImageUrl = (pp ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        break;
                    case "Libraries":
                        var li = ent.Configurations.Where(c => c.PortalId == portalId && c.Key == "library.allowlibraries").Select(c => c.Value).FirstOrDefault();
                        if (string.IsNullOrEmpty(li))
                            li = ent.Configurations.Where(c => c.PortalId == null && c.Key == "library.allowlibraries").Select(c => c.Value).FirstOrDefault();
                        item.ImageUrl = (li ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        break;
                    case "Chili":
                        // The continue skips to the next tab in the foreach, so the Chili tab is
                        // listed only when publishing is licensed.
                        if (!Zalrivex.Skyline.Web.Pages.Global.ChiliPublisherLicensed)
                            continue;
                        item.ImageUrl = "~/images/tab-16.png";
                        break;
                    case "Shop":
                        // Shop and VariableData are never added to the list, so saving never
                        // updates them.
                        continue; // skip tab
                    case "VariableData":
                        continue; // skip tab
                    default:
                        item.ImageUrl = "~/images/tab-16.png";
                        break;
                }

                // Any text containing "*" is shown in italics, including a real title that
                // contains an asterisk.
                if (item.Text.Contains("*"))
                    item.Attributes.CssStyle.Add("font-style", "italic");

                UxRadListBox.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// Select tab and disply name in textbox object
    /// </summary>
    protected void UxRadListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        Panel1.Enabled = true;
        // A selected item with "*" is treated as untitled, so the textbox starts empty instead of
        // showing "Name*".
        if (!UxRadListBox.SelectedItem.Text.Contains("*"))
            UxRadTextBoxName.Text = UxRadListBox.SelectedItem.Text;
        else 
            UxRadTextBoxName.Text = string.Empty;
    }

    /// <summary>
    /// Save tabs
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // Nothing is saved when no tab is selected.
        if (!UxRadListBox.SelectedItems.Any())
            return;

        // Only the selected item takes the textbox value. Every other item is saved with its
        // current text, except that an untitled tab still showing "Name*" is written back with an
        // empty title.
        UxRadListBox.SelectedItem.Text = UxRadTextBoxName.Text;

        var portalId = ddlPortal.Visible ? Guid.Parse(ddlPortal.SelectedValue) : PortalId;
        // For a DropDownList, Text returns the selected value, so this is the same language code
        // that BindList used.
        var lang = ddlLanguage.Text;

        using (var ent = new SkylineEntities())
        {
            foreach (RadListBoxItem item in UxRadListBox.Items)
            {
                var tabname = item.Value;
                var tabtitle = item.Text;
                // The selected item is left out of this check, so its textbox value is saved
                // exactly as typed, even if the user typed "Name*".
                if (!item.Selected && tabtitle == tabname + "*")
                    tabtitle = string.Empty;
                // The index is the item's position in the list box, so saving also stores the
                // current order. Skipped tabs are not counted, so a tab after a hidden Shop gets
                // an index one lower than its place in the database query.
                var tabindex = item.Index;

                TabHelper.UpdateTab(ent, portalId, lang, tabname, tabtitle, tabindex);
            }
        }
        // Reloading from the database shows the saved titles, clears the textbox and disables the
        // panel again.
        BindList();
    }


}
