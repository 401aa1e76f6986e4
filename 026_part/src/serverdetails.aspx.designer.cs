//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class Admin_Chili_ServerDetails
{
    protected global::Telerik.Web.UI.RadAjaxPanel MessagePanel;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxUrl;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxEnvironment;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxUsername;
    protected global::System.Web.UI.WebControls.TextBox UxTextboxPassword;
    protected global::System.Web.UI.WebControls.TextBox UxTextboxConfirmPassword;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxUseProxy;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxProxyAddress;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxProxyPort;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxProxyUsername;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxProxyPassword;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxBypass;
    protected global::System.Web.UI.WebControls.Label UrlRequired;
    protected global::System.Web.UI.WebControls.Label EnviroRequired;
    protected global::System.Web.UI.WebControls.Label UsernameRequired;
    protected global::System.Web.UI.WebControls.Label Password1Required;
    protected global::System.Web.UI.WebControls.Label Password2Required;
    protected global::System.Web.UI.WebControls.Label UxLabelProxyAddressError;
    protected global::System.Web.UI.WebControls.Label UxLabelProxyPortError;
    protected global::System.Web.UI.WebControls.Label UxLabelMessage;
}
