// Designer fields of the WPM result page (the controls wpmresult.aspx.cs uses; markup web/wpmresult.aspx).
public partial class wpmresult {

    protected global::System.Web.UI.WebControls.HiddenField hidOrderId;
    protected global::System.Web.UI.WebControls.HiddenField hidTotalPrice;
    protected global::System.Web.UI.WebControls.Label UxLabelOrderSuccess;
    protected global::System.Web.UI.WebControls.Label UxLabelOrderNumber;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::Telerik.Web.UI.RadLabel UxTotalPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxDeliveryRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelDeliveryCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelDelivery;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxPriorityRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriorityCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriority;
    protected global::Telerik.Web.UI.RadLabel UxOrderTotal;
}
