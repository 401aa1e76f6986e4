namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>The controls of ~/Admin/AppovalOptions.aspx.</summary>
    public partial class Admin_AppovalOptions
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected global::System.Web.UI.WebControls.HiddenField hidPortalId;
        protected global::System.Web.UI.WebControls.Label AdminTitle;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxApprovalRequired;
        protected global::System.Web.UI.WebControls.Panel ApprovalPanelSettings;
        protected global::System.Web.UI.WebControls.Label UxLabelPanelHeading;
        protected global::Telerik.Web.UI.RadDropDownList UxDropdownApprovalLevel;
        protected global::System.Web.UI.WebControls.Label UxLabelApprovalLevel;
        protected global::Telerik.Web.UI.RadDropDownList UxDropdownListSLA1;
        protected global::Telerik.Web.UI.RadDropDownList UxDropdownListSLA2;
        protected global::Telerik.Web.UI.RadDropDownList UxDropdownListSLA3;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxSelectOwnUsers;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxEditPrinting;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxEditAccount;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxRecalculatePrice;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxEditCustomerDetails;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxDownloadPdf;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxApprovalNotesMadatory;
        protected global::System.Web.UI.WebControls.Label UxLabelMessageToApprovers;
        protected global::System.Web.UI.WebControls.Label UxLabelMessageText;
        protected global::Telerik.Web.UI.RadTextBox UxTextboxMessageToApprovers;
        protected global::System.Web.UI.WebControls.Panel EmailPanelSettings;
        protected global::System.Web.UI.WebControls.Label UxLabelEmailHeading;
        protected global::System.Web.UI.WebControls.Label UxLabelEmail1;
        protected global::System.Web.UI.WebControls.Label UxLabelSubject1;
        protected global::Telerik.Web.UI.RadTextBox UxTextboxSubject1;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage1;
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxMessage1;
        protected global::System.Web.UI.WebControls.Label UxLabelEmail2;
        protected global::System.Web.UI.WebControls.Label UxLabelSubject2;
        protected global::Telerik.Web.UI.RadTextBox UxTextboxSubject2;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage2;
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxMessage2;
        protected global::System.Web.UI.WebControls.Label UxLabelEmail3;
        protected global::System.Web.UI.WebControls.Label UxLabelSubject3;
        protected global::Telerik.Web.UI.RadTextBox UxTextboxSubject3;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage3;
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxMessage3;
        protected global::System.Web.UI.WebControls.Label UxLabelSubject4;
        protected global::Telerik.Web.UI.RadTextBox UxTextboxSubject4;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage4;
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxMessage4;
        protected global::System.Web.UI.WebControls.Button UxButtonAddOrderId1;
        protected global::System.Web.UI.WebControls.Button UxButtonAddOrderId2;
        protected global::System.Web.UI.WebControls.Button UxButtonAddURL;
        protected global::System.Web.UI.WebControls.Panel userMessagePanel;
        protected global::System.Web.UI.WebControls.Label UxLabelMessageHeading;
        protected global::System.Web.UI.WebControls.Label UxLabelMessageToUsers;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage;
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxMessageToUsers;
        protected global::System.Web.UI.WebControls.Button UxButtonBack;
        protected global::System.Web.UI.WebControls.Button UxButtonSave;
    }
}
