public partial class pharos_Default
{
    protected global::System.Web.UI.WebControls.HiddenField orderIdHidden;
    protected global::System.Web.UI.WebControls.Label UxLabelBalance;
    protected global::System.Web.UI.WebControls.Label UxlabelInsufficientFunds;
    protected global::System.Web.UI.WebControls.Label UxLabelPriority;
    protected global::System.Web.UI.WebControls.Label UxLabelDelivery;
    protected global::System.Web.UI.WebControls.Label UxLabelTotal;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
}
