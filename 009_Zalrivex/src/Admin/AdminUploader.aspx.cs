/*
 * Admin page where hosts and portal administrators choose a portal. When the selector changes, the
 * handler turns the selection into a Guid, looks the portal up through PortalManager, stores its
 * id in a hidden field, and then calls LoadSettings.
 */
using System;
using System.Web.UI.WebControls;
using ASP;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

namespace Admin
{
    public class AdminUploader : AdminBasePage
    {
        protected HiddenField hidPortalId;
        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected Label AdminTitle;
        protected RadAjaxPanel RadAjaxPanel1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        #region Translation

        private void Translate()
        {
        }
        #endregion

        #region Methods

        private void LoadSettings()
        {

        }
        #endregion

        #region Event Handlers

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedPortalId reads the selector's current value at the moment the event fires.
            var portal = PortalManager.GetPortal(SelectedPortalId);
            hidPortalId.Value = portal.PortalId.ToString();

            LoadSettings();
        }
        #endregion

        #region Properties

        protected Guid SelectedPortalId
        {
            // The Guid constructor throws FormatException when the selection's text is not a GUID.
            get { return new Guid(PortalSelector1.Selected.ToString()); }
        }

        /// <summary>
        /// Typed versions of base members; each cast throws InvalidCastException if the runtime
        /// object is of another type.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage) base.Master; }
        }
        #endregion
    }
}
