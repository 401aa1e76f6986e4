/*
 * Lets hosts and portal admins create a custom page: submitting adds a menu entry with the typed
 * name for the selected portal, then redirects to the custom pages list.
 */
using System;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_UserPage : AdminBasePage
    {
		#region Methods

	

        protected override void OnInit(EventArgs e) { base.OnInit(e); AllowHosts = true; AllowPortalAdmins = true; }


       

		protected void AddCustompage_Click(object sender, submitEventArgs e)
		{
			MenuManager.Add(txtName.Text, PortalSelector1.Selected);
            Response.Redirect("CustomPages.aspx");
		}
		#endregion
    }
}
