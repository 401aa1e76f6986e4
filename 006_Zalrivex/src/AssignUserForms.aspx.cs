/*
 * Lets an admin choose, for each form of the current portal, who the form is assigned to: no one,
 * all users, chosen users or chosen user groups. Picking a form in UxListBoxForms reads its stored
 * AssignedTo value, ticks the matching option, and has SetUnassigned, SetAllUsers, SetUsers or
 * SetUserGroups rebuild the two lower list boxes from the allocation tables. The Assigned list box
 * is the shared state: the load methods fill it from stored allocations and fill the Users list
 * with everything not in it, and the save handler writes back whatever it holds. Saving replaces
 * all of the form's user and group allocation rows, then reloads the form list so its icons match
 * the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

public partial class Admin_AssignUserForms : AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Button HiddenButtonUniqueID;
    protected System.Web.UI.WebControls.Panel DummyPanel;
    protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
    protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadAjaxManager RadAjaxManager1;
    protected System.Web.UI.WebControls.Label Label1;
    protected RadButton UxButtonCustomerForms;
    protected RadLabel UxLabelAssignForms;
    protected System.Web.UI.WebControls.RadioButton UxOptionUnassigned;
    protected System.Web.UI.WebControls.RadioButton UxOptionAllUsers;
    protected System.Web.UI.WebControls.RadioButton UxOptionUsers;
    protected System.Web.UI.WebControls.RadioButton UxOptionUserGroups;
    protected RadButton UxButtonSave;
    protected RadLabel UxLabelForms;
    protected RadListBox UxListBoxForms;
    protected RadLabel UxLabelAssigned;
    /// <summary>
    /// Holds the users or groups the selected form is assigned to, with the name as Text and the id
    /// as a Guid string in Value; UxButtonSave_OnClick stores exactly these items.
    /// </summary>
    protected RadListBox UxListBoxAsigned;
    protected RadLabel UxLabelUsers;
    protected RadSearchBox UxSearchBox;
    /// <summary>
    /// Holds the candidates that are not in UxListBoxAsigned, using the same Text and Value layout.
    /// </summary>
    protected RadListBox UxListBoxUsers;
    protected RadAjaxPanel AjaxPanel;

    /// <summary>
    /// These typed views over the context's profile, application and master page are plain casts,
    /// so a runtime object of another type throws InvalidCastException.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)Context.Profile;
        }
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
        get
        {
            return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
        }
    }
    /// <summary>
    /// Both flags are turned on for every request, after the base initialization has run.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }


    /// <summary>
    /// This is the state for an unassigned form: both lower lists are emptied and hidden along with
    /// their labels and the search box.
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
    /// Neither list box is cleared here, so callers clear them first. The method makes two passes:
    /// stored allocations for the selected form go into the Assigned list, then every user of
    /// applicationName whose id is not in that list goes into the Users list. One context serves
    /// both passes and is disposed in the finally block even if a query throws.
    /// </summary>
    private void LoadUsers(string applicationName)
    {
        SkylineEntities context = new SkylineEntities();
        try
        {
            // With no forms, no selection, or a value that is not a Guid, the first pass is
            // skipped and every user lands in the Users list.
            if (UxListBoxForms.Items.Any() && UxListBoxForms.SelectedValue != null)
            {
                string formIdText = UxListBoxForms.SelectedValue;
                Guid formId = Guid.Empty;
                if (Guid.TryParse(formIdText, out formId))
                {
                    // Rows are ordered by the Username copied in when the allocation was saved,
                    // not by the user's current name.
                    List<UserFormsUserAllocation> allocation = context.UserFormsUserAllocation.Where(ufua => ufua.PortalId == PortalId && ufua.FormId == formId).OrderBy(ufua => ufua.Username).ToList();
                    foreach (UserFormsUserAllocation user in allocation)
                    {
                        Guid id = user.UserId;
                        string name = user.Username;
                        // Ids already in Assigned are skipped, so a repeat call adds no
                        // duplicates, for example one from UxSearch_OnSearch, which keeps that
                        // list.
                        if (UxListBoxAsigned.FindItemByValue(id.ToString()) != null)
                            continue;
                        RadListBoxItem item = new RadListBoxItem(name);
                        item.Value = id.ToString();
                        UxListBoxAsigned.Items.Add(item);
                    }

                }

            }

            // Ids are collected after the first pass, so both stored and already present assigned
            // items are left out. With allocations for A and B and users A, B and C, Assigned
            // shows A and B and Users shows C.
            List<string> addedIds = new List<string>();
            foreach (RadListBoxItem listBoxItem in UxListBoxAsigned.Items)
            {
                string id = listBoxItem.Value;
                addedIds.Add(id);
            }

            List<User> list = context.Users.Where(u => u.ApplicationName == applicationName).OrderBy(u => u.UserName).ToList();
            foreach (User user in list)
            {
                string name = user.UserName;
                string id = user.UserId.ToString();
                if (!addedIds.Contains(id))
                {
                    RadListBoxItem item = new RadListBoxItem(name);
                    item.Value = id;
                    UxListBoxUsers.Items.Add(item);
                }
            }

        }
        finally
        {
            if (context != null)
            {
                context.Dispose();
            }
        }
    }


    /// <summary>
    /// This runs the same two passes as LoadUsers, for groups: the form's group allocations fill
    /// Assigned, then the portal's groups not among them, ordered by Position, fill Users. Stored
    /// allocations are added without a duplicate check, so callers clear Assigned first.
    /// </summary>
    private void LoadUserGroups(Guid portalId)
    {
        List<string> addedIds = new List<string>();
        SkylineEntities context = new SkylineEntities();
        try
        {

            if (UxListBoxForms.Items.Any() && UxListBoxForms.SelectedValue != null)
            {
                string formIdText = UxListBoxForms.SelectedValue;
                Guid formId = Guid.Empty;
                if (Guid.TryParse(formIdText, out formId))
                {
                    // Allocation rows are filtered by the page's PortalId, while the group list
                    // below uses the portalId argument; SetUserGroups passes PortalId, so both
                    // match.
                    List<UserFormsGroupAllocation> allocation = context.UserFormsGroupAllocation.Where(ufga => ufga.PortalId == PortalId && ufga.FormId == formId).ToList();
                    foreach (UserFormsGroupAllocation userFormsGroupAllocation in allocation)
                    {
                        string name = userFormsGroupAllocation.GroupName;
                        string id = userFormsGroupAllocation.UserGroupId.ToString();
                        RadListBoxItem item = new RadListBoxItem(name);
                        item.Value = id;
                        // Only ids from the allocation rows go into addedIds, not items the
                        // Assigned list held before the call.
                        addedIds.Add(id);
                        UxListBoxAsigned.Items.Add(item);
                    }

                }
            }

            var userGroups = context.UserGoups.Where(ug => ug.PortalId == portalId).OrderBy(ug => ug.Position).ToList();
            foreach (UserGoup userGoup in userGroups)
            {
                string name = userGoup.Name;
                string id = userGoup.UserGroupId.ToString();
                if (!addedIds.Contains(id))
                {
                    RadListBoxItem item = new RadListBoxItem(name);
                    item.Value = id;
                    UxListBoxUsers.Items.Add(item);
                }
            }

        }
        finally
        {
            if (context != null)
            {
                context.Dispose();
            }
        }
    }


    /// <summary>
    /// Appends one item per portal form, ordered by name, with the FormId string as Value, and does
    /// not clear the list first.
    /// </summary>
    private void LoadForms(Guid portalId)
    {
        SkylineEntities context = new SkylineEntities();
        try
        {
            var forms = context.UserForms.Where(uf => uf.PortalId == portalId).OrderBy(uf => uf.FormName).ToList();
            foreach (UserForm userForms in forms)
            {
                string text = userForms.FormName;
                Guid id = userForms.FormId;

                RadListBoxItem item = new RadListBoxItem(text);
                item.Value = id.ToString();

                UxListBoxForms.Items.Add(item);

                string assignedTo = userForms.AssignedTo;
                // The icon mirrors the AssignedTo value that UxButtonSave_OnClick stores. An
                // empty, null or unknown value gives no icon, which marks an unassigned form.
                switch (assignedTo)
                {
                    case "AssignedUsers":
                        item.ImageUrl = "~/Images/assigned-users-16x16.png";
                        break;
                    case "":
                        break;
                    case "AssignedGroups":
                        item.ImageUrl = "~/Images/assigned-groups-16x16.png";
                        break;
                    case "AllUsers":
                        item.ImageUrl = "~/Images/assigned-allusers-16x16.png";
                        break;
                    default:
                        break;
                }


            }
        }
        finally
        {
            if (context != null)
            {
                context.Dispose();
            }
        }

    }


    private void Translate()
    {
    }


    protected void UxOptionUsers_CheckedChanged(object sender, EventArgs e)
    {
        SetUsers();
    }


    /// <summary>
    /// Both lists are cleared before LoadUsers, so Assigned holds only the selected form's stored
    /// user allocations. This runs both when the option changes and when a form is selected.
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

        // The search box is shown only in this mode because UxSearch_OnSearch queries users, not
        // groups.
        UxSearchBox.Visible = true;
    }

    protected void UxOptionUserGroups_CheckedChanged(object sender, EventArgs e)
    {
        SetUserGroups();
    }


    /// <summary>
    /// Group mode mirrors SetUsers, except that the search box is hidden.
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
    /// Only the Users list is refilled, so the Assigned list keeps its items and the search never
    /// offers one of them again.
    /// </summary>
    protected void UxSearch_OnSearch(object sender, SearchBoxEventArgs e)
    {
        UxListBoxUsers.Items.Clear();
        string search = UxSearchBox.Text;
        if (string.IsNullOrEmpty(search))
        {
            // LoadUsers adds only the allocated users that the Assigned list does not hold yet.
            LoadUsers(ApplicationName);
            return;
        }

        // The search is a prefix match on UserName within ApplicationName, so "jo" matches every
        // name that starts with jo.
        SkylineEntities context = new SkylineEntities();
        try
        {

            // These items carry the name as Text and the user id as Value; users already assigned
            // are left out, as LoadUsers does.
            var list = context.Users.Where(u => u.ApplicationName == ApplicationName && u.UserName.StartsWith(search)).OrderBy(u => u.UserName).ToList();
            foreach (User user in list)
            {
                if (UxListBoxAsigned.FindItemByValue(user.UserId.ToString()) != null)
                    continue;
                RadListBoxItem item = new RadListBoxItem(user.UserName);
                item.Value = user.UserId.ToString();
                UxListBoxUsers.Items.Add(item);
            }

        }
        finally
        {
            if (context != null)
            {
                context.Dispose();
            }
        }

    }


    protected void UxOptionAllUsers_CheckedChanged(object sender, EventArgs e)
    {
        SetAllUsers();
    }


    /// <summary>
    /// An all-users form needs no allocation rows, so both lists are emptied and hidden.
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


    /// <summary>
    /// Validates the chosen mode and the Assigned list, then in one context sets the form's
    /// AssignedTo, removes its old allocation rows, adds new ones from the Assigned list, saves,
    /// and reloads the form list.
    /// </summary>
    protected void UxButtonSave_OnClick(object sender, EventArgs e)
    {
        string assignTo = string.Empty;
        // The checks run in order and later ones override earlier ones, so assignTo ends as the
        // last checked of AllUsers, AssignedUsers and AssignedGroups. With only Unassigned ticked
        // it stays empty, which LoadForms and UxListBoxForms_SelectedIndexChanged read as
        // unassigned.
        if (UxOptionAllUsers.Checked)
            assignTo = "AllUsers";
        if (UxOptionUsers.Checked)
            assignTo = "AssignedUsers";
        if (UxOptionUserGroups.Checked)
            assignTo = "AssignedGroups";

        // With no forms there is nothing to save, and the page is left as it is.
        if (!UxListBoxForms.Items.Any())
            return;

        if (UxListBoxForms.SelectedItems == null)
        {
            RadAjaxManager1.Alert("Please select a form");
            return;
        }

        // Users or groups mode needs at least one assigned item; the early return leaves stored
        // data untouched.
        if (assignTo == "AssignedUsers" && !UxListBoxAsigned.Items.Any())
        {
            RadAjaxManager1.Alert("No Users assigned.");
            UxListBoxAsigned.EmptyMessage = "No Users assigned.";
            return;
        }

        if (assignTo == "AssignedGroups" && !UxListBoxAsigned.Items.Any())
        {
            RadAjaxManager1.Alert("No Groups assigned.");
            UxListBoxAsigned.EmptyMessage = "No Groups assigned.";
            return;
        }

        Guid formId = Guid.Empty;
        string formIdText = UxListBoxForms.SelectedValue;
        // If the selected value is not a Guid, nothing is written, but the form list is still
        // reloaded below.
        if (Guid.TryParse(formIdText, out formId))
        {
            SkylineEntities context = new SkylineEntities();
            try
            {

                // The form is looked up by FormId alone. If it is missing, AssignedTo is not set,
                // but the allocation rows for PortalId and formId are still replaced.
                UserForm searchResult = context.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                if (searchResult != null)
                {
                    searchResult.AssignedTo = assignTo;
                }

                // Every existing user and group allocation for this form and portal is marked for
                // removal whatever the new mode, so switching from users to groups leaves no old
                // user rows behind.
                IQueryable<UserFormsUserAllocation> usersRecords = context.UserFormsUserAllocation.Where(ufua => ufua.PortalId == PortalId && ufua.FormId == formId);
                if (usersRecords.Any())
                {
                    context.UserFormsUserAllocation.RemoveRange(usersRecords);
                }

                IQueryable<UserFormsGroupAllocation> groupRecords = context.UserFormsGroupAllocation.Where(ufga => ufga.PortalId == PortalId && ufga.FormId == formId);
                if (groupRecords.Any())
                {
                    context.UserFormsGroupAllocation.RemoveRange(groupRecords);
                }

                // For AllUsers and the empty value no case matches, so the final SaveChanges
                // commits just the new AssignedTo and the removals.
                switch (assignTo)
                {
                    //AllUsers it is sufficient to set the value of the property "AssignTo"
                    case "AssignedUsers":
                        foreach (RadListBoxItem item in UxListBoxAsigned.Items)
                        {
                            string idText = item.Value;
                            Guid id = Guid.Empty;
                            string userName = item.Text;
                            // Items whose Value is not a Guid are skipped without notice.
                            if (Guid.TryParse(idText, out id))
                            {
                                UserFormsUserAllocation allocation = new UserFormsUserAllocation();
                                allocation.ID = Guid.NewGuid();
                                allocation.PortalId = PortalId;
                                allocation.UserId = id;
                                allocation.FormId = formId;
                                allocation.Username = userName;

                                context.UserFormsUserAllocation.Add(allocation);
                            }
                        }
                        // This single SaveChanges commits the AssignedTo change, the removals and
                        // the new rows together.
                        context.SaveChanges();
                        break;

                    case "AssignedGroups":
                        foreach (RadListBoxItem item in UxListBoxAsigned.Items)
                        {
                            string idText = item.Value;
                            Guid id = Guid.Empty;
                            string name = item.Text;
                            if (Guid.TryParse(idText, out id))
                            {
                                UserFormsGroupAllocation allocation = new UserFormsGroupAllocation();
                                allocation.ID = Guid.NewGuid();
                                allocation.PortalId = PortalId;
                                allocation.UserGroupId = id;
                                allocation.FormId = formId;
                                allocation.GroupName = name;
                                context.UserFormsGroupAllocation.Add(allocation);
                            }
                        }
                        context.SaveChanges();
                        break;
                }

                // This call also runs after a case's own SaveChanges, when nothing is left
                // pending.
                context.SaveChanges();
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }

        }

        // The list is cleared first because LoadForms appends. Reselecting by formIdText keeps the
        // same form highlighted with its updated icon.
        UxListBoxForms.Items.Clear();
        LoadForms(PortalId);
        UxListBoxForms.SelectedValue = formIdText;
    }


    /// <summary>
    /// Brings the options and list boxes in line with the selected form's stored AssignedTo.
    /// </summary>
    protected void UxListBoxForms_SelectedIndexChanged(object sender, EventArgs e)
    {
        UxButtonSave.Enabled = true;

        Guid formId = Guid.Empty;
        string formIdText = UxListBoxForms.SelectedValue;
        if (Guid.TryParse(formIdText, out formId))
        {
            SkylineEntities context = new SkylineEntities();
            try
            {

                UserForm searchResult = context.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                // If no form matches the id, nothing changes apart from Save being enabled.
                if (searchResult != null)
                {
                    string assignedTo = searchResult.AssignedTo;
                    // Each case sets all four options explicitly and then rebuilds the lists. For
                    // example, AssignedGroups ticks only UxOptionUserGroups, and SetUserGroups
                    // reloads the form's group allocations.
                    switch (assignedTo)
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

                        // An unknown value leaves the options and lists as they were for the
                        // previous form.
                        default:
                            break;
                    }
                }

            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }
    }

    protected void UxButtonCustomerForms_OnClick(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/FormsSettings.aspx");
    }
}
