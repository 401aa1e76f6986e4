public partial class ItemConfirmation {
  protected global::System.Web.UI.WebControls.Label SuccessfulOrder;
  protected global::System.Web.UI.WebControls.Label OrderNumberDesc;
  protected global::System.Web.UI.WebControls.Label OrderNumberLabel;
}
