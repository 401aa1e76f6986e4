/*
 * Manages which users and roles may see each template library of a portal. Choosing a portal
 * clears the lists and the grid, reads the portal setting
 * businessstationery.alltemplatesavailabletoall, and either hides the permissions panel or binds
 * the library tree. Clicking a tree node shows its templates and assigned users and roles. The add
 * and remove handlers act on the selected library and its direct child nodes, then reload the
 * lists. The radio buttons write the setting back and refresh Global.GlobalConfigs.
 */
using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using System.Web.Services.Description;

using ASP;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.UrlEncryption;
using Zalrivex.Skyline.LLBLGen.DatabaseSpecific;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System.Web.SessionState;
    using EntityCollection = Zalrivex.Skyline.HelperClasses.EntityCollection;

    public partial class Admin_TemplatePermissions : Admin.AdminBasePage, IRequiresSessionState
    {
        protected new global::ProfileCommon Profile { get { return (global::ProfileCommon)Context.Profile; } }
        protected new global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        public new Skyline.Web.Pages.MasterPage Master
        {
            get { return (Skyline.Web.Pages.MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        /// <summary>
        /// Builds the tree from a flat list: DataFieldID and DataFieldParentID link each row to its
        /// parent through ParentId, and every node is expanded so the whole tree shows.
        /// </summary>
        private void BindLibraries()
        {
            var templateLibraries = TemplateLibraryManager.GetTemplateLibraryByPortal(PortalSelector1.Selected.Value);

            TemplateLibraryTreeView.DataTextField = "Name"; 
            TemplateLibraryTreeView.DataValueField = "TemplateLibraryId";
            TemplateLibraryTreeView.DataFieldID = "TemplateLibraryId";
            TemplateLibraryTreeView.DataFieldParentID = "ParentId";
            TemplateLibraryTreeView.DataSource = templateLibraries;
            TemplateLibraryTreeView.DataBind();
            TemplateLibraryTreeView.ExpandAllNodes();
        }
        
        /// <summary>
        /// Sets the data source only; callers run DataBind themselves.
        /// </summary>
        private void BindTemplates(int libraryId)
        {
            MediaTemplateGrid.DataSource = MediaTemplateManager.GetTemplatesByFolder(libraryId);
        }
                
        protected void TemplateLibraryTreeView_OnNodeClick(object sender, RadTreeNodeEventArgs e)
        {
            // Node values are the TemplateLibraryId bound in BindLibraries, so they parse as int.
            var nodeId = Convert.ToInt32(e.Node.Value);
            BindTemplates(nodeId);
            MediaTemplateGrid.DataBind();
            LoadAssignedUsersAndRoles();
        }

        public void PortalSelector1_SelectionChanged(object sender, Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            ApplicationManager.SetTempApplicationName(PortalSelector1.PortalName);

            // Everything from the previous portal is cleared, and the grid is bound to an empty
            // collection so no templates of the old portal stay visible.
            UserSearch1.SelectedPortalId = PortalSelector1.Selected.Value;
            UserSearch1.ClearSelection();
            RolesListBox.Items.Clear();
            UsersListBox.Items.Clear();
            var ec = new EntityCollection();
            MediaTemplateGrid.DataSource = ec;
            MediaTemplateGrid.DataBind();

            // bool.Parse accepts True or False in any letter case; other text throws
            // FormatException and null throws ArgumentNullException.
            var result =bool.Parse(Skyline.BusinessLayer.ConfigurationManager.GetValue("businessstationery.alltemplatesavailabletoall", PortalSelector1.Selected.Value));
            // Both radio buttons are set in each branch so they always match the stored setting.
            if (result)
            {
                AllUsersSeeaAllRB.Checked = true;
                PermissionsPanel.Visible = false;
                PermissionsSetRB.Checked = false;
            }
            else
            {
                PermissionsSetRB.Checked = true;
                PermissionsPanel.Visible = true;
                AllUsersSeeaAllRB.Checked = false;
                BindLibraries();
            }
        }

        protected void TemplatePermissions_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for either radio button; the setting is stored as
            // AllUsersSeeaAllRB.Checked.ToString(), True or False, which is the text bool.Parse
            // reads back on a portal change.
            if (AllUsersSeeaAllRB.Checked)
            {
                PermissionsPanel.Visible = false;
            }
            else
            {
                PermissionsPanel.Visible = true;
                BindLibraries();
            }

            BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()),
                AllUsersSeeaAllRB.Checked.ToString(), "businessstationery.alltemplatesavailabletoall");
            // Global configs are read again so the static copy matches the value just written.
            Global.GlobalConfigs  = DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest());
        }

        protected void AddRoleButton_Click(object sender, EventArgs e)
        {
            // Without a chosen library there is nothing to add to, so the popup stays closed.
            if (TemplateLibraryTreeView.SelectedNode == null)
                return;

            // RoleSearch and UserSearch1 are both UserSearch controls sharing one modal popup, so
            // only one is made visible at a time.
            RoleSearch.DoSearch();
            UserSearch1.Visible = false;
            RoleSearch.Visible = true;
            UserModalPopup.Show();
        }

        protected void CancelButton_Click(object sender, EventArgs e)
        {
            UserModalPopup.Hide();
        }

        protected void LoadAssignedUsersAndRoles()
        {
            // Requires a selected node; its value is the library id whose users and roles are
            // listed.
            var nodeValue = int.Parse(TemplateLibraryTreeView.SelectedNode.Value);
            var roles = TemplateLibraryManager.GetRolesAssignedToTemplateLibrary(nodeValue);
            var users = TemplateLibraryManager.GetUsersAssignedToTemplateLibrary(nodeValue);

            UsersListBox.DataTextField = "UserName";
            UsersListBox.DataValueField = "UserId";
            UsersListBox.DataSource = users;
            UsersListBox.DataBind();

            RolesListBox.DataTextField = "Role";
            // Roles are bound by name for both text and value, so removing a role passes its name.
            RolesListBox.DataValueField = "Role";

            RolesListBox.DataSource = roles;
            RolesListBox.DataBind();
        }

        protected void AddUserButton_Click(object sender, EventArgs e)
        {
            if (TemplateLibraryTreeView.SelectedNode == null)
                return;

            UserSearch1.DoSearch();
            UserSearch1.Visible = true;
            RoleSearch.Visible = false;

            UserModalPopup.Show();
        }
        /// <summary>
        /// The chosen entries go to the selected library and to each direct child node but not to
        /// deeper descendants, e.g. a library with two children gives three add calls per entry.
        /// </summary>
        protected void UserSearch1_OnAddClicked(object sender, Hashtable users, string type)
        {
            var libraryId = int.Parse(TemplateLibraryTreeView.SelectedNode.Value);
            AddUsersOrRolesToLibrary(users, type, libraryId);

            if (TemplateLibraryTreeView.SelectedNode.Nodes.Count > 0)
            {
                foreach(RadTreeNode nc in TemplateLibraryTreeView.SelectedNode.Nodes)
                {
                    int childNodeValue = int.Parse(nc.Value);
                    AddUsersOrRolesToLibrary(users, type, childNodeValue);
                }
              
            }
            UserModalPopup.Hide();
            LoadAssignedUsersAndRoles();
        }


        protected void AddUsersOrRolesToLibrary(Hashtable usersOrRoles, string type, int libraryId)
        {
            // Only the Hashtable values are used: Guid strings for users, role names otherwise;
            // any type other than users, in any letter case, is handled as roles.
            foreach (DictionaryEntry usOrRole in usersOrRoles)
            {
                // A failure for one entry is swallowed so the remaining entries are still added.
                try
                {
                    if (type.ToLower() == "users")
                    {
                        TemplateLibraryManager.AddUserToTemplateLibrary(new Guid((string) usOrRole.Value), libraryId);
                    }
                    else
                    {
                        // for role
                        TemplateLibraryManager.AddRoleToTemplateLibrary((string) usOrRole.Value, libraryId,
                            ApplicationName);
                    }
                }
                catch
                {
                    //ignored
                }
            }
        }

        protected void RemoveRoleButton_Click(object sender, EventArgs e)
        {
            if (TemplateLibraryTreeView.SelectedNode == null)
                return;

            var nodeToEditValue = int.Parse(TemplateLibraryTreeView.SelectedNode.Value);
            // Each selected role is removed from the library and from each direct child node, e.g.
            // two selected roles with three children make eight remove calls.
            foreach (RadListBoxItem lbi in RolesListBox.Items)
            {
                if (lbi.Selected)
                {
                    TemplateLibraryManager.RemoveRoleTemplateLibrary(lbi.Value, nodeToEditValue, ApplicationName);
                    if (TemplateLibraryTreeView.SelectedNode.Nodes.Count > 0)
                    {
                        foreach (RadTreeNode child in TemplateLibraryTreeView.SelectedNode.Nodes)
                        {
                            int childLibraryId = int.Parse(child.Value);
                            TemplateLibraryManager.RemoveRoleTemplateLibrary(lbi.Value, childLibraryId, ApplicationName);
                        }
                    }
                }

            }
            LoadAssignedUsersAndRoles();
        }

        protected void RemoveUserButton_Click(object sender, EventArgs e)
        {
            if (TemplateLibraryTreeView.SelectedNode == null)
                return;

            var nodeToEditValue = int.Parse(TemplateLibraryTreeView.SelectedNode.Value);
            // Same pattern as for roles, with each item value parsed as the user's Guid.
            foreach (RadListBoxItem lbi in UsersListBox.Items)
            {
                if (lbi.Selected)
                {
                    TemplateLibraryManager.RemoveUserTemplateLibrary(new Guid(lbi.Value), nodeToEditValue);
                    if (TemplateLibraryTreeView.SelectedNode.Nodes.Count > 0)
                    {
                        foreach (RadTreeNode child in TemplateLibraryTreeView.SelectedNode.Nodes)
                        {
                            int childLibraryId = int.Parse(child.Value);
                            TemplateLibraryManager.RemoveUserTemplateLibrary(new Guid(lbi.Value), childLibraryId);
                        }
                    }
                }

            }

            LoadAssignedUsersAndRoles();
        }

        /// <summary>
        /// Fills the captions from the translation resources; both Add buttons share one text and
        /// both Remove buttons another.
        /// </summary>
        private void Translate()
        {
            PermissionsSetRB.Text = Skyline.Translations.Website.TemplatesMustBeAssigned;
            AllUsersSeeaAllRB.Text = Skyline.Translations.Website.AllUsersSeeAllTemplates;
            PermissionsLabel.Text = Skyline.Translations.Website.TemplatePermissions;
            TemplatesHeaderLabel.Text = Skyline.Translations.Website.Templates;
            FoldersLabel.Text = Skyline.Translations.Website.Folders;
            RolesLabel.Text =  Skyline.Translations.Common.Roles;
            AddRoleButton.Text = Skyline.Translations.Website.Add;
            RemoveRoleButton.Text = Skyline.Translations.Common.Remove;
            UsersLabel.Text =  Skyline.Translations.Common.Users;
            AddUserButton.Text = Skyline.Translations.Website.Add;
            RemoveUserButton.Text =  Skyline.Translations.Common.Remove;
            TemplatesLabel.Text = Skyline.Translations.Website.Templates;
        }
    }
}
