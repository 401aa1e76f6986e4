/*
 * Lets hosts link staff users to portals and unlink them. UserGrid_NeedDataSource loads the staff
 * users of the selector's portal and binds them to both the grid and UserDropDown. The add and
 * remove buttons pair the chosen user with the chosen PortalDropDown entry and call
 * PrintstationManager. They then rebind the grid, which reloads both the listing and the dropdown.
 * Changing the selected portal rebinds the same way.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityFramework.CollectionClasses;
using Zalrivex.Skyline.EntityFramework.FactoryClasses;
using Zalrivex.Skyline.EntityFramework.HelperClasses;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Repositories.Interfaces;
using Zalrivex.Skyline.Web.Repositories;
using App_Code;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PrintStationUsers : AdminBasePage
    {

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        /// <summary>
        /// Fills the portal dropdown with every portal, showing portalName and keeping portalId as
        /// the value the buttons parse.
        /// </summary>
        protected void bindDropDowns()
        {
            PortalDropDown.DataSource = PortalManager.GetAllPortals();
            PortalDropDown.DataTextField = "portalName";
            PortalDropDown.DataValueField = "portalId";
            PortalDropDown.DataBind();
        }

        protected void RemovePortalFromUserButton_Click(object sender, EventArgs e)
        {
            // Both dropdowns need a Guid value selected; an empty or non-Guid value makes the Guid
            // constructor throw.
            Guid userId = new Guid(UserDropDown.SelectedValue);
            Guid portalId = new Guid(PortalDropDown.SelectedValue);

            PrintstationManager.RemovePortalFromUser(userId, portalId);
            UserGrid.Rebind();
        }

        protected void AddPortalToUserButton_Click(object sender, EventArgs e)
        {
            Guid userId = new Guid(UserDropDown.SelectedValue);
            Guid portalId = new Guid(PortalDropDown.SelectedValue);

            PrintstationManager.AddPortalToUser(userId, portalId);
            UserGrid.Rebind();
        }

        protected string GetUsersPortals(Guid userId)
        {
            // Returns the user's portals as one string built by PrintstationManager.
            return PrintstationManager.GetStaffPortalsAsString(userId);
        }

        protected void UserGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            SkylineEntities context = GetEfContext();
            var staffUsers = UserHelper.GetAllStaffUsers(PortalSelector1.PortalId, PortalSelector1.ApplicationName, context);
            UserGrid.DataSource = staffUsers;
            // The same list backs the grid and the user dropdown, so the dropdown is rebuilt on
            // every grid rebind.
            UserDropDown.DataSource = staffUsers;
            UserDropDown.DataTextField = "UserName";
            UserDropDown.DataValueField = "UserId";
            UserDropDown.DataBind();
        }

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UserGrid.Rebind();
        }

    }
}
