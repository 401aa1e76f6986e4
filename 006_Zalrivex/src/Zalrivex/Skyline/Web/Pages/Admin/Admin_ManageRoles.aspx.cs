using System;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityFramework.DatabaseSpecific;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_ManageRoles : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Control_Declare
        protected WebControls_AdminHeader adminheader;
        protected System.Web.UI.WebControls.Label ListOfRolesLabel;
        protected System.Web.UI.WebControls.ListBox ListBox2;
        protected System.Web.UI.WebControls.ImageButton btn1;
        protected AjaxControlToolkit.ConfirmButtonExtender cfe1;
        protected System.Web.UI.WebControls.Label CurrentUsersLabel;
        protected System.Web.UI.WebControls.ListBox ListBox1;
        protected System.Web.UI.WebControls.Label UsersInrolesLabel;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label CurrentRolesTableLabel;
        protected System.Web.UI.WebControls.ListBox ListBox3;
        protected System.Web.UI.WebControls.Button NumberOfUsersInRoleButton;
        protected SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 LLBLGenProDataSource2_1;
        protected System.Web.UI.WebControls.Label LabelMessage;
        #endregion
        /// <summary>
        /// rolesArray and users are declared but never read or written in the methods shown.
        /// </summary>
        private string[] rolesArray;

        private MembershipUserCollection users;
        private string[] usersInRole;
        
        #region Global_Declarations
        /// <summary>
        /// These members shadow the base properties with typed casts, so callers get the concrete
        /// types without casting themselves.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return ((ProfileCommon)Context.Profile); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }

        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
        }
        #endregion

        #region Page_Init
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Both flags are set after base.OnInit, so the base page's own initialisation runs
            // before the host and portal-admin access flags are turned on.
            this.AllowHosts = true;        // Logins with Host in back-office
            this.AllowPortalAdmins = true; // Logins with Portal-admin in back-office
        }
        #endregion

        #region Add Users to role
        protected void ButtonOneRoleToMany_Click(object sender, EventArgs e)
        {
            
            // Check, if a role is selected in the listbox ListBox3.
            if(ListBox3.SelectedItem == null)
            {
                // Returning here leaves the grid and role membership unchanged when no role is
                // chosen.
                LabelMessage.Text = "Please select a role";
                return;
            }

            // Check, if any user is selected in the listbox ListBox1.
            if(ListBox1.SelectedItem == null)
            {
                // SelectedItem is null only when no item in ListBox1 is selected, so at least one
                // user reaches the add below.
                LabelMessage.Text = "please select one or more user";
                return;
            }

            // Make an array of users, that are marked in ListBox1.
            string[] UsersArray = new string[ListBox1.GetSelectedIndices().Length];

            for(int i = 0; i < UsersArray.Length; i++)
            {
                // GetSelectedIndices is called again on every pass; the selection cannot change
                // during the loop, so each pass reads the same index list.
                UsersArray[i] = ListBox1.Items[ListBox1.GetSelectedIndices()[i]].Value;
            }

            // Add the marked users to the selected role.
            Roles.AddUsersToRole(UsersArray, ListBox3.SelectedItem.Value);
            // Re-reading the role after the add makes the grid show every member of the role, not
            // only the users just added.
            usersInRole = Roles.GetUsersInRole(ListBox3.SelectedItem.Value);

            GridView1.DataSource = usersInRole;
            GridView1.DataBind();
        }
        #endregion

        #region Display Roles for selected User
        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get the roles for the selected user.
            ListBox2.DataSource = Roles.GetRolesForUser(ListBox1.SelectedValue);
            ListBox2.DataBind();
        }
        #endregion

        #region Display Roles for User
        protected void ListBox1_DataBound(object sender, EventArgs e)
        {
            // Show the roles, that the user is in.
            ListBox2.DataSource = Roles.GetRolesForUser(ListBox1.SelectedValue);
            ListBox2.DataBind();
        }
        #endregion

        #region Delete Selected User from Role
        protected void confirmButton_Clicked(object sender,System.Web.UI.WebControls.CommandEventArgs e)
        {
            // Remove the user from every role selected in ListBox2.
            foreach (ListItem theItem in ListBox2.Items)
            {
                // Only selected items are removed; when nothing is selected the loop removes
                // nothing and the list is simply rebound.
                if (theItem.Selected)
                {
                    // Remove the user from the selected role.
                    Roles.RemoveUserFromRole(ListBox1.SelectedValue, theItem.ToString());
                }
            }

            // Show the roles, that the user is in.
            ListBox2.DataSource = Roles.GetRolesForUser(ListBox1.SelectedValue);
            // Rebinding after the removals drops the removed roles from ListBox2, so the next
            // confirmation cannot try to remove them again.
            ListBox2.DataBind();
        }
        #endregion

    }
}
