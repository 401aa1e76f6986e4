using System;
using System.Web.Security;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the role membership page: the first request lists the roles and the users of the
    /// application; the display button lists the users of the selected role, each with its remove
    /// command.
    /// </summary>
    public partial class Admin_RemoveRoles
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            ButtonDisplayRoles.Click += ButtonDisplayRoles_Click;

            if (!IsPostBack)
            {
                rolesArray = Roles.GetAllRoles();
                RolesListBox.DataSource = rolesArray;
                RolesListBox.DataBind();

                users = Membership.GetAllUsers();
                CurrentUsersGrid.DataSource = users;
                CurrentUsersGrid.DataBind();
            }
        }

        private void ButtonDisplayRoles_Click(object sender, EventArgs e)
        {
            if (RolesListBox.SelectedItem == null)
            {
                return;
            }

            LabelCurrentUsersInRole.Text = RolesListBox.SelectedItem.Value;
            uersInRoles = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
        }
    }
}
