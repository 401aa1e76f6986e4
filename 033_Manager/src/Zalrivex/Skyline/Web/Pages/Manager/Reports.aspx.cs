/*
 * Code-behind for a manager page that lists one portal's saved report queries in a Telerik RadGrid
 * and routes the user to edit, run, create or delete them. The grid's rows come from
 * ReportQueryManager.GetPortalQueries for the portal chosen in PortalSelector1. They are loaded
 * through the grid's NeedDataSource event, or bound directly when the portal selection changes.
 * Row buttons carry the query GUID in CommandArgument, and each action redirects or rebinds from
 * it.
 */
namespace Zalrivex.Skyline.Web.Pages.Manager
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	public partial class Manager_Reports : ManagerBasePage
	{
		private void CreateUi()
		{
			// FindByUniqueName must match the unique names "ReportName" and "Des" given to the
			// grid columns in markup, or the lookup fails.
			this.SavedQueryGrid.Columns.FindByUniqueName("ReportName").HeaderText = Translations.Website.ReportName;
			this.SavedQueryGrid.Columns.FindByUniqueName("Des").HeaderText = Translations.Common.Description;
		}
		private void AddRadWindows()
		{
			Telerik.Web.UI.RadWindowManager manager = (Telerik.Web.UI.RadWindowManager)this.Page.Master.FindControl("MasterRadWindowManager1");
			if (manager != null)
			{
				Telerik.Web.UI.RadWindow window = (Telerik.Web.UI.RadWindow)manager.FindControl("Report");
				// The window is only created when the manager holds none with ID "Report", so
				// repeated calls add no duplicate; with no manager on the master page nothing
				// happens.
				if (window == null)
				{
					window = new Telerik.Web.UI.RadWindow
					{
						ID = "Report",
						Width = Unit.Pixel(600),
						Height = Unit.Pixel(600),
						Left = Unit.Pixel(10),
						Top = Unit.Pixel(10),
						Behaviors = Telerik.Web.UI.WindowBehaviors.Move |
							Telerik.Web.UI.WindowBehaviors.Close
					};
					manager.Windows.Add(window);
				}
			}
		}
		public DataTable List;
		protected void SavedQueryGrid_OnNeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
		{
			// The grid raises this whenever it needs rows, including after Rebind, so every reload
			// uses the portal currently selected.
			this.SavedQueryGrid.DataSource = Zalrivex.Skyline.BusinessLayer.ReportQueryManager.GetPortalQueries(new Guid(PortalSelector1.Selected.ToString()), this.GetEfContext());
		}
		protected void QueryEditButton_Click(object sender, EventArgs e)
		{
			// new Guid throws a FormatException if CommandArgument is not a GUID string.
			Guid queryID = new Guid(((ImageButton)sender).CommandArgument.ToLower());
			Response.Redirect("NewReport.aspx?QueryID=" + queryID + "&PortalID=" + PortalSelector1.Selected);
		}
		protected void RunButton_Click(object sender, EventArgs e)
		{
			Guid queryID = new Guid(((Button)sender).CommandArgument.ToLower());
			// Unlike the edit buttons, only QueryID is passed; ViewReport.aspx reads it from
			// Request.QueryString.
			Response.Redirect("ViewReport.aspx?QueryID=" + queryID);
		}
		protected void GlobalQueryEditButton_Click(object sender, EventArgs e)
		{
			Guid queryID = new Guid(((ImageButton)sender).CommandArgument.ToLower());
			Response.Redirect("NewReport.aspx?QueryID=" + queryID + "&PortalID=" + PortalSelector1.Selected);
		}
		protected void CreateNewButton_Click(object sender, EventArgs e)
		{
			Response.Redirect("NewReport.aspx?PortalID=" + PortalSelector1.Selected);
		}
		protected void confirmButton_Clicked(object sender, System.EventArgs e)
		{
			Guid reportID = new Guid(((ImageButton)sender).CommandArgument);
			Zalrivex.Skyline.BusinessLayer.ReportQueryManager.DeleteReportQuery(reportID);
			// Rebind raises NeedDataSource again, so the deleted query drops out of the list.
			SavedQueryGrid.Rebind();
		}
		protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
		{
			// Binds directly instead of going through NeedDataSource, so the list switches to the
			// new portal in the same postback.
			SavedQueryGrid.DataSource = Zalrivex.Skyline.BusinessLayer.ReportQueryManager.GetPortalQueries(new Guid(PortalSelector1.Selected.ToString()), this.GetEfContext());
			this.SavedQueryGrid.DataBind();
		}
	}
}
