/*
 * Shows hosts the portal and print station licence counts and the serial numbers, read from the
 * base page's PortalLicences, PrintStationLicences and SerialNumbers on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MyMembershipProvider;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Licence : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // Here the flags are set before base.OnInit runs, and portal admins are not allowed.
            AllowHosts = true;
            AllowPortalAdmins = false;
            base.OnInit(e);
        }

        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            portalLicencesNumberLabel.Text = PortalLicences.ToString();
            printStationLicencesNumberLabel.Text = PrintStationLicences.ToString();
            // The label is reset first so each load rebuilds the list. Each serial gets a line
            // break in front, so serials S1 and S2 give <br />S1<br />S2.
            SerialNumbersLabel.Text = "";
            foreach (string serial in SerialNumbers)
            {
                SerialNumbersLabel.Text += "<br />" + serial;
            }
        }
    }
}
