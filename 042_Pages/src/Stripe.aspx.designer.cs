// The controls of StripeSuccess (web/StripeSuccess.aspx) that its code-behind uses.
public partial class StripeSuccess
{
    protected global::System.Web.UI.WebControls.HiddenField hidOrderId;
    protected global::System.Web.UI.WebControls.HiddenField hidStripePrice;
    protected global::System.Web.UI.WebControls.HiddenField hidTotalPrice;
    protected global::System.Web.UI.WebControls.Panel uxPanelPrices;
    protected global::Telerik.Web.UI.RadLabel UxLabelOrderNumber;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::Telerik.Web.UI.RadLabel UxTotalPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxDeliveryRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelDeliveryCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelDelivery;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxPriorityRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriorityCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriority;
    protected global::Telerik.Web.UI.RadLabel UxOrderTotalCaption;
    protected global::Telerik.Web.UI.RadLabel UxOrderTotal;
    protected global::Telerik.Web.UI.RadLabel UxLabelTotalAfterDiscount;
    protected global::Telerik.Web.UI.RadLabel UxDiscountTotal;
}
