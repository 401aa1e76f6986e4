/*
 * Host-only page that lists queued jobs in a grid. Deleting a job passes the id from the command
 * argument to the document manager. It also passes the upload and document directories configured
 * for the current portal, and then rebinds the grid from the queue.
 */
#region using directives

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

#endregion

namespace Zalrivex.Skyline.Web.Pages.Admin
{
	public partial class Admin_Queue : AdminBasePage
	{
        protected override void OnInit(EventArgs e) { base.OnInit(e); AllowHosts = true; }

		#region Methods

		private void BindGrid()
		{
			grdJobs.DataSource = QueueManager.GetQueue();
			grdJobs.DataBind();
		}

		protected void Delete(object sender, CommandEventArgs e)
		{
            DocumentManager.Delete(
                ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", PortalId),
                ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId),
                new Guid(e.CommandArgument.ToString()));

            BindGrid();
		}

		/// <summary>
		/// Formats the time elapsed since time as minutes:seconds with no padding, so 3 min 5 s
		/// gives "3:5". Minutes is only the minutes part of the span (0 to 59), so whole hours and
		/// days do not appear.
		/// </summary>
		public string GetDuration(DateTime time)
		{
			var diff = DateTime.Now - time;
			var min = diff.Minutes;
			return min + ":" + diff.Seconds;
		}

		#endregion
	}
}
