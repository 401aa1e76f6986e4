/*
 * Lets host users and portal administrators pick a portal, keeping the chosen portal's id in the
 * hidPortalId hidden field, and gives typed access to the profile, application instance and master
 * page.
 */
using System;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.Lib;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

namespace Admin
{
    public partial class AdminUploader : AdminBasePage
    {
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {

            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Set after base.OnInit, so these values override any the base page sets.
            AllowHosts = true;
            AllowPortalAdmins = true;
        }


        private void Translate()
        {
           
        }

        private void LoadSettings()
        {

        }

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selector's value is parsed as a Guid and the portal looked up; its id goes into
            // hidPortalId, which keeps it across postbacks.
            PortalEntity p = PortalManager.GetPortal(SelectedPortalId);

            hidPortalId.Value = p.PortalId.ToString();
            LoadSettings();
        }

        protected Guid SelectedPortalId
        {
            get
            {
                // Throws if the selected value's text is not a valid Guid.
                return new Guid(PortalSelector1.Selected.ToString());
            }

        }
    }
}
