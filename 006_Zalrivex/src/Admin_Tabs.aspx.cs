/*
 * Admin page for viewing and renaming a portal's tabs per language. The portal and language
 * drop-downs pick which tab set BindList loads into the list box, which marks untitled tabs with
 * an asterisk in italics and picks each icon from configuration flags. Picking an item enables the
 * edit panel and fills the name box. Save copies that name onto the selected item, sends every
 * listed item's name and position to TabHelper.UpdateTab in one context, then rebinds so the list
 * shows the stored state.
 */
using System;
using System.Linq;
using AjaxControlToolkit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Enums.Config;
using Zalrivex.Skyline.DatabaseLayer.Enums.Common;
using System.Data;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityFramework;
using Boolean = Zalrivex.Skyline.Library.Boolean;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Common;
using Telerik.Web.UI;
using System.Data.Entity;
using System.Resources;
using Zalrivex.Skyline.BusinessLayer.Models.Enums;
using Zalrivex.Skyline.DatabaseLayer.Enums;
using Zalrivex.Skyline.DatabaseLayer.Helpers.ExportHelper.Enums;
using Zalrivex.Skyline.DatabaseLayer.Helpers.ExportHelper.Helpers;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.DatabaseLayer.Management;
using Zalrivex.Skyline.Web.Pages.MyAccount;

using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.DatabaseLayer.Enums.Variables;

