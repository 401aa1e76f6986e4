/*
 * Builds the downloads page for desktop tools, on first load only. Host, manager and admin users
 * get links to the print station, product manager and, when the portal is licensed for it, cost
 * manager installers; everyone else has the whole downloads panel hidden. A portal-specific
 * printer driver link appears only when its zip file exists on disk, and the cost manager section
 * shows only in cost manager pricing mode. Label text is translated on every request, after the
 * handler for master page language changes is attached.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.EntityKeys;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

using Telerik.Web.UI;
using System.Web.Configuration;
using Global = Zalrivex.Skyline.Web.Pages.Global;
using System.IO;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Downloads : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            this.Translate();

            if (!IsPostBack)
            {
                // Lower-casing makes the mode check case-insensitive, so "CostManager" also
                // matches.
                this.SpanCostManager.Visible = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", base.PortalId).ToLower() == "costmanager";
                
                if (Global.IsHost() || Global.IsManager() || Global.IsAdmin())
                {
                    // Provision for multiple print stations
                    EntityCollection psCol = PrintstationManager.GetPrintstations();
                    // The label shows installed print stations against licensed ones: for example,
                    // 2 stations and 5 licences give "(2/5)".
                    int temp = psCol.Count;
                    // PS Licences
                    this.PSLicences.Text = "(" + temp + "/" + base.PrintStationLicences + ")";

                    this.PrintStationLabel.NavigateUrl = "~/Manager/PrintStation/PrintStation.exe";

                    // The cost manager link gets its URL only when the portal holds that licence.
                    if (base.PriceManagerLicensed)
                    {
                        this.CostManagerHyperLink.NavigateUrl = "~/Manager/Pricing/CostManager.exe";
                    }
                    this.ProductManagerHyperLink.NavigateUrl = "~/Manager/ProductManager/ProductManager.exe";
                }
                else
                {
                    // Hide all for non managers
                    this.DownloadsPanel.Visible = false;
                }
                Boolean bShowSkylineDriver = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Download.ShowDriver", base.PortalId));

                // For portal 3 the file checked is <site
                // root>\SkylineDriver\3\SkylineCloudPrinter.zip.
                var root = Path.Combine(Server.MapPath(@"~"), "SkylineDriver");

                // Check to see if this portal has got a driver to download
                var portalDriverRootPath = Path.Combine(root, base.PortalId.ToString());
                var driverPath = Path.Combine(portalDriverRootPath, "SkylineCloudPrinter.zip");
                this.DriverSpan.Visible = File.Exists(driverPath);
                this.SkylineDriverLink.Text = ConfigHelper.GetPortalConfig(this.GetEfContext(), "driver.printername", this.PortalId);

                this.SpanCostManager.Visible = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", base.PortalId).ToLower() == "costmanager";
            }

        }

        /// <summary>
        /// Sets the install descriptions from the translation resources; it runs on postbacks too,
        /// so the text follows the current language.
        /// </summary>
        private void Translate()
        {
            this.PrintStationDescriptionLabel.Text = Zalrivex.Skyline.Translations.Website.DownloadInstallPS;
            this.ProductManagerDescriptionLabel.Text = Zalrivex.Skyline.Translations.Website.DownloadInstallPM;
            this.SkylineDriverDesc.Text = Zalrivex.Skyline.Translations.Website.DownloadInstallSkylineDriver;
        }
    }
}
