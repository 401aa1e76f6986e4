/*
 * An admin page for picking one of the current portal's forms and setting who it is assigned to:
 * nobody, all users, chosen users or chosen user groups. Selecting a form reads its AssignedTo
 * string, checks the matching radio button and refills two shared list boxes. The assigned box is
 * filled from the allocation table and the available box from the remaining users or groups.
 * Saving writes the new AssignedTo value, deletes the form's user and group allocations in this
 * portal, re-adds rows from the assigned box and reloads the form list. Each list item carries its
 * entity's Guid as its Value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

/// <summary>
/// Page behind the assign-forms screen; UxListBoxForms holds forms, UxListBoxAsigned holds the
/// current assignees and UxListBoxUsers holds candidates, and the last two switch between users and
/// groups with the checked option.
/// </summary>
public class Admin_AssignUserForms : AdminBasePage, IRequiresSessionState
{
    protected Button HiddenButtonUniqueID;
    protected Panel DummyPanel;
    protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
    protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadAjaxManager RadAjaxManager1;
    protected Label Label1;
    protected RadButton UxButtonCustomerForms;
    protected RadLabel UxLabelAssignForms;
    protected RadioButton UxOptionUnassigned;
    protected RadioButton UxOptionAllUsers;
    protected RadioButton UxOptionUsers;
    protected RadioButton UxOptionUserGroups;
    protected RadButton UxButtonSave;
    protected RadLabel UxLabelForms;
    protected RadListBox UxListBoxForms;
    protected RadLabel UxLabelAssigned;
    protected RadListBox UxListBoxAsigned;
    protected RadLabel UxLabelUsers;
    protected RadSearchBox UxSearchBox;
    protected RadListBox UxListBoxUsers;
    protected RadAjaxPanel AjaxPanel;

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Both flags are set after base initialisation has run.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    /// <summary>
    /// Used for a form whose AssignedTo is null or empty: both boxes are emptied and hidden, but
    /// UxLabelAssigned.Text keeps whatever the last mode set.
    /// </summary>
    private void SetUnassigned()
    {
        UxListBoxUsers.Items.Clear();
        UxListBoxAsigned.Items.Clear();
        UxListBoxUsers.Visible = false;
        UxListBoxAsigned.Visible = false;
        UxLabelAssigned.Visible = false;
        UxLabelUsers.Visible = false;
        UxSearchBox.Visible = false;
    }

    /// <summary>
    /// Appends items only and never clears, so callers empty both boxes first. Allocations for the
    /// selected form in PortalId go to the assigned box, sorted by username. Users of
    /// applicationName whose Guid is not in the assigned box go to the available box.
    /// </summary>
    private void LoadUsers(string applicationName)
    {
        using (var dc = new SkylineEntities())
        {
            // With no forms or no selection the assigned part is skipped, so the available box
            // receives every user of the application.
            if (UxListBoxForms.Items.Any() && UxListBoxForms.SelectedValue != null)
            {
                var formId = Guid.Empty;
                var formValue = UxListBoxForms.SelectedValue;
                if (Guid.TryParse(formValue, out formId))
                {
                    var allocations =
                        dc.UserFormsUserAllocation.Where(ufua => ufua.PortalId == PortalId && ufua.FormId == formId)
                            .OrderBy(ufua => ufua.Username)
                            .ToList();
                    foreach (var alloc in allocations)
                    {
                        var id = alloc.UserId;
                        var userName = alloc.Username;
                        var item = new RadListBoxItem(userName);
                        item.Value = id.ToString();
                        // Skips a user already in the assigned box by Value. Two allocation rows
                        // for one UserId give one item, and a call from an empty search adds no
                        // duplicates.
                        if (UxListBoxAsigned.FindItemByValue(item.Value) != null) continue;
                        UxListBoxAsigned.Items.Add(item);
                    }
                }
            }

            // Snapshot of every assigned Value, including items that were there before this call,
            // used to keep those users out of the available box.
            var currentUserValues = new List<string>();
            foreach (RadListBoxItem item in UxListBoxAsigned.Items)
            {
                var itemValue = item.Value;
                currentUserValues.Add(itemValue);
            }

            var users =
                dc.Users.Where(u => u.ApplicationName == applicationName)
                    .OrderBy(u => u.UserName)
                    .ToList();
            foreach (var user in users)
            {
                var name = user.UserName;
                var value = user.UserId.ToString();
                // Both sides come from Guid.ToString() with its default format, so equal Guids
                // give equal strings.
                if (currentUserValues.Contains(value)) continue;
                var newItem = new RadListBoxItem(name);
                newItem.Value = value;
                UxListBoxUsers.Items.Add(newItem);
            }
        }
    }

    /// <summary>
    /// Works like LoadUsers for groups, but allocations are filtered by the PortalId property and
    /// groups by the portalId argument; the only caller passes PortalId. Allocation rows are
    /// appended unsorted with no check by Value, and their ids are collected so the group list
    /// leaves them out.
    /// </summary>
    private void LoadUserGroups(Guid portalId)
    {
        var currentGroupValues = new List<string>();

        using (var dc = new SkylineEntities())
        {
            if (UxListBoxForms.Items.Any() && UxListBoxForms.SelectedValue != null)
            {
                var formId = Guid.Empty;
                var formValue = UxListBoxForms.SelectedValue;
                if (Guid.TryParse(formValue, out formId))
                {
                    var allocations =
                        dc.UserFormsGroupAllocation.Where(ufga => ufga.PortalId == PortalId && ufga.FormId == formId)
                            .ToList();
                    foreach (var alloc in allocations)
                    {
                        var name = alloc.GroupName;
                        var id = alloc.UserGroupId;
                        var value = id.ToString();
                        var item = new RadListBoxItem(name);
                        item.Value = value;
                        currentGroupValues.Add(value);
                        UxListBoxAsigned.Items.Add(item);
                    }
                }
            }

            // Groups are listed in their Position order, not by name.
            var groups = dc.UserGoups.Where(ug => ug.PortalId == portalId).OrderBy(ug => ug.Position).ToList();
            foreach (var group in groups)
            {
                var name = group.Name;
                var value = group.UserGroupId.ToString();
                if (currentGroupValues.Contains(value)) continue;
                var itemGroup = new RadListBoxItem(name);
                itemGroup.Value = value;
                UxListBoxUsers.Items.Add(itemGroup);
            }
        }
    }

    /// <summary>
    /// Appends one item per portal form, sorted by name, with the form Guid as Value. The icon
    /// reflects AssignedTo; null, empty or any other value leaves the item without an image. It
    /// does not clear the box, so the save handler clears it first.
    /// </summary>
    private void LoadForms(Guid portalId)
    {
        using (var dc = new SkylineEntities())
        {
            var forms = dc.UserForms.Where(uf => uf.PortalId == portalId).OrderBy(uf => uf.FormName).ToList();
            foreach (var form in forms)
            {
                var name = form.FormName;
                var value = form.FormId;
                var item = new RadListBoxItem(name);
                item.Value = value.ToString();
                UxListBoxForms.Items.Add(item);
                var assignedTo = form.AssignedTo;
                switch (assignedTo)
                {
                    case "AllUsers":
                        item.ImageUrl = "~/Images/assigned-allusers-16x16.png";
                        break;
                    case "AssignedUsers":
                        item.ImageUrl = "~/Images/assigned-users-16x16.png";
                        break;
                    case "AssignedGroups":
                        item.ImageUrl = "~/Images/assigned-groups-16x16.png";
                        break;
                }
            }
        }
    }

    private void Translate()
    {
    }

    protected void UxOptionUsers_CheckedChanged(object sender, EventArgs e)
    {
        // Fired when the Users option is checked; rebuilds both boxes for user mode.
        SetUsers();
    }

    /// <summary>
    /// The boxes are cleared before LoadUsers because LoadUsers only appends. Only user mode shows
    /// the search box, since the search handler queries users.
    /// </summary>
    private void SetUsers()
    {
        UxLabelAssigned.Text = "Assigned Users";
        UxLabelUsers.Text = "Users";
        UxListBoxUsers.Items.Clear();
        UxListBoxAsigned.Items.Clear();
        UxListBoxUsers.Visible = true;
        UxListBoxAsigned.Visible = true;
        UxLabelAssigned.Visible = true;
        UxLabelUsers.Visible = true;
        LoadUsers(ApplicationName);
        UxListBoxUsers.EmptyMessage = "No Users";
        UxListBoxAsigned.EmptyMessage = "No Assigned Users";
        UxSearchBox.Visible = true;
    }

    protected void UxOptionUserGroups_CheckedChanged(object sender, EventArgs e)
    {
        // Fired when the User Groups option is checked; rebuilds both boxes for group mode.
        SetUserGroups();
    }

    /// <summary>
    /// Same order as SetUsers: clear, show, then load groups for the current portal. The search box
    /// is hidden because UxSearch_OnSearch would refill the available box with users.
    /// </summary>
    private void SetUserGroups()
    {
        UxLabelAssigned.Text = "Assigned User Groups";
        UxLabelUsers.Text = "User Groups";
        UxListBoxUsers.Items.Clear();
        UxListBoxAsigned.Items.Clear();
        UxListBoxUsers.Visible = true;
        UxListBoxAsigned.Visible = true;
        UxLabelAssigned.Visible = true;
        UxLabelUsers.Visible = true;
        LoadUserGroups(PortalId);
        UxListBoxUsers.EmptyMessage = "No Users Groups";
        UxListBoxAsigned.EmptyMessage = "No Assigned User Groups";
        UxSearchBox.Visible = false;
    }

    protected void UxSearch_OnDataSourceSelect(object sender, SearchBoxDataSourceSelectEventArgs e)
    {
    }

    /// <summary>
    /// Replaces only the available box; the assigned box is kept as it is.
    /// </summary>
    protected void UxSearch_OnSearch(object sender, SearchBoxEventArgs e)
    {
        UxListBoxUsers.Items.Clear();
        var search = UxSearchBox.Text;
        if (string.IsNullOrEmpty(search))
        {
            // An empty search restores the unfiltered list. LoadUsers adds no duplicate assigned
            // items and still leaves assigned users out of the available box.
            LoadUsers(ApplicationName);
            return;
        }

        using (var dc = new SkylineEntities())
        {
            // Prefix match in the current application: a search for "jo" returns "john" and
            // "joanne", sorted by name.
            var users = dc.Users.Where(u => u.ApplicationName == ApplicationName && u.UserName.StartsWith(search)).OrderBy(u => u.UserName).ToList();
            foreach (var user in users)
            {
                // Search results carry the user's Guid as Value, like items from LoadUsers, but
                // already assigned users are not filtered out.
                var item = new RadListBoxItem(user.UserName);
                item.Value = user.UserId.ToString();
                UxListBoxUsers.Items.Add(item);
            }
        }
    }

    protected void UxOptionAllUsers_CheckedChanged(object sender, EventArgs e)
    {
        // Fired when the All Users option is checked.
        SetAllUsers();
    }

    /// <summary>
    /// All-users mode keeps no allocations, so both boxes are emptied and hidden; the label text is
    /// set but the label itself is hidden.
    /// </summary>
    private void SetAllUsers()
    {
        UxLabelAssigned.Text = "All Users";
        UxListBoxUsers.Items.Clear();
        UxListBoxAsigned.Items.Clear();
        UxListBoxUsers.Visible = false;
        UxListBoxAsigned.Visible = false;
        UxLabelAssigned.Visible = false;
        UxLabelUsers.Visible = false;
        UxSearchBox.Visible = false;
    }

    protected void UxButtonSave_OnClick(object sender, EventArgs e)
    {
        // With only Unassigned checked the value stays empty, which the selection handler maps
        // back to Unassigned. If several options were checked, the last matching check wins.
        var assignedType = string.Empty;
        if (UxOptionAllUsers.Checked) assignedType = "AllUsers";
        if (UxOptionUsers.Checked) assignedType = "AssignedUsers";
        if (UxOptionUserGroups.Checked) assignedType = "AssignedGroups";

        // no forms then exit
        if (!UxListBoxForms.Items.Any()) return;

        // Stops the save with an alert when SelectedItems is null.
        if (UxListBoxForms.SelectedItems == null)
        {
            RadAjaxManager1.Alert("Please select a form");
            return;
        }

        // A users or groups assignment needs at least one assigned item; otherwise an alert is
        // shown and nothing is written or reloaded.
        if (assignedType == "AssignedUsers" && !UxListBoxAsigned.Items.Any())
        {
            RadAjaxManager1.Alert("No Users assigned.");
            UxListBoxAsigned.EmptyMessage = "No Users assigned.";
            return;
        }
        if (assignedType == "AssignedGroups" && !UxListBoxAsigned.Items.Any())
        {
            RadAjaxManager1.Alert("No Groups assigned.");
            UxListBoxAsigned.EmptyMessage = "No Groups assigned.";
            return;
        }

        var formId = Guid.Empty;
        var formValue = UxListBoxForms.SelectedValue;
        // If the selected value is not a Guid, nothing is saved, but the form list below is still
        // reloaded.
        if (Guid.TryParse(formValue, out formId))
        {
            using (var dc = new SkylineEntities())
            {
                // The form is found by FormId alone. If it is missing, allocations are still
                // replaced below.
                var form = dc.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                if (form != null)
                    form.AssignedTo = assignedType;

                // Both allocation tables are cleared for this form and portal whatever the new
                // type is. A switch from users to groups leaves no stale user rows, and All Users
                // or Unassigned ends with no rows at all.
                var formAllocations =
                    dc.UserFormsUserAllocation.Where(
                        ufua => ufua.PortalId == PortalId && ufua.FormId == formId);
                if (formAllocations.Any())
                    dc.UserFormsUserAllocation.RemoveRange(formAllocations);

                var formGroups =
                    dc.UserFormsGroupAllocation.Where(
                        ufga => ufga.PortalId == PortalId && ufga.FormId == formId);
                if (formGroups.Any())
                    dc.UserFormsGroupAllocation.RemoveRange(formGroups);

                switch (assignedType)
                {
                    case "AssignedUsers":
                        foreach (RadListBoxItem item in UxListBoxAsigned.Items)
                        {
                            var itemUserValue = item.Value;
                            var userId = Guid.Empty;
                            var userName = item.Text;
                            // Items whose Value is not a Guid are skipped. The stored Username is
                            // the item's display text.
                            if (!Guid.TryParse(itemUserValue, out userId)) continue;
                            var newAlloc = new UserFormsUserAllocation();
                            newAlloc.ID = Guid.NewGuid();
                            newAlloc.PortalId = PortalId;
                            newAlloc.UserId = userId;
                            newAlloc.FormId = formId;
                            newAlloc.Username = userName;
                            dc.UserFormsUserAllocation.Add(newAlloc);
                        }
                        // Persists the new rows together with the AssignedTo change and the
                        // removals.
                        dc.SaveChanges();
                        break;

                    case "AssignedGroups":
                        foreach (RadListBoxItem item in UxListBoxAsigned.Items)
                        {
                            var itemValue = item.Value;
                            var groupId = Guid.Empty;
                            var groupName = item.Text;
                            // Same mapping as for users: non-Guid values are skipped and GroupName
                            // comes from the item text.
                            if (!Guid.TryParse(itemValue, out groupId)) continue;
                            var newAlloc = new UserFormsGroupAllocation();
                            newAlloc.ID = Guid.NewGuid();
                            newAlloc.PortalId = PortalId;
                            newAlloc.UserGroupId = groupId;
                            newAlloc.FormId = formId;
                            newAlloc.GroupName = groupName;
                            dc.UserFormsGroupAllocation.Add(newAlloc);
                        }
                        dc.SaveChanges();
                        break;
                }
                // For All Users and Unassigned this is the only save, writing AssignedTo and the
                // removals. After the cases above nothing is left pending.
                dc.SaveChanges();
            }
        }
        // reload
        UxListBoxForms.Items.Clear();
        LoadForms(PortalId);
        UxListBoxForms.SelectedValue = formValue;
    }

    /// <summary>
    /// Enables saving once a form is chosen, then syncs the radio buttons and boxes to the stored
    /// AssignedTo. Each Set method clears and reloads the boxes, so unsaved edits to the assigned
    /// list are dropped.
    /// </summary>
    protected void UxListBoxForms_SelectedIndexChanged(object sender, EventArgs e)
    {
        UxButtonSave.Enabled = true;
        // load the "form" "status"

        var formId = Guid.Empty;
        var formValue = UxListBoxForms.SelectedValue;
        if (Guid.TryParse(formValue, out formId))
        {
            using (var dc = new SkylineEntities())
            {
                var form = dc.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                if (form != null)
                {
                    var assignTo = form.AssignedTo;

                    // Only null, empty and the three strings written by the save handler are
                    // handled. Any other value, or a missing form, leaves the option and boxes as
                    // they were.
                    switch (assignTo)
                    {
                        case null:
                        case "":
                            UxOptionUnassigned.Checked = true;
                            UxOptionAllUsers.Checked = false;
                            UxOptionUsers.Checked = false;
                            UxOptionUserGroups.Checked = false;
                            SetUnassigned();
                            break;
                        case "AllUsers":
                            UxOptionUnassigned.Checked = false;
                            UxOptionAllUsers.Checked = true;
                            UxOptionUsers.Checked = false;
                            UxOptionUserGroups.Checked = false;
                            SetAllUsers();
                            break;
                        case "AssignedUsers":
                            UxOptionUnassigned.Checked = false;
                            UxOptionAllUsers.Checked = false;
                            UxOptionUsers.Checked = true;
                            UxOptionUserGroups.Checked = false;
                            SetUsers();
                            break;
                        case "AssignedGroups":
                            UxOptionUnassigned.Checked = false;
                            UxOptionAllUsers.Checked = false;
                            UxOptionUsers.Checked = false;
                            UxOptionUserGroups.Checked = true;
                            SetUserGroups();
                            break;
                    }
                }
            }
        }
    }

    protected void UxButtonCustomerForms_OnClick(object sender, EventArgs e)
    {
        // Opens the form settings page in the Admin folder.
        Response.Redirect("~/Admin/FormsSettings.aspx");
    }
}
