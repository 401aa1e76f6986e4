/*
 * Links staff users to portals. UserGrid_NeedDataSource loads the staff users of the portal chosen
 * in PortalSelector1 and gives the same list to the grid and to the user combo box, and
 * bindDropDowns lists all portals. The add and remove buttons read the selected user and portal
 * ids, pass them to PrintstationManager, and then call Rebind. Rebind raises NeedDataSource again,
 * which refreshes both the grid and the user combo box.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.HelperClasses;
    using Zalrivex.Skyline.SqlServerDataLayer;
    using Zalrivex.Skyline.Web.Pages;

    using Telerik.Web;
    using Telerik.Web.UI;

    public partial class Admin_PrintStationUsers : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.Label PrintStationCurrentOptionLabel;
        protected Telerik.Web.UI.RadGrid UserGrid;
        protected System.Web.UI.WebControls.Label AddRemovePortalLabel;
        protected System.Web.UI.WebControls.Label UserDescLabel;
        protected Telerik.Web.UI.RadComboBox UserDropDown;
        protected System.Web.UI.WebControls.Label PortalDescLabel;
        protected Telerik.Web.UI.RadComboBox PortalDropDown;
        protected System.Web.UI.WebControls.Button RemovePortalFromUserButton;
        protected System.Web.UI.WebControls.Button AddPortalUserButton;
        protected System.Web.UI.WebControls.Panel assignPanel;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        new public Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Only AllowHosts is set here; AllowPortalAdmins, which the watermark page sets, is
            // left as the base page has it.
            base.AllowHosts = true;
        }

        /// <summary>
        /// Bind Portals
        /// </summary>
        protected void bindDropDowns()
        {
            PortalDropDown.DataSource = PortalManager.GetAllPortals();
            // The field names must match the properties of the items that GetAllPortals returns,
            // or DataBind cannot resolve them.
            this.PortalDropDown.DataTextField = "portalName";
            this.PortalDropDown.DataValueField = "portalId";

            this.PortalDropDown.DataBind();
        }

        protected void RemovePortalFromUserButton_Click(object sender, EventArgs e)
        {
            // Both ids are parsed from the combo box values; new Guid throws FormatException if
            // either value is not a GUID string.
            var userId = new Guid(this.UserDropDown.SelectedValue);
            var portalId = new Guid(this.PortalDropDown.SelectedValue);

            PrintstationManager.RemovePortalFromUser(userId, portalId);

            // Rebind raises NeedDataSource again, so the grid shows the changed assignments.
            this.UserGrid.Rebind();
        }
        protected void AddPortalToUserButton_Click(object sender, EventArgs e)
        {
            var userId = new Guid(this.UserDropDown.SelectedValue);
            var portalId = new Guid(this.PortalDropDown.SelectedValue);
            PrintstationManager.AddPortalToUser(userId, portalId);
            this.UserGrid.Rebind();
        }

        protected string GetUsersPortals(Guid userId)
        {
            // Returns, for a grid row, the user's portals as one string built by
            // PrintstationManager.
            return PrintstationManager.GetStaffPortalsAsString(userId);
        }

        protected void UserGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The EF context comes from the base page and is passed to the user lookup.
            var context = this.GetEfContext();
             
            var users = Zalrivex.Skyline.DatabaseLayer.Helpers.UserHelper.GetAllStaffUsers(this.PortalSelector1.PortalId, this.PortalSelector1.ApplicationName, context);

            UserGrid.DataSource = users;
            // The user combo box is rebound on every grid data request, so it always lists the
            // same users as the grid.
            this.UserDropDown.DataSource = users;

            this.UserDropDown.DataTextField = "UserName";
            this.UserDropDown.DataValueField = "UserId";

            this.UserDropDown.DataBind();
        }

        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            // A change of portal rebinds the grid, and NeedDataSource then reloads the users for
            // the newly selected portal.
            this.UserGrid.Rebind();
        }
    }
}
