using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// A class acting a similar way to the add roles class. Control and displays
    /// a group of users that are associated with the current role being selected.
    /// </summary>
    public partial class Admin_RemoveRoles : AdminBasePage
    {
        private string[] rolesArray;
        private MembershipUserCollection users;
        private string[] uersInRoles;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        /// <summary>
        /// Provides a way to remove a user from a role.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void UsersInRoleGrid_RemoveFromRole(object sender, GridViewCommandEventArgs args)
        {
            // The command argument is a row index into the users-in-role grid, and the user name
            // is read from that row's first cell.
            int c = Convert.ToInt32(args.CommandArgument);
            string username = ((System.Web.UI.DataBoundLiteralControl)(UsersInRoleGrid.Rows[c].Cells[0].Controls[0])).Text;

            try
            {
                // A failed removal is only written to the console, and the grid is rebound either
                // way.
                Roles.RemoveUserFromRole(username, RolesListBox.SelectedItem.Value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            //re-bind
            uersInRoles = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            List<string> users = new List<string>();
            foreach (GridItem item in CurrentUsersGrid.SelectedItems)
            {
                // User names come from the third cell of each selected row.
                users.Add(item.Cells[2].Text);
            }
            // Nothing is added when no role is selected; users already in the role are skipped,
            // since AddUsersToRole fails for them.
            if (RolesListBox.SelectedItem == null)
            {
                return;
            }
            string[] toAdd = users.Where(u => !Roles.IsUserInRole(u, RolesListBox.SelectedItem.Value)).ToArray();
            if (toAdd.Length > 0)
            {
                Roles.AddUsersToRole(toAdd, RolesListBox.SelectedItem.Value);
            }

            //re-bind
            uersInRoles = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
            SuccessLabel.Visible = true;
        }

    }
}
