public partial class Manager_Reports_OrderReports
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::Telerik.Web.UI.RadAjaxPanel MessagePanel;
    protected global::Telerik.Web.UI.RadTreeView UxTreeView;
    protected global::Telerik.Web.UI.RadComboBox ReportPeriodDropDown;
    protected global::Telerik.Web.UI.RadDateTimePicker FromDatePicker;
    protected global::Telerik.Web.UI.RadDateTimePicker ToDatePicker;
    protected global::Telerik.Web.UI.RadDropDownList UxDropdownReports;
    protected global::Telerik.Web.UI.RadTextBox UxTextboxReportName;
    protected global::Telerik.Web.UI.RadTextBox UxTextboxReportDescription;
    protected global::System.Web.UI.WebControls.Button UxButtonLoad;
    protected global::Telerik.Web.UI.RadComboBox UxRadComboBoxSeparator;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxQuotes;
    protected global::System.Web.UI.WebControls.Label helplink;
    protected global::Telerik.Web.UI.RadGrid UxOrdersGrid;
}
