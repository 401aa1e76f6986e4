public partial class SignIn
{
    protected global::System.Web.UI.WebControls.Label uxLabelErrorMessage;
    protected global::System.Web.UI.WebControls.CheckBox CheckBoxTerms;
    protected global::System.Web.UI.WebControls.HyperLink HyperLinkTerms;
    protected global::System.Web.UI.WebControls.Button uxButtonLogin;
    protected global::System.Web.UI.WebControls.Button uxButtonLogout;
}
