namespace Zalrivex.Skyline.Web.Pages.Manager
{
	public partial class Manager_Reports
	{
		protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
		protected global::Telerik.Web.UI.RadGrid SavedQueryGrid;

		public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
		{
			get
			{
				return (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
			}
		}
	}
}
