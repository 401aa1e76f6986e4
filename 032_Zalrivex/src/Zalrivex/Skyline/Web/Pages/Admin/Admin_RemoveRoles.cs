/*
 * Shows and edits membership of the role chosen in RolesListBox. UsersInRoleGrid lists the role's
 * users as plain strings, and its row command removes one user from the role. Button1_Click adds
 * the users selected in CurrentUsersGrid to the role. Both handlers rebind UsersInRoleGrid from
 * Roles.GetUsersInRole after changing membership, so the grid reflects the stored state rather
 * than the page state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using Telerik.Web.UI;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_RemoveRoles : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected System.Web.UI.WebControls.Label LabelCurrentUsersInRole;
        protected System.Web.UI.WebControls.ListBox RolesListBox;
        protected System.Web.UI.WebControls.Button ButtonDisplayRoles;
        protected System.Web.UI.WebControls.GridView UsersInRoleGrid;
        protected System.Web.UI.WebControls.Label SuccessLabel;
        protected Telerik.Web.UI.RadGrid CurrentUsersGrid;

        protected new global::ProfileCommon Profile
        {
            get { return this.Context.Profile as global::ProfileCommon; }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as global::ASP.global_asax; }
        }

        /// <summary>
        /// Get the MasterPage
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)base.Master); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        private string[] rolesArray;
        private MembershipUserCollection users;
        private string[] uersInRoles;

        public void UsersInRoleGrid_RemoveFromRole(Object sender, GridViewCommandEventArgs args)
        {
            // CommandArgument carries the index of the clicked row within UsersInRoleGrid.Rows.
            int i = System.Convert.ToInt32(args.CommandArgument);

            // The grid is bound to a string array, so the user name is the text of the literal
            // control in the row's first cell.
            string s = ((System.Web.UI.DataBoundLiteralControl)UsersInRoleGrid.Rows[i].Cells[0].Controls[0]).Text;

            // An exception from the removal is only written to the console, and the grid is
            // rebound afterwards either way.
            try
            {
                Roles.RemoveUserFromRole(s, RolesListBox.SelectedItem.Value);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            uersInRoles = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
        }

        protected void Button1_Click(Object sender, EventArgs e)
        {

            List<string> arr = new List<string>();
            // The user name is taken from the third cell of each selected row, so this index
            // depends on the column layout of CurrentUsersGrid.
            foreach (Telerik.Web.UI.GridItem item in CurrentUsersGrid.SelectedItems)
            {
                arr.Add(item.Cells[2].Text);
            }


            // Nothing is added when no role is selected; users already in the role are skipped,
            // since AddUsersToRole fails for them.
            if (RolesListBox.SelectedItem == null)
            {
                return;
            }
            string role = RolesListBox.SelectedItem.Value;
            // Filters out users already in the role. If alice and bob are selected and alice
            // already holds the role, toAdd is just [bob].
            string[] toAdd = arr.Where(u => !Roles.IsUserInRole(u, role)).ToArray();
            // The add call is skipped when every selected user already holds the role.
            if (toAdd.Length > 0)
            {
                Roles.AddUsersToRole(toAdd, role);
            }
            uersInRoles = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
            // The success label is shown even when nobody was added.
            SuccessLabel.Visible = true;
        }
    }
}
