/*
 * Admin page for managing a portal's user groups as a tree and the users that belong to each
 * group. Groups for the portal chosen in PortalSelector1 are bound to RadTreeView1, and each
 * node's Value holds "groupId:parentId" so that later handlers can split on ':' to recover both
 * ids. hfGroupId carries the current group's id across postbacks. populateUsersInGroups fills two
 * list boxes: members come from UserGroupTrackings joined to Users, and non-members are the rest
 * of the portal application's users. Handlers write UserGoups rows when groups are added, renamed,
 * deleted or saved from the tree, while the membership save replaces a group's tracking rows with
 * the in-group list box's contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;

public partial class Admin_UserGroups: AdminBasePage
{
    public class UserInGroup
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// Casts the request's profile to ProfileCommon; the cast throws InvalidCastException if the
    /// profile is of another type.
    /// </summary>
    protected ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Hides the base Master with a typed version, so page code can reach the site master's members
    /// without casting.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get
        {
            return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }

    //--------------------------------------------------------------------------------
    protected override void OnInit(EventArgs e)
    {
	    base.OnInit(e);

        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    /// <summary>
    /// Loads the portal's groups ordered by Name and binds them flat. DataFieldParentID then nests
    /// each group under its parent, and rows with a null parent become roots. For example, groups
    /// A, B (parent A) and C give roots A and C, with B under A. The first root is then selected
    /// and its users are listed. With no groups, every user of the portal's application goes into
    /// the not-in-group box.
    /// </summary>
    private void LoadUserGroups(Guid portalId)
    {
        var userGroups = GetEfContext().UserGoups.Where(o => o.PortalId == portalId).OrderBy(o => o.Name).ToList();

        RadTreeView1.DataTextField = "Name";
        RadTreeView1.DataFieldID = "UserGroupId";
        RadTreeView1.DataFieldParentID = "UserGroupParentId";
        RadTreeView1.DataSource = userGroups;
        RadTreeView1.DataBind();

        RadTreeView1.ExpandAllNodes();
        if (RadTreeView1.Nodes.Count > 0)
        {
            RadTreeView1.Nodes[0].Selected = true;
            // The node Value was set by RadTreeView1_NodeDataBound as "groupId:parentId", so
            // element 0 is the group id.
            string[] Values = RadTreeView1.Nodes[0].Value.Split(new[] { ':' });
            hfGroupId.Value = Values[0];
            populateUsersInGroups(new Guid(hfGroupId.Value));
        }
        else
        {
            LoadAllUsers();
        }
        // SelectedNode is null when the tree is empty, so the name box is cleared in that case.
        UxTextBoxGroupName.Text = RadTreeView1.SelectedNode != null ? RadTreeView1.SelectedNode.Text : string.Empty;
    }

    /// <summary>
    /// Clears the member list and lists all users whose ApplicationName matches the selected
    /// portal's, ordered by UserName, in the not-in-group box.
    /// </summary>
    private void LoadAllUsers()
    {
        UxListBoxUsersInGroup.Items.Clear();
        uxLabelUsers.Text = "Users";

        var applicationName = PortalManager.GetPortal(SelectedPortalId).ApplicationName;
        var skylineEntities = GetEfContext();
        
        var userIdsInGroup = skylineEntities.Users.Where(u => u.ApplicationName == applicationName)
            .OrderBy(u => u.UserName)           
             .Select(u => 
             new 
             { UserId = u.UserId, UserName = u.UserName }).ToList();

        UxListBoxUsersNotInGroup.DataKeyField = "UserId";
        UxListBoxUsersNotInGroup.DataTextField = "UserName";
        UxListBoxUsersNotInGroup.DataValueField = "UserId";
        UxListBoxUsersNotInGroup.DataSource = userIdsInGroup;
        UxListBoxUsersNotInGroup.DataBind();
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        LoadUserGroups(this.SelectedPortalId);
    }

    /// <summary>
    /// Parses the selector's current value as a Guid; new Guid throws FormatException if that value
    /// is not a GUID string.
    /// </summary>
    protected Guid SelectedPortalId
    {
        get
        {
            return new Guid(PortalSelector1.Selected.ToString());
        }
    }

    /// <summary>
    /// Creates a root group (no parent) named with the trimmed text box value, then clears the box
    /// and rebinds the tree.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        var context = GetEfContext();
        var group = new UserGoup();
        group.UserGroupId = Guid.NewGuid();
        group.PortalId = SelectedPortalId;
        group.Name = UxTextBoxGroupName.Text.Trim();
        group.Visible = true;
        context.UserGoups.Add(group);
        context.SaveChanges();

        UxTextBoxGroupName.Text = String.Empty;
        LoadUserGroups(this.SelectedPortalId);
    }

    /// <summary>
    /// Writes the tree's current shape back to the database. GetAllNodes walks every level, and
    /// each node is updated if its id exists in this portal, otherwise inserted. All changes are
    /// sent in one SaveChanges after the loop.
    /// </summary>
    protected void UxButtonSaveTree_Click(object sender, EventArgs e)
    {
        var skylineEntities = GetEfContext();
        var nodes = RadTreeView1.GetAllNodes();
        foreach (RadTreeNode node in nodes)
        {
            Guid? ParentNodeId = null;
            string[] Values = node.Value.Split(new[] { ':' });
            Guid userGroupId = new Guid(Values[0]);
            // A root's Value is "id:" because the null parent id concatenates as an empty string,
            // so Values[1] is "" and the parent stays null.
            if (Values[1].Length > 1)
            {
                ParentNodeId = new Guid(Values[1]);
            }

            // The lookup is limited to the selected portal, so an id found only under another
            // portal goes to the insert branch.
            var userGroup = skylineEntities.UserGoups.Where(o => o.PortalId == this.SelectedPortalId && o.UserGroupId == userGroupId).FirstOrDefault();
            if (userGroup != null)
            {
                // update it
                userGroup.UserGroupId = userGroupId;
                userGroup.UserGroupParentId = ParentNodeId;
                userGroup.Name = node.Text;
                userGroup.PortalId = this.SelectedPortalId;
                userGroup.Visible = true;

                // Position is the node's index among its siblings, e.g. the third child of a
                // parent gets 2.
                userGroup.Position = node.Index;
            }
            else
            {
                // insert it
                UserGoup nodeToInsert = new UserGoup();
                nodeToInsert.UserGroupId = userGroupId;
                nodeToInsert.UserGroupParentId = ParentNodeId;
                nodeToInsert.Name = node.Text;
                nodeToInsert.PortalId = this.SelectedPortalId;
                nodeToInsert.Position = node.Index;
                nodeToInsert.Visible = true;
                skylineEntities.UserGoups.Add(nodeToInsert);
            }
        }
        skylineEntities.SaveChanges();
    }

    /// <summary>
    /// Runs once per bound item; DataItem is a UserGoup because LoadUserGroups binds a
    /// List&lt;UserGoup&gt;.
    /// </summary>
    protected void RadTreeView1_NodeDataBound(object sender, RadTreeNodeEventArgs e)
    {
        UserGoup objectBeingBound = (UserGoup)e.Node.DataItem;
        e.Node.ToolTip = objectBeingBound.Name;
        // Encodes both ids in the Value, e.g. "id:" for a root or "id:parentId" for a child; the
        // other handlers read them back by splitting on ':'.
        e.Node.Value  = objectBeingBound.UserGroupId + ":" + objectBeingBound.UserGroupParentId;
    }

    //--------------------------------------------------------------------------------
    protected void RadTreeView1_NodeClick(object sender, RadTreeNodeEventArgs e)
    {
        UxTextBoxGroupName.Text = RadTreeView1.SelectedNode.Text;
        uxLabelUsers.Text = RadTreeView1.SelectedNode.Text;
       

        // Stores the clicked group's id in hfGroupId so that UxButtonSave_OnClick can save
        // memberships for it on a later postback.
        string[] Values = e.Node.Value.Split(new[] { ':' });
        hfGroupId.Value = Values[0];
        
        UxRadTextBoxSearchUsers.Text = string.Empty;
        UxRadTextBoxSearchGroup.Text = string.Empty;

        populateUsersInGroups(new Guid(hfGroupId.Value));
        int userCount = UxListBoxUsersInGroup.Items.Count;
        // Set after populateUsersInGroups, because that method resets uxLabelUsers to "Users".
        uxLabelUsers.Text = RadTreeView1.SelectedNode.Text + "  (" +userCount + ")";

        userCount = UxListBoxUsersNotInGroup.Items.Count;
        UxLabelUsersNotInGroup.Text = "User not in this Group   (" + userCount + ")";
    }

    /// <summary>
    /// Members are found by inner-joining tracking rows to Users on UserId and filtering by the
    /// group. Non-members are the users of the portal's application whose ids are not among the
    /// members. Both lists are ordered by UserName, and the members are not filtered by application
    /// name.
    /// </summary>
    private void populateUsersInGroups(Guid groupId)
    {
        var skylineEntity = GetEfContext();

        var usersInThisGroup = skylineEntity.UserGroupTrackings.Join(skylineEntity.Users,
            ut => ut.UserId,
            u => u.UserId,
            (ut, u) => new { ut, u })
             .Where(h => h.ut.UserGroupId == groupId)
             .OrderBy(h => h.u.UserName)
                   .Select(con => new
                   {
                       UserId = con.u.UserId,
                       UserName = con.u.UserName,
                   }).ToList();

        UxListBoxUsersInGroup.DataKeyField = "UserId";
        UxListBoxUsersInGroup.DataTextField = "UserName";
        UxListBoxUsersInGroup.DataValueField = "UserId";
        UxListBoxUsersInGroup.DataSource = usersInThisGroup;
        UxListBoxUsersInGroup.DataBind();

       
        // The member ids are materialized into a list so the second query can use Contains, which
        // the query provider turns into an IN test.
        var userIdsInGroup = usersInThisGroup.Select(uig => uig.UserId).ToList();

        var applicationName = PortalManager.GetPortal(SelectedPortalId).ApplicationName;
        var UsersNotInThisGroup = skylineEntity.Users
                    .Where(u => u.ApplicationName == applicationName && !(userIdsInGroup.Contains(u.UserId)))
                    .OrderBy(u => u.UserName).
                   Select(u => new
                   {
                       UserId = u.UserId,
                       UserName = u.UserName
                   })
                .ToList();

        UxListBoxUsersNotInGroup.DataKeyField = "UserId";
        UxListBoxUsersNotInGroup.DataTextField = "UserName";
        UxListBoxUsersNotInGroup.DataValueField = "UserId";
        UxListBoxUsersNotInGroup.DataSource = UsersNotInThisGroup;
        UxListBoxUsersNotInGroup.DataBind();

        hfGroupId.Value = groupId.ToString();

        uxLabelUsers.Text = "Users";
    }

    /// <summary>
    /// Deletes the selected group only when no tracking rows point at it; otherwise it shows an
    /// error and keeps the group.
    /// </summary>
    protected void uxImageButtonDelete_Click(object sender, ImageClickEventArgs e)
    {
        UxLabelError.Text = string.Empty;
        UxLabelError.Visible = false;
        if (RadTreeView1.SelectedNode != null)
        {
            string[] Values = RadTreeView1.SelectedNode.Value.Split(new[] { ':' });
            string userGroupIS = Values[0];

            Guid result = Guid.Empty;
            // Returns silently when the id part of the Value is not a GUID.
            if (!Guid.TryParse(userGroupIS, out result))
            {   // shouldn't ever get here.
                return;
            }

            var uguts = GetEfContext().UserGroupTrackings.Where(u => u.UserGroupId == result);
            if (uguts.Any())
            {
                UxLabelError.Text = "All users must be removed from a User Group before it can be deleted";
                UxLabelError.Visible = true;
                return;
            }

            var ugs = GetEfContext().UserGoups.Where(u => u.UserGroupId == result);
            GetEfContext().UserGoups.RemoveRange(ugs);
            GetEfContext().SaveChanges();

            // After the delete, the sibling node just before the removed one is selected. If the
            // first sibling was removed, nothing is selected and the name box is cleared.
            var selectedIndex = RadTreeView1.SelectedNode.Index; // maintain selection
            // Siblings come from the parent node, or from the tree's root collection for a
            // top-level group. For example, removing index 2 selects the node now at index 1.
            var siblings = RadTreeView1.SelectedNode.ParentNode != null ? RadTreeView1.SelectedNode.ParentNode.Nodes : RadTreeView1.Nodes;
            RadTreeView1.SelectedNode.Remove();
            if (selectedIndex > 0)
            {
                selectedIndex--;
                siblings[selectedIndex].Selected = true;
                UxTextBoxGroupName.Text = RadTreeView1.SelectedNode.Text;
                Values = RadTreeView1.SelectedNode.Value.Split(new[] { ':' });

                // Reloads both list boxes for the newly selected sibling.
                populateUsersInGroups(new Guid(Values[0]));
            }
            else
            {
                UxTextBoxGroupName.Text = string.Empty;
            }

        }
    }

    /// <summary>
    /// Adds a root group from the name box after rejecting an empty name or a name already used in
    /// this portal. The new group's Position is one past the highest stored Position, or 0 when
    /// there is none. For example, positions 0, 1 and 4 give 5.
    /// </summary>
    protected void uxImageButtonAdd_Click(object sender, ImageClickEventArgs e)
    {
        RadTreeView1.UnselectAllNodes();
        UxTextBoxGroupName.Focus();
        UxLabelError.Text = string.Empty;
        UxLabelError.Visible = false;
        if (string.IsNullOrEmpty(UxTextBoxGroupName.Text))
        {
            return;
        }
        var groupName = UxTextBoxGroupName.Text;

        var skylineEntities = GetEfContext();
        var groupExists = skylineEntities.UserGoups.Where(ug => ug.PortalId == SelectedPortalId && ug.Name == groupName).Any();
        if (groupExists)
        {
            UxLabelError.Text = "This User Group already exists";
            UxLabelError.Visible = true;
            return;
        }

        var highestPosition = skylineEntities.UserGoups.Where(ug => ug.PortalId == SelectedPortalId).OrderByDescending(ug => ug.Position).Select(ug => ug.Position).FirstOrDefault();
        // FirstOrDefault yields null when the portal has no groups, or when the highest value is
        // null, so numbering restarts at 0.
        if (highestPosition == null)
        {
            highestPosition = 0;
        }
        else
        {
            highestPosition = highestPosition + 1;
        }

        var newGroupId = Guid.NewGuid();
        var group = new UserGoup()
        {
            UserGroupId = newGroupId,
            Name = groupName,
            PortalId = SelectedPortalId,
            Visible = true,
            Position = highestPosition
        };

        skylineEntities.UserGoups.Add(group);
        skylineEntities.SaveChanges();

        // The tree is rebound by LoadUserGroups immediately after, which replaces this node with
        // bound ones.
        AddNode(groupName, newGroupId);

        LoadUserGroups(this.SelectedPortalId);
    }

    /// <summary>
    /// Appends a root node whose Value is the bare group id, then clears the name box, the
    /// selection and both list boxes.
    /// </summary>
    private void AddNode(string groupName, Guid userGroupId)
    {
        var newNode = new RadTreeNode();
        newNode.Text = groupName;
        newNode.Value = userGroupId.ToString();

        RadTreeView1.Nodes.Add(newNode);
        UxTextBoxGroupName.Text = string.Empty;
        RadTreeView1.UnselectAllNodes();

        UxListBoxUsersInGroup.Items.Clear();
        UxListBoxUsersNotInGroup.Items.Clear();
    }

    protected void uxImageButtonUpdate_Click(object sender, ImageClickEventArgs e)
    {
        UpdateNode();
        LoadUserGroups(this.SelectedPortalId);
    }

    /// <summary>
    /// Renames the selected node and the database row. The row is found by the portal and the
    /// node's old name, not by id. If no row matches, only the node text changes, and the caller's
    /// rebind restores the stored name. An empty name does nothing.
    /// </summary>
    private void UpdateNode()
    {
        var groupName = UxTextBoxGroupName.Text;
        if (string.IsNullOrEmpty(groupName))
        {
            return;
        }

        if (RadTreeView1.SelectedNode != null)
        {
            string oldName = RadTreeView1.SelectedNode.Text;
            RadTreeView1.SelectedNode.Text = groupName;

            var skylineEntities = GetEfContext();
            var portalId = SelectedPortalId;
            var rec = skylineEntities.UserGoups.Where(ug => ug.PortalId == portalId && ug.Name == oldName).FirstOrDefault();
            if (rec == null)
            {
                return;
            }
            rec.Name = groupName;
            skylineEntities.SaveChanges();
        }
    }

    protected void ImageButtonSearchGroup_Click(object sender, ImageClickEventArgs e)
    {
        string nameToMatch = UxRadTextBoxSearchUsers.Text;
        if (string.IsNullOrEmpty(nameToMatch))
        {
            return;
        }
    }

    /// <summary>
    /// Selects every not-in-group item whose text starts with the search text, ignoring case by
    /// lowering both sides, and deselects the rest. For example, "jo" selects "John" and "jordan".
    /// </summary>
    protected void ImageButtonSearchUsers_Click(object sender, ImageClickEventArgs e)
    {
        string nameToMatch = UxRadTextBoxSearchGroup.Text;
        if (string.IsNullOrEmpty(nameToMatch))
        {
            return;
        }

        foreach (RadListBoxItem item in UxListBoxUsersNotInGroup.Items)
        {
            if (item.Text.ToLower().StartsWith(nameToMatch.ToLower()))
            {
                item.Selected = true;
            }
            else
            {
                item.Selected = false;
            }
        }
    }

    /// <summary>
    /// Replaces the group's memberships with the in-group list box items as they stand on this
    /// postback. The deletion is saved before the inserts, so a failure while inserting leaves the
    /// group with no stored members.
    /// </summary>
    protected void UxButtonSave_OnClick(object sender, EventArgs e)
    {
        if (RadTreeView1.SelectedNode == null)
        {
            return;
        }
        // The group id comes from hfGroupId, which NodeClick and populateUsersInGroups set, rather
        // than from the selected node.
        Guid groupId = new Guid(hfGroupId.Value);
        var skylineEntities = GetEfContext();

        var usersInGroup = skylineEntities.UserGroupTrackings.Where(u => u.UserGroupId == groupId);
        skylineEntities.UserGroupTrackings.RemoveRange(usersInGroup);
        skylineEntities.SaveChanges();

        foreach (RadListBoxItem item in UxListBoxUsersInGroup.Items)
        {
            var ugt = new UserGroupTracking() { UserGroupTrackingId = Guid.NewGuid(), UserGroupId = groupId, UserId = new Guid(item.Value) };
            skylineEntities.UserGroupTrackings.Add(ugt);
        }

        skylineEntities.SaveChanges();

        // Sorts both boxes by text and refreshes the counts, e.g. "Admins  (3)".
        UxListBoxUsersInGroup.Sort = RadListBoxSort.Ascending;
        UxListBoxUsersNotInGroup.Sort = RadListBoxSort.Ascending;
        UxListBoxUsersInGroup.SortItems();
        UxListBoxUsersNotInGroup.SortItems();
        int userCount = UxListBoxUsersInGroup.Items.Count;
        uxLabelUsers.Text = RadTreeView1.SelectedNode.Text + "  (" + userCount + ")";

        userCount = UxListBoxUsersNotInGroup.Items.Count;
        UxLabelUsersNotInGroup.Text = "User not in this Group   (" + userCount + ")";
    }

    /// <summary>
    /// Same as the update image button: rename the selected group, then rebind the tree.
    /// </summary>
    protected void UxButtonSaveGroup_OnClick(object sender, EventArgs e)
    {
        UpdateNode();
        LoadUserGroups(this.SelectedPortalId);
    }
}
