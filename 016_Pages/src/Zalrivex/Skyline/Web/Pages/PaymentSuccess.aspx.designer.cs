namespace Zalrivex.Skyline.Web.Pages {
  public partial class PaymentSuccess {
    protected global::System.Web.UI.WebControls.Label PaymentStatusLabel;
    protected global::System.Web.UI.WebControls.Label OrderNumberDesc;
    protected global::System.Web.UI.WebControls.Label OrderNumberLabel;
    protected global::System.Web.UI.HtmlControls.HtmlImage printConfirmationImage;
    protected global::System.Web.UI.WebControls.LinkButton PrintReportLink;
    protected global::System.Web.UI.WebControls.Label OrderSentToApproversLabel;
    protected global::System.Web.UI.WebControls.Label EmailUpdateInfoLabel;
    protected global::System.Web.UI.WebControls.Label PrintPaperOriginalsLabel;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::System.Web.UI.WebControls.Label Delivery;
    protected global::System.Web.UI.WebControls.Label DeliveryCost;
    protected global::System.Web.UI.WebControls.Label Priority;
    protected global::System.Web.UI.WebControls.Label PriorityCost;
    protected global::System.Web.UI.WebControls.Label Total;
    protected global::System.Web.UI.WebControls.Label TotalOrderCost;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PriceDiv;
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
      get { return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
    }
  }
}
