namespace Zalrivex.Skyline.Web.Pages {
  public partial class Payment {
    protected global::Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;
    protected global::System.Web.UI.WebControls.Label CardTypeLabel;
    protected global::Telerik.Web.UI.RadComboBox drpType;
    protected global::System.Web.UI.WebControls.Label NameOnCardLabel;
    protected global::Telerik.Web.UI.RadTextBox txtName;
    protected global::System.Web.UI.WebControls.Label cardNumberLabel;
    protected global::Telerik.Web.UI.RadTextBox txtNumber;
    protected global::System.Web.UI.WebControls.Label ExpiryDateLabel;
    protected global::Telerik.Web.UI.RadTextBox txtExpireMonth;
    protected global::Telerik.Web.UI.RadTextBox txtExpireYear;
    protected global::System.Web.UI.WebControls.LinkButton nextButton;
    protected global::System.Web.UI.WebControls.ImageButton NextImageButton;
    protected global::System.Web.UI.WebControls.Panel nextHyperLink;
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
      get { return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
    }
  }
}
