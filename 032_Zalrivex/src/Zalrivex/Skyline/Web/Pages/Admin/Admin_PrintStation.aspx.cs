namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;

    using Telerik.Web.UI;

    /// <summary>
    /// user interface Print Station page
    /// </summary>
    public partial class Admin_PrintStation : AdminBasePage
    {
        protected Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;        protected global::System.Web.UI.WebControls.Label PrintStationCurrentOptionLabel;        protected global::System.Web.UI.WebControls.Label numItemsLabel;        protected global::Telerik.Web.UI.RadComboBox PageSizeCombo;        protected global::Telerik.Web.UI.RadGrid PrintStationGrid;        protected global::System.Web.UI.WebControls.Label PSLicences;        protected global::System.Web.UI.WebControls.Label AddRemovePortalLabel;        protected global::System.Web.UI.WebControls.Label PrintStationDescLabel;        protected global::Telerik.Web.UI.RadComboBox PrintStationDropDown;        protected global::System.Web.UI.WebControls.Label PortalDescLabel;        protected global::Telerik.Web.UI.RadComboBox PortalDropDown;        protected global::System.Web.UI.WebControls.Button RemovePortalFromPrintStationButton;        protected global::System.Web.UI.WebControls.Button AddPortalToPrintStationButton;        protected global::System.Web.UI.WebControls.Panel assignPanel;        protected global::System.Web.UI.WebControls.Label UxLabelPrintStationName;        protected global::Telerik.Web.UI.RadTextBox UxTextBoxPrintStationName;        protected global::Telerik.Web.UI.RadButton UxButtonSaveName;        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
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
        /// Raises the Init event.
        /// </summary>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AllowHosts = true;
        }

        /// <summary>
        /// bind dropdown values
        /// </summary>
        protected void bindDropDowns()
        {
            // Clearing first keeps portals from piling up as duplicates when the lists are rebound
            // after a delete.
            this.PortalDropDown.Items.Clear();
            this.PortalDropDown.DataSource = PortalManager.GetAllPortals();
            this.PortalDropDown.DataTextField = "portalName";
            this.PortalDropDown.DataValueField = "portalId";
            this.PortalDropDown.DataBind();

            // The print station list is not cleared, so each call appends to the items already
            // bound.
            this.PrintStationDropDown.DataSource = PrintstationManager.GetPrintstations();

            this.PrintStationDropDown.DataTextField = "ServerName";
            this.PrintStationDropDown.DataValueField = "printstationId";
            this.PrintStationDropDown.DataBind();
        }

        /// <summary>
        /// Event handler for delete post click
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            // The command argument must be a GUID string; any other value throws before anything
            // is deleted.
            Guid printstationId = new Guid(e.CommandArgument.ToString());

            PrintstationManager.DeletePrintStation(printstationId);

            // The grid and both lists are rebound so the deleted station no longer shows or can be
            // picked.
            this.PrintStationGrid.Rebind();
            this.bindDropDowns();
        }

        /// <summary>
        /// bind print stations grid
        /// </summary>
        /// <param name="source">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void PrintStationGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid reloads the full list from the manager each time; paging is applied by the
            // grid.
            PrintStationGrid.DataSource = PrintstationManager.GetPrintstations();
        }

        /// <summary>
        /// bind portals assigned to printstation
        /// </summary>
        /// <param name="printstationId">
        /// The print station.
        /// </param>
        /// <returns>
        /// The portals assigned
        /// </returns>
        protected static string GetPrintStationPortals(Guid printstationId)
        {
            // Called from the grid markup per row to show the portals assigned to that station as
            // one string.
            return PrintstationManager.GetPrintStationPortalsAsString(printstationId);
        }

        /// <summary>
        /// assign portal to printstation
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void AddPortalToPrintStationButton_Click(object sender, EventArgs e)
        {
            // Both lists must have a selection; an empty selected value makes the Guid constructor
            // throw.
            Guid printstationId = new Guid(this.PrintStationDropDown.SelectedValue);
            Guid portalId = new Guid(this.PortalDropDown.SelectedValue);

            PrintstationManager.AddPortalToPrintStation(printstationId, portalId);

            // Only the grid is rebound, because adding a link changes the assigned portals column
            // and not the lists.
            this.PrintStationGrid.Rebind();
        }

        /// <summary>
        /// remove portal from printstation link
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void RemovePortalFromPrintStationButton_Click(object sender, EventArgs e)
        {
            Guid printstationId = new Guid(this.PrintStationDropDown.SelectedValue);
            Guid portalId = new Guid(this.PortalDropDown.SelectedValue);

            // Uses the same station and portal pair as the add button, so the two buttons undo
            // each other.
            PrintstationManager.RemovePortalFromPrintStation(printstationId, portalId);

            this.PrintStationGrid.Rebind();
        }

        /// <summary>
        /// change the Print Station page size
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void PageSizeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any value other than "all" must parse as an integer or Convert.ToInt32 throws.
            if (this.PageSizeCombo.SelectedValue != "all")
            {
                this.PrintStationGrid.MasterTableView.PageSize = Convert.ToInt32(this.PageSizeCombo.SelectedValue);
            }
            else
            {
                // "all" is a page size of 1000, so with more than 1000 stations a second page
                // still appears.
                this.PrintStationGrid.MasterTableView.PageSize = 1000;
            }

            this.PrintStationGrid.Rebind();
        }

        /// <summary>
        /// set the page text
        /// </summary>
        private void Translate()
        {
            this.PrintStationCurrentOptionLabel.Text = Zalrivex.Skyline.Translations.Website.ShowAllPortalsSetToTrue;
            this.numItemsLabel.Text = Zalrivex.Skyline.Translations.Website.NumItemsPerPage;

            // The unique names "ServerName" and "AssignedPortals" must match the grid columns in
            // the markup.
            this.PrintStationGrid.MasterTableView.Columns.FindByUniqueName("ServerName").HeaderText = Zalrivex.Skyline.Translations.Website.PrintStationPC;
            this.PrintStationGrid.MasterTableView.Columns.FindByUniqueName("AssignedPortals").HeaderText = Zalrivex.Skyline.Translations.Website.AssignedPortals;

            this.AddRemovePortalLabel.Text = Zalrivex.Skyline.Translations.Website.AddRemovePortalForPrintstation;
            this.PortalDescLabel.Text = Zalrivex.Skyline.Translations.Common.Portal;
            this.RemovePortalFromPrintStationButton.Text = Zalrivex.Skyline.Translations.Common.Remove;
            this.AddPortalToPrintStationButton.Text = Zalrivex.Skyline.Translations.Website.Add;
        }

        /// <summary>
        /// save the printstation name 
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected void UxButtonSaveName_Click(object sender, EventArgs e)
        {
            // An empty name is ignored, so a station name cannot be cleared from here.
            if (string.IsNullOrEmpty(this.UxTextBoxPrintStationName.Text))
            {
                return;
            }

            var machineName = string.Empty;

            // Only the first selected row is used; with nothing selected the machine name stays
            // empty.
            foreach (GridDataItem dataItem in this.PrintStationGrid.SelectedItems)
            {
                var cell = dataItem["ServerName"];

                if (cell != null)
                {
                    machineName = dataItem["ServerName"].Text;

                    break;
                }
            }

            // The grid is rebound only when the helper reports the rename succeeded.
            if (PrintStationHelper.SetPrintStationName(machineName, this.UxTextBoxPrintStationName.Text))
            {
                this.PrintStationGrid.Rebind();
            }
        }

    }
}
