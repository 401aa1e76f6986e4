/*
 * Admin page that, after the base AdminBasePage initialisation, sets AllowHosts and
 * AllowPortalAdmins, the same pair of flags the theme editor page sets; it also exposes a public
 * footer submit handler.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Helpers;
using Zalrivex.Skyline.Web.Pages;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Watermark : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        public void AdminFooter1_Submit(object sender, Zalrivex.Skyline.Web.Controls.submitEventArgs e)
        {
        }
    }
}
