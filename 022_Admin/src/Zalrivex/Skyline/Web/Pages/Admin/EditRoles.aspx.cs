/*
 * Lets hosts and portal admins manage role membership. A grid lists the users of the role chosen
 * in ListBoxRoles, and its remove command takes a user out of that role through the ASP.NET Roles
 * API and rebinds. RolesRadGrid's column headers are translated into the user's language.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityFramework.CollectionClasses;
using Zalrivex.Skyline.EntityFramework.HelperClasses;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class EditRoles : AdminBasePage
    {
        private string[] rolesArray;
        private string[] uersInRoles;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        protected void UsersInRoleGrid_RemoveFromRole(object sender, GridViewCommandEventArgs e)        //removes the user in questiuon from the selected role in the selectionlist
        {
            // CommandArgument is taken as the row index into UsersInRoleGrid.
            var id = Convert.ToInt32(e.CommandArgument);

            // The user name is read from the first control in that row's first cell, which must be
            // a DataBoundLiteralControl or the cast throws.
            var s = ((DataBoundLiteralControl)UsersInRoleGrid.Rows[id].Cells[0].Controls[0]).Text;

            //removes thew user from the role in the role table
            Roles.RemoveUserFromRole(s, ListBoxRoles.SelectedItem.Value);

            // Re-reading members after the removal keeps the grid in step with the role store.
            // ListBoxRoles must have a selection, or SelectedItem is null.
            uersInRoles = Roles.GetUsersInRole(ListBoxRoles.SelectedItem.Value);

            UsersInRoleGrid.DataSource = uersInRoles;

            UsersInRoleGrid.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            uersInRoles = Roles.GetUsersInRole(ListBoxRoles.SelectedItem.Value);
        }

        protected void RolesRadGrid_ColumnCreated(object sender, GridColumnCreatedEventArgs e)
        {
            var column = e.Column;

            if (column != null)
            {
                // The culture comes from the stored user language. The lookup gets the column's
                // unique name, both the two-letter and full culture names, and the current header
                // text.
                var userCulture = new CultureInfo(PreferenceHelper.GetUserLanguage());
                column.HeaderText = ResourceStrings.TranslateValue(PortalId, FullName, column.UniqueName,
                        userCulture.TwoLetterISOLanguageName, userCulture.Name, "Column", column.HeaderText);
            }
        }
    }
}
