namespace Zalrivex.Skyline.Web.Pages {
  public partial class Orders {
    protected global::System.Web.UI.WebControls.Label UxLabelMessage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShowBalanceDiv;
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_orders OrdersGrid;
  }
}
