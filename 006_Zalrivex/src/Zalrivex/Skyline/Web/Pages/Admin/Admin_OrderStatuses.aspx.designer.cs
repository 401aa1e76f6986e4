namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_OrderStatuses
    {
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected global::System.Web.UI.WebControls.Label UpdatedMessageLabel;
        protected global::System.Web.UI.WebControls.Label EmailBlankError;
        protected global::System.Web.UI.WebControls.Label OrderStatusBeingUsedLabel;
        protected global::System.Web.UI.WebControls.RadioButton UxOnePerOrder;
        protected global::System.Web.UI.WebControls.RadioButton UxOnePerDocument;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckboxPrice;
        protected global::System.Web.UI.WebControls.Label SystemStatusesLabel;
        protected global::Telerik.Web.UI.RadGrid SystemStatusGrid;
        protected global::System.Web.UI.WebControls.Label CustomStatusLabel;
        protected global::Telerik.Web.UI.RadGrid grdStatuses;
        protected global::System.Web.UI.WebControls.Label NewStatusLabel;
        protected global::System.Web.UI.WebControls.Label StatusNameLabel;
        protected global::Telerik.Web.UI.RadTextBox StatusNameTextbox;
        protected global::System.Web.UI.WebControls.Label EmptyStatusNameErrorLabel;
        protected global::System.Web.UI.WebControls.Label EndUserDiplayLabel;
        protected global::Telerik.Web.UI.RadTextBox EndUserDisplayTextbox;
        protected global::System.Web.UI.WebControls.Label EmailUserLabel;
        protected global::System.Web.UI.WebControls.CheckBox EmailUserCheckBox;
        protected global::System.Web.UI.WebControls.Label AllowDeleteLabel;
        protected global::System.Web.UI.WebControls.CheckBox AllowDeleteCheckBox;
        protected global::System.Web.UI.WebControls.Label showPrintStationlabel;
        protected global::System.Web.UI.WebControls.CheckBox showPrintStationCheckBox;
        protected global::System.Web.UI.WebControls.Button SubmitNewStatusButton;
    }
}
