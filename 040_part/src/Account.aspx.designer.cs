public partial class Accounts_Obteren_Account
{
    protected global::System.Web.UI.WebControls.Label UserPrompt;
    protected global::System.Web.UI.WebControls.Label AccountCodeLabel;
    protected global::System.Web.UI.WebControls.TextBox UxAccountCode;
    protected global::Telerik.Web.UI.RadButton UxButtonNext;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.Label ErrorLabel;
    protected global::System.Web.UI.WebControls.HiddenField HfAccountName;
    protected global::System.Web.UI.WebControls.HiddenField HfAccountDescription;
}
