/*
 * Adds a custom page by passing the entered name and the selected portal to MenuManager.Add, then
 * sends the user back to CustomPages.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using Controls = Zalrivex.Skyline.Web.Controls;
    public class Admin_UserPage : AdminBasePage
    {
        protected Controls.WebControls_AdminHeader AdminHeader1;
        protected Controls.WebControls_PortalSelector PortalSelector1;
        protected Telerik.Web.UI.RadTextBox txtName;
        protected Controls.WebControls_AdminFooter AdminFooter1;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        protected void AddCustompage_Click(object sender, Controls.submitEventArgs e)
        {
            // The selector's value is passed as it stands, null included.
            MenuManager.Add(txtName.Text, PortalSelector1.Selected);
            // Response.Redirect with only a URL ends the current response, so nothing after it
            // runs.
            Response.Redirect("CustomPages.aspx");
        }
    }

}
