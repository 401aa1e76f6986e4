/*
 * Shows the queue returned by QueueManager in a grid and lets a host delete a queued document by
 * id. BindGrid fills the grid and is called again after each delete. Delete takes the upload and
 * document directories for the current portal from the global config. GetDuration formats the time
 * elapsed since a timestamp for display.
 */
using System;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Queue : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected System.Web.UI.Timer Timer1;
        protected System.Web.UI.WebControls.GridView grdJobs;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        protected new global::ProfileCommon Profile
        {
            get { return this.Context.Profile as global::ProfileCommon; }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as global::ASP.global_asax; }
        }

        /// <summary>
        /// Get the MasterPage
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)base.Master); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Only hosts are allowed here, unlike the other admin pages, which also set
            // AllowPortalAdmins.
            this.AllowHosts = true;
        }

        private void BindGrid()
        {
            this.grdJobs.DataSource = QueueManager.GetQueue();
            this.grdJobs.DataBind();
        }

        protected void Delete(object sender, CommandEventArgs e)
        {
            // CommandArgument must be a GUID string, or the Guid constructor throws before
            // anything is deleted.
            DocumentManager.Delete(ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Upload.Directory", PortalId), ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Document.Directory", PortalId), new Guid(e.CommandArgument.ToString()));
            this.BindGrid();
        }

        public string GetDuration(DateTime time)
        {
            // The result uses only the Minutes and Seconds components, so 1h 5m 7s becomes "5:7".
            // Hours and days are dropped, and seconds are not zero-padded.
            var ts = DateTime.Now - time;
            int mins = ts.Minutes;
            return mins.ToString() + ":" + ts.Seconds.ToString();
        }
    }
}
