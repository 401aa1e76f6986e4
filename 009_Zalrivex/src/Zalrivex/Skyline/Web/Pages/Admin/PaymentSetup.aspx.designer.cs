namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PaymentSetup
    {
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::Telerik.Web.UI.RadComboBox pricingmodeDropDown;
        protected global::Telerik.Web.UI.RadComboBox PaymentProvidersDropDown;
        protected global::System.Web.UI.WebControls.Panel ProviderPanel;
        protected global::System.Web.UI.WebControls.Panel AccountConfigurationPanel;
        protected global::System.Web.UI.WebControls.CheckBox ShowAccountPageCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox AccountcodemandatoryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox ValidateAccountCodeCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox AccountCodeOrAccountNameCheckbox;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.CheckBox SearchbuttonCheckBox;
        protected global::System.Web.UI.WebControls.RadioButtonList UxRadioSearchType;
        protected global::System.Web.UI.WebControls.Label uxLabelUserPrompt;
        protected global::Telerik.Web.UI.RadTextBox AccountCodeTextBox;
        protected global::System.Web.UI.WebControls.Label UxLabelIncorrectMessage;
        protected global::Telerik.Web.UI.RadTextBox UxTextIncorrectMessage;
        protected global::System.Web.UI.WebControls.Label uxLabelAccountCode;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountCode;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountCodeMask;
        protected global::System.Web.UI.WebControls.Label uxLabelAccountName;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountName;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountNameMask;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxDisableName;
        protected global::System.Web.UI.WebControls.Label uxLabelAccountDesc;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountDesc;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxAccountDescMask;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxDisableDesc;
        protected global::System.Web.UI.WebControls.Label uxLabelDelivery;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxDelivery;
        protected global::System.Web.UI.WebControls.Label uxLabelPriority;
        protected global::Telerik.Web.UI.RadTextBox uxTextBoxPriority;
        protected global::Telerik.Web.UI.RadMaskedTextBox MaskText;
    }
}
