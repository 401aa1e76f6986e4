//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class Admin_Chili_Environments
{
    protected global::System.Web.UI.WebControls.Panel PanelHostedPublisher;
    protected global::System.Web.UI.WebControls.Panel PanelPublisherServerDetails;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::System.Web.UI.WebControls.Label UxLabel1;
    protected global::System.Web.UI.WebControls.Label UxLabelPasswordError;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxPublisherPassword;
}
