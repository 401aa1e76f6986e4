/*
 * Fills the admin header once, on the first (non-postback) request. It sets the version link text
 * and target and shows the host or portal-admin label according to the current user's role. It
 * sets the logged-in caption from the translation resources and shows the last upgrade date, read
 * from configuration.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;
using System.Data.Entity;
using System.Linq;

namespace Zalrivex.Skyline.Web.Controls
{
public partial class WebControls_AdminHeader : Zalrivex.Skyline.Web.Controls.ControlBase{


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!this.IsPostBack)
        {

            this.patchVersionLabel.Text = "Version " + BasePage.ApplicationVersion + ".10";
            this.patchVersionLabel.NavigateUrl = "https://help.example/index.html?versionchangeslatest.htm";
            
            this.hostAdminLabel.Visible = Global.IsHost();
            PortalAdminLabel.Visible = Global.IsAdmin();
            And.Visible = this.isHost && this.isPortalAdmin;
            this.LoggedInAsLabel.Text = Zalrivex.Skyline.Translations.Website.LoggedInAs;
           

          
            SkylineEntities context = ContextFactory.GetEfContextPerRequest();
           
           // Reads the global setting (the row with no portal) named LastUpgradeDate;
           // FirstOrDefault yields null when no such row exists.
           string lastUpgradeDate = context.Configurations.Where(c => c.Key == "LastUpgradeDate" && c.PortalId == null).Select(c => c.Value).FirstOrDefault();
            // With no stored value, today's date in the current culture's short format is shown
            // instead.
            if (lastUpgradeDate == null) { lastUpgradeDate = DateTime.Today.ToString("d"); }
            
            this.LastUpgradeDate.Text = "Last Upgrade: "+lastUpgradeDate;

        }
    }

    }

}
