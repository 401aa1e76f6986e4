public partial class Delivery2
{
    protected global::Telerik.Web.UI.RadAjaxPanel pnl;
    protected global::Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;
    protected global::Zalrivex.Skyline.Jdf.WebControls.Parts deliveryPart;
    protected global::Zalrivex.Skyline.Jdf.WebControls.Parts deliveryTypePart;
    protected global::System.Web.UI.WebControls.CheckBox chkSave;
    protected global::Telerik.Web.UI.RadButton nextButton;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator validator;
}
