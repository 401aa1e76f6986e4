using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Globalization;
using Telerik.Web.UI;
using App_Code;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class EditRoles : AdminBasePage
    {
        private string[] rolesArray;
        string[] uersInRoles;

        /// <summary>
        /// Override method to set AllowHosts and AllowPortalAdmins to true
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Both hosts and portal administrators may use this page.
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        /// <summary>
        /// Removes the selected user from the selected role.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">System Event Args</param>
        protected void UsersInRoleGrid_RemoveFromRole(object sender, GridViewCommandEventArgs e)
        {
            //Determine the row that contains the remove button
            int theIndex = Convert.ToInt32(e.CommandArgument);

            //Get the value of the first column
            string theUser = ((DataBoundLiteralControl)UsersInRoleGrid.Rows[theIndex].Cells[0].Controls[0]).Text;

            //Remove the user from the selected role
            Roles.RemoveUserFromRole(theUser, ListBoxRoles.SelectedItem.Value);

            //Retrieve a string array of all accounts that are members of the selected role.
            uersInRoles = Roles.GetUsersInRole(ListBoxRoles.SelectedItem.Value);

            //Bind the array to the Accounts GridView control
            UsersInRoleGrid.DataSource = uersInRoles;
            // The list is rebound from the membership store so that the removed user disappears at
            // once.
            UsersInRoleGrid.DataBind();
        }

        /// <summary>
        /// Retrieve the list of accounts that are members of the selected role.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">System Event Args</param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //Retrieve a string array of all accounts that are members of the selected role.
            uersInRoles = Roles.GetUsersInRole(ListBoxRoles.SelectedItem.Value);
            UsersInRoleGrid.DataSource = uersInRoles;
            UsersInRoleGrid.DataBind();
        }

        /// <summary>
        /// RolesRadGrid_ColumnCreated used to add Title to the user rights checkboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RolesRadGrid_ColumnCreated(object sender, GridColumnCreatedEventArgs e)
        {
            GridColumn column = e.Column;
            
            if (column != null)
            {
                // Headers are translated into the current user's language, and the existing header
                // text is passed as the fallback.
                CultureInfo systemCultureInfo = new CultureInfo(PreferenceHelper.GetUserLanguage());
                column.HeaderText = ResourceStrings.TranslateValue(this.PortalId, this.FullName, column.UniqueName, systemCultureInfo.TwoLetterISOLanguageName, systemCultureInfo.Name, "Column", column.HeaderText);
            }
        }
    }
}
