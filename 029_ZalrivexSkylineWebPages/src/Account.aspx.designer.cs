namespace Zalrivex.Skyline.Web.Pages
{
    public partial class AccountsF7E21506D06E40Fa_8E56_7C18C11Daa52Account
    {
        protected global::Telerik.Web.UI.RadComboBox UxDropDownCompany;
        protected global::Telerik.Web.UI.RadComboBox uxComboDescription;
        protected global::System.Web.UI.WebControls.Label UxLabelNominal;
        protected global::Telerik.Web.UI.RadTextBox uxActivity;
        protected global::System.Web.UI.WebControls.Button uxButtonNext;
        protected global::System.Web.UI.WebControls.Label uxLabelThereIs;
        protected global::System.Web.UI.WebControls.Label uxLabelCodes;
        protected global::System.Web.UI.WebControls.Label uxLabelActivityCodes;
        protected global::System.Web.UI.WebControls.Label uxLabelInvalid;
    }
}
