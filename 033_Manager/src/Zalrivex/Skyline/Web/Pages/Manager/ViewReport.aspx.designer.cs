namespace Zalrivex.Skyline.Web.Pages.Manager
{
	public partial class Manager_ViewReport
	{
		protected global::System.Web.UI.WebControls.ImageButton ImageBack;
		protected global::System.Web.UI.WebControls.HyperLink Backbutton;
		protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
		protected global::System.Web.UI.WebControls.Label QueryNameLabel;
		protected global::System.Web.UI.WebControls.Label QueryDescriptionLabel;
		protected global::System.Web.UI.WebControls.Label ReportName;
		protected global::System.Web.UI.WebControls.Label ReportDescription;
		protected global::System.Web.UI.WebControls.Label ReportPeriodLabel;
		protected global::Telerik.Web.UI.RadComboBox ReportPeriodDropDown;
		protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
		protected global::Telerik.Web.UI.RadDateTimePicker FromDatePicker;
		protected global::System.Web.UI.WebControls.Label ToLabel;
		protected global::Telerik.Web.UI.RadDateTimePicker ToDatePicker;
		protected global::Telerik.Web.UI.RadAjaxPanel ajaxPanel;
		protected global::System.Web.UI.WebControls.Label ReportLabel;
		protected global::System.Web.UI.WebControls.Label UxLabelError;
		protected global::System.Web.UI.WebControls.Button RunQueryButton;
		protected global::System.Web.UI.WebControls.Label UxLabelRecords;
		protected global::System.Web.UI.WebControls.Button ExportButton;
		protected global::System.Web.UI.WebControls.Label UxLabelSeperator;
		protected global::Telerik.Web.UI.RadComboBox UxRadComboBoxSeparator;
		protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxQuotes;
		protected global::Telerik.Web.UI.RadGrid Report;
		protected global::System.Web.UI.WebControls.Label ReportNotSetUpCorrectly;

		public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
		{
			get
			{
				return (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
			}
		}
	}
}
