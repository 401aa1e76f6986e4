namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Translations;
    using Zalrivex.Skyline.Web.Controls;

    using Telerik.Web.UI;

    public partial class Admin_RoleUsers : AdminBasePage
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;        protected global::System.Web.UI.WebControls.HiddenField hidID;        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;        protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;        protected global::System.Web.UI.WebControls.Label Label1;        protected global::Zalrivex.Skyline.Web.Controls.UserSearch UserSearch1;        protected global::System.Web.UI.WebControls.Label UserHeading;        protected global::Telerik.Web.UI.RadGrid grdUsers;        protected global::Telerik.Web.UI.RadButton UxButtonBack;        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        #region Properties

        /// <summary>
        /// Gets the Typed ASP.NET profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        /// <summary>
        /// Gets the Typed ASP.NET application instance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Gets the Typed ASP.NET master page.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((Page)this).Master;
            }
        }
        #endregion
        /// <summary>
        /// Called when [user search control add button clicked].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Collections.Hashtable"/> instance containing the event data.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        private void UserSearch1_AddClicked(object sender, Hashtable e, string type)
        {
            // Role calls below run against the membership application name, not the portal chosen
            // in the selector.
            ApplicationManager.SetTempApplicationName(Membership.ApplicationName);

            // assign users to group
            foreach (DictionaryEntry entry in e)
            {
                // The check stops a user already in the role from being added again.
                if (!Roles.IsUserInRole(entry.Key.ToString(), hidID.Value))
                {
                    Roles.AddUserToRole(entry.Key.ToString(), hidID.Value);
                }
            }

            this.grdUsers.Rebind();
            // Redirecting to the same URL starts a fresh GET, so a refresh does not post the add
            // again and the search is reset.
            this.Response.Redirect(this.Request.RawUrl);
        }

        /// <summary>
        /// Raises the Init event.
        /// </summary>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        /// <summary>
        /// remove user from role
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param> 
        /// <param name="e">
        /// The event arguments
        /// </param>
        public void Delete(object sender, CommandEventArgs e)
        {
            var username = (String)e.CommandArgument;
            // The role is removed first, and the approver cleanup below runs in its own context
            // afterwards.
            Roles.RemoveUserFromRole(username, this.hidID.Value);            
            
            using (SkylineEntities db = base.GetEfContext())
            {
                // Approver links are matched by the user of this name in the role's application.
                var roles = from au in db.ApproverUsers where au.ApproverId == db.Users.Where(u => u.ApplicationName == Roles.ApplicationName && u.UserName == username).Select(u => u.UserId).FirstOrDefault() select au;

                int cou = roles.Count();
                db.ApproverUsers.RemoveRange(roles);
                // The user is looked up in the application that the role was removed from; a role
                // member with no Skyline user there has no approval level to clear.
                var user = db.Users.Where(u => u.ApplicationName == Roles.ApplicationName && u.UserName == username).FirstOrDefault();
                if (user != null)
                {
                    user.ApprovalLevel = null;
                }

                db.SaveChanges();
            }
                this.grdUsers.Rebind();
        }

        /// <summary>
        /// populate role users grid
        /// </summary>
        /// <param name="source">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void grdUsers_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            ApplicationManager.SetTempApplicationName(Membership.ApplicationName);
            string[] users = null; 

            // The role name is lowercased before the lookup, so roles stored with upper case
            // letters find no users here.
            if (Roles.RoleExists(this.hidID.Value.ToLower()))
            {
                users = Roles.GetUsersInRole(this.hidID.Value.ToLower());
            }

            
            if (users == null)
            {
                // With no role the grid is given an empty string, which shows no rows.
                grdUsers.DataSource = string.Empty;
            }
            else
            {
                grdUsers.DataSource = users;
            }
        }

        /// <summary>
        /// portalSelector  selection changed   
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param> 
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switching portals changes the application name used by later role and user calls.
            ApplicationManager.SetTempApplicationName(PortalSelector1.ApplicationName);

            Guid? id = PortalSelector1.Selected;

            // The cast throws if the selector has nothing selected.
            UserSearch1.SelectedPortalId = (Guid)id;
            UserSearch1.ClearSelection();
            this.grdUsers.Rebind();
        }

        /// <summary>
        /// Event handler for prerender event
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void grdUsers_PreRender(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// back button clicked
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void UxButtonBack_Click(object sender, EventArgs e)
        {
            // Goes back to the role list page.
            this.Response.Redirect("~/Admin/roles.aspx");
        }
    }
}
