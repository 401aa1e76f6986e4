// Designer fields of the card-payment page (the controls stripe.aspx.cs uses; markup web/Stripe.aspx).
public partial class stripe {

    protected global::System.Web.UI.WebControls.HiddenField hidPublicKey;
    protected global::System.Web.UI.WebControls.HiddenField hidSessionId;
    protected global::System.Web.UI.WebControls.HiddenField hidSuccessUrl;
    protected global::System.Web.UI.WebControls.HiddenField hidCancelUrl;
    protected global::System.Web.UI.WebControls.HiddenField hidTotalPrice;
    protected global::System.Web.UI.WebControls.Label PleaseConfirmLabel;
    protected global::System.Web.UI.WebControls.Panel SmartCalendar;
    protected global::System.Web.UI.WebControls.Label UxCalendarLabel;
    protected global::Telerik.Web.UI.RadCalendar UxCalendar;
    protected global::System.Web.UI.WebControls.Label UxLabeDatelAvailable;
    protected global::System.Web.UI.WebControls.Label UxLabelDateGreen;
    protected global::System.Web.UI.WebControls.Label UxLabelDateAmber;
    protected global::System.Web.UI.WebControls.Label UxLabelDateRed;
    protected global::System.Web.UI.WebControls.Label UxLabelDateDisabled;
    protected global::System.Web.UI.WebControls.HiddenField ThresholdAmber;
    protected global::System.Web.UI.WebControls.HiddenField ThresholdRed;
    protected global::System.Web.UI.WebControls.HiddenField TotalPagesOrdered;
    protected global::System.Web.UI.WebControls.Label UxLabelPagesOrdered;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxErrorPanel;
    protected global::System.Web.UI.WebControls.Label UxLabelErrorHeader;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::Telerik.Web.UI.RadLabel UxTotalPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxDeliveryRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelDeliveryCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelDelivery;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UxPriorityRow;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriorityCaption;
    protected global::Telerik.Web.UI.RadLabel UxLabelPriority;
    protected global::Telerik.Web.UI.RadLabel UxOrderTotal;
    protected global::System.Web.UI.WebControls.Button UxButtonPay;
}