public partial class Admin_Tabs : AdminBasePage
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Both flags are set after base.OnInit has run, so the values here are the ones in place
        // for the rest of the page's life cycle.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }
    private void BindPortals()
    {
        ddlPortal.DataSource = PortalHelper.GetAllPortals(GetEfContext());
        ddlPortal.DataTextField = "PortalName";
        ddlPortal.DataValueField = "PortalId";
        ddlPortal.DataBind();

        // The portal label is shown only when at least one portal was bound.
        UxLabelPortal.Visible = ddlPortal.Items.Count > 0;

        foreach (ListItem item in ddlPortal.Items)
        {
            // Matching lowercases both sides, so a Guid text in either case selects the current
            // portal. With no match the drop-down keeps its default selection.
            if (item.Value.ToLower() == PortalId.ToString().ToLower())
            {
                ddlPortal.SelectedValue = item.Value;
                break;
            }
        }
    }

    private void BindDefaults()
    {
        using (var context = new SkylineEntities())
        {
            // Each language string becomes both text and value of its item.
            var languages = ConfigHelper.GetLanguages(PortalId, context);
            foreach (var language in languages)
            {
                var item = new ListItem();
                item.Text = language;
                item.Value = language;
                ddlLanguage.Items.Add(item);
            }
        }
        foreach (ListItem item in ddlLanguage.Items)
        {
            // The language preselected is the one held in HfLanguage, compared without regard to
            // case; if none matches the drop-down keeps its default selection.
            if (item.Value.ToLower() == HfLanguage.Value.ToLower())
            {
                ddlLanguage.SelectedValue = item.Value;
                break;
            }
        }
    }

    protected void ddlLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindList();
    }

    protected void ddlPortal_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindList();
    }

    private void BindList()
    {
        // When the portal drop-down is hidden the page's own PortalId is used; otherwise its
        // selected value must parse as a Guid or Guid.Parse throws.
        var portalId = ddlPortal.Visible ? Guid.Parse(ddlPortal.SelectedValue) : PortalId;
        UxRadListBox.Items.Clear();
        UxRadTextBoxName.Text = string.Empty;
        // Clearing the name box and disabling the panel forces a fresh list selection before
        // anything can be edited.
        Panel1.Enabled = false;

        using (var context = new SkylineEntities())
        {
            var tabs = TabHelper.GetPortalTabs(context, portalId, ddlLanguage.SelectedValue).ToList();

            foreach (var tab in tabs)
            {
                var item = new RadListBoxItem();

                var text = tab.Title;

                // A tab with no title is shown as its key plus an asterisk, e.g. key "Upload" with
                // an empty title displays as "Upload*".
                if (string.IsNullOrEmpty(text))
                {
                    text = tab.Name + "*";
                }

                item.Text = text;
                item.Value = tab.Name;

                // The item value is the tab key, so these cases match keys, not displayed titles.
                switch (item.Value)
                {
                    case "Home": item.ImageUrl = "~/images/tab-16.png"; break;
                    case "BusinessStationery":
                        {
                            // Each flag is read for this portal first and falls back to the row
                            // whose PortalId is null, so a portal without its own value inherits
                            // the global setting. If neither row exists, the tab shows as disabled.
                            var value = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "businessstationery.showtab").Select(c => c.Value).FirstOrDefault();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = context.Configurations.Where(c => c.PortalId == null && c.Key == "businessstationery.showtab").Select(c => c.Value).FirstOrDefault();
                            }
                            item.ImageUrl = (value ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        }
                        break;
                    case "Upload":
                        {
                            var value = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "upload.allowupload").Select(c => c.Value).FirstOrDefault();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = context.Configurations.Where(c => c.PortalId == null && c.Key == "upload.allowupload").Select(c => c.Value).FirstOrDefault();
                            }
                            item.ImageUrl = (value ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        }
                        break;
                    case "PaperOriginals":
                        {
                            var value = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "upload.showpaperoriginalstab").Select(c => c.Value).FirstOrDefault();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = context.Configurations.Where(c => c.PortalId == null && c.Key == "upload.showpaperoriginalstab").Select(c => c.Value).FirstOrDefault();
                            }
                            item.ImageUrl = (value ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        }
                        break;
                    case "Libraries":
                        {
                            var value = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "library.allowlibraries").Select(c => c.Value).FirstOrDefault();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = context.Configurations.Where(c => c.PortalId == null && c.Key == "library.allowlibraries").Select(c => c.Value).FirstOrDefault();
                            }
                            item.ImageUrl = (value ?? string.Empty).ToLower() == "true" ? "~/images/tab-16.png" : "~/images/disabled.png";
                        }
                        break;
                    case "Chili":
                        if (!Zalrivex.Skyline.Web.Pages.Global.ChiliPublisherLicensed)
                        {
                            // continue skips the Add below, so the Chili tab is left out of the
                            // list when not licensed.
                            continue;
                        }
                        item.ImageUrl = "~/images/tab-16.png";
                        break;
                    // Shop and VariableData are never listed, and so are never passed to UpdateTab
                    // on save either.
                    case "Shop": continue;
                    case "VariableData": continue;
                    default: item.ImageUrl = "~/images/tab-16.png"; break;
                }

                // Any text containing an asterisk is italicised, including a real title that
                // happens to contain one.
                if (item.Text.Contains("*"))
                {
                    item.Attributes.CssStyle.Add("font-style", "italic");
                }

                UxRadListBox.Items.Add(item);
            }
        }
    }

    protected void UxRadListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        Panel1.Enabled = true;

        // Asterisked text is only a placeholder for a missing title, so the name box starts empty
        // instead of showing the key.
        if (!UxRadListBox.SelectedItem.Text.Contains("*"))
        {
            UxRadTextBoxName.Text = UxRadListBox.SelectedItem.Text;
        }
        else
        {
            UxRadTextBoxName.Text = string.Empty;
        }
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // Saving with nothing selected does nothing, since the name box has no target.
        if (!UxRadListBox.SelectedItems.Any())
        {
            return;
        }

        // The edited name is written into the selected item first so the loop below saves it like
        // any other item; an empty box saves an empty name.
        UxRadListBox.SelectedItem.Text = UxRadTextBoxName.Text;
        var portalId = ddlPortal.Visible ? Guid.Parse(ddlPortal.SelectedValue) : PortalId;
        // For a drop-down, Text returns the selected value, so this is the same language BindList
        // used.
        var language = ddlLanguage.Text;

        using (var context = new SkylineEntities())
        {
            foreach (RadListBoxItem item in UxRadListBox.Items)
            {
                var key = item.Value;
                // Untitled items that were not selected still carry the key plus asterisk as their
                // text, so an empty name is passed for them.
                var name = !item.Selected && item.Text == item.Value + "*" ? string.Empty : item.Text;
                // The list position is sent as the tab's index, so every listed tab gets its
                // current order stored along with its name.
                var index = item.Index;
                TabHelper.UpdateTab(context, portalId, language, key, name, index);
            }
        }
        // Rebinding reloads the tabs, so the list redisplays from what was saved and the panel is
        // disabled again.
        BindList();
    }
}
