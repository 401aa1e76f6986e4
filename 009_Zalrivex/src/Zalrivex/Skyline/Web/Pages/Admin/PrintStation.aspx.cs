using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer.LicenseValues;
using Zalrivex.Skyline.Web.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// A class controlling the print station grid, allowing user to
    /// do a multitude of different things.
    /// </summary>
    public partial class Admin_PrintStation : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
        }

        /// <summary>
        /// Binds the dropdowns to the portal and print station objects.
        /// </summary>
        protected void bindDropDowns()
        {
            PortalDropDown.Items.Clear();
            PortalDropDown.DataSource = PortalManager.GetAllPortals();
            PortalDropDown.DataTextField = "portalName";
            PortalDropDown.DataValueField = "portalId";
            PortalDropDown.DataBind();

            PrintStationDropDown.DataSource = PrintstationManager.GetPrintstations();
            PrintStationDropDown.DataTextField = "ServerName";
            PrintStationDropDown.DataValueField = "printstationId";
            PrintStationDropDown.DataBind();
        }

        /// <summary>
        /// Click event that fires when the user wants to confirm their intention to delete 
        /// a print station.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            // The command argument carries the print station id as a Guid string.
            Guid id = new Guid(e.CommandArgument.ToString());
            PrintstationManager.DeletePrintStation(id);
            PrintStationGrid.Rebind();
            // Dropdowns are rebound so the deleted print station is no longer offered.
            bindDropDowns();
        }

        /// <summary>
        /// Binds the grid to the data source.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void PrintStationGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            PrintStationGrid.DataSource = PrintstationManager.GetPrintstations();
        }

        /// <summary>
        /// Returns a list of portals assigned to a corresponding print station.
        /// </summary>
        /// <param name="printstationId"></param>
        /// <returns></returns>
        protected static string GetPrintStationPortals(Guid printstationId)
        {
            return PrintstationManager.GetPrintStationPortalsAsString(printstationId);
        }

        /// <summary>
        /// Add portal click event which handles the business logic about adding
        /// a portal to a print station.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddPortalToPrintStationButton_Click(object sender, EventArgs e)
        {
            // Both dropdowns must hold a valid Guid selection, or the Guid constructor throws.
            Guid printstationId = new Guid(PrintStationDropDown.SelectedValue);
            Guid portalId = new Guid(PortalDropDown.SelectedValue);
            PrintstationManager.AddPortalToPrintStation(printstationId, portalId);
            PrintStationGrid.Rebind();
        }

        /// <summary>
        /// Remove a portal from a print station click event, which handles the business logic about 
        /// removing a portal assoociated with a print station.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RemovePortalFromPrintStationButton_Click(object sender, EventArgs e)
        {
            Guid printstationId = new Guid(PrintStationDropDown.SelectedValue);
            Guid portalId = new Guid(PortalDropDown.SelectedValue);
            PrintstationManager.RemovePortalFromPrintStation(printstationId, portalId);
            PrintStationGrid.Rebind();
        }

        /// <summary>
        /// Selected index change to show the current selected page size.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PageSizeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "all" choice is a page size of 1000, so larger lists still page.
            if (PageSizeCombo.SelectedValue != "all")
            {
                PrintStationGrid.MasterTableView.PageSize = Convert.ToInt32(PageSizeCombo.SelectedValue);
            }
            else
            {
                PrintStationGrid.MasterTableView.PageSize = 1000;
            }
            PrintStationGrid.Rebind();
        }


        /// <summary>
        /// Translates the strings in the grid/page into the user's current language.
        /// </summary>
        private void Translate()
        {
            PrintStationCurrentOptionLabel.Text =
                Translations.Website.ShowAllPortalsSetToTrue;

            numItemsLabel.Text =
                Translations.Website.NumItemsPerPage;

            PrintStationGrid.MasterTableView.Columns.FindByUniqueName("ServerName").HeaderText =
                Translations.Website.PrintStationPC;

            PrintStationGrid.MasterTableView.Columns.FindByUniqueName("AssignedPortals").HeaderText =
                Translations.Website.AssignedPortals;

            AddRemovePortalLabel.Text =
                Translations.Website.AddRemovePortalForPrintstation;

            PortalDescLabel.Text =
                Translations.Common.Portal;

            RemovePortalFromPrintStationButton.Text =
                Translations.Common.Remove;

            AddPortalToPrintStationButton.Text =
                Translations.Website.Add;
        }

        /// <summary>
        /// Provide a way to update teh print station name
        /// through a grid instead of console.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonSaveName_Click(object sender, EventArgs e)
        {
            // An empty new name is ignored without any message.
            if (string.IsNullOrEmpty(UxTextBoxPrintStationName.Text))
            {
                return;
            }

            string currentName = string.Empty;
            // Only the first selected row with a ServerName cell is used; with no selection the
            // current name stays empty.
            foreach (var item in PrintStationGrid.SelectedItems)
            {
                var c = ((GridDataItem)item)["ServerName"];
                if (c != null)
                {
                    currentName = ((GridDataItem)item)["ServerName"].Text;
                    break;
                }
            }

            // The grid is rebound only when the rename reports success.
            if (PrintStationHelper.SetPrintStationName(currentName, UxTextBoxPrintStationName.Text))
            {
                PrintStationGrid.Rebind();
            }
        }

    }
}
