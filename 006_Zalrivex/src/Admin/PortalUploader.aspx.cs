/*
 * Admin page open to hosts and portal administrators. When the portal selector changes, it looks
 * up the chosen portal, stores that portal's id in a hidden field and reloads the page settings.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Security;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages.Global;
using System.Data.SqlClient;


namespace Admin
{
    public partial class AdminUploader : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        private void Translate()
        {
        }


        private void LoadSettings()
        {
        }


        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            PortalEntity portal = PortalManager.GetPortal(SelectedPortalId);
            // The id is kept in a hidden field so that it posts back with the form on later
            // requests.
            hidPortalId.Value = portal.PortalId.ToString();
            LoadSettings();
        }

        protected Guid SelectedPortalId
        {
            get
            {
                // The selector's value is turned into text and parsed as a Guid, so any text that
                // is not a Guid throws a FormatException.
                return new Guid(this.PortalSelector1.Selected.ToString());
            }
        }

    }
}
