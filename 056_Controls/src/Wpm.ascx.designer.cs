public partial class Admin_PaymentProviderControls_Wpm
{
    protected global::Telerik.Web.UI.RadAjaxPanel Panel;

    protected global::System.Web.UI.WebControls.Panel UxPanelError;

    protected global::System.Web.UI.WebControls.Label UxLabelSettings;

    protected global::System.Web.UI.WebControls.HyperLink UxOrderStatusLink;

    protected global::System.Web.UI.WebControls.Panel UxPanelWpm;

    protected global::System.Web.UI.WebControls.TextBox UxClientId;

    protected global::System.Web.UI.WebControls.TextBox UxPathwayId;

    protected global::System.Web.UI.WebControls.TextBox UxDeptId;

    protected global::System.Web.UI.WebControls.TextBox UxSharedSecret;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxPaymentOption;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxFromEmail;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxCallbackUrl;

    protected global::System.Web.UI.WebControls.CheckBox UxCheckCallback;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxRedirectbackUrl;

    protected global::System.Web.UI.WebControls.CheckBox UxCheckRedirect;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxPathwayUrl;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxPriority;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxDelivery;

    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxAddMediaToName;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxCustomWpmModule;

    protected global::System.Web.UI.WebControls.Panel UxPanelCustomWpm;

    protected global::System.Web.UI.WebControls.Label UxLabelBudgetCategory;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxBudgetCategory;

    protected global::Telerik.Web.UI.RadDropDownList UxDropDownCustomDoc1;

    protected global::Telerik.Web.UI.RadDropDownList UxDropDownCustomDoc2;

    protected global::System.Web.UI.WebControls.Button UxButtonSave;
}
