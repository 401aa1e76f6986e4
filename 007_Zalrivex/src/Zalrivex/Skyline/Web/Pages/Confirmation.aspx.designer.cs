// Designer fields of the confirmation page (the controls Confirmation.aspx.cs uses; markup web/Confirmation.aspx).
namespace Zalrivex.Skyline.Web.Pages {

    public partial class Confirmation {

        protected global::Telerik.Web.UI.RadAjaxPanel pnl;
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
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceholderAdditionalFields;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PriceDiv;
        protected global::System.Web.UI.WebControls.Label uxLabelDelivery;
        protected global::System.Web.UI.WebControls.Label DeliveryCost;
        protected global::System.Web.UI.WebControls.Label uxLabelPriority;
        protected global::System.Web.UI.WebControls.Label PriorityCost;
        protected global::System.Web.UI.WebControls.Label Total;
        protected global::System.Web.UI.WebControls.Label TotalOrderCost;
        protected global::System.Web.UI.WebControls.Label PrintPaperOriginalsLabel;
        protected global::System.Web.UI.WebControls.Panel PharosPanel;
        protected global::System.Web.UI.WebControls.Label UxLabelAccountCode;
        protected global::System.Web.UI.WebControls.TextBox UxAccountCode;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShowBalanceDiv;
        protected global::System.Web.UI.WebControls.Label UxLabelBalance;
        protected global::System.Web.UI.WebControls.TextBox UxTextboxBalance;
        protected global::System.Web.UI.WebControls.Label UxlabelInsufficientFunds;
        protected global::System.Web.UI.WebControls.Label UxlabelPharosError;
        protected global::System.Web.UI.WebControls.RadioButton UxOptionPersonalAccount;
        protected global::System.Web.UI.WebControls.Label UxLabelPersonal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShowCostCodeDiv;
        protected global::System.Web.UI.WebControls.RadioButton UxOptionCostCode;
        protected global::System.Web.UI.WebControls.Label UxLabelCostCode;
        protected global::Telerik.Web.UI.RadComboBox UxDropDown1;
        protected global::System.Web.UI.WebControls.Button UxButtonReset;
        protected global::System.Web.UI.WebControls.Panel awaitingConfirm;
        protected global::System.Web.UI.WebControls.Panel confirmButtonPanel;
        protected global::System.Web.UI.WebControls.Button UxButtonConfirm;
        protected global::System.Web.UI.WebControls.LinkButton CancelOrderLink;
        protected global::System.Web.UI.WebControls.Label EmailUpdateInfoLabel;
        protected global::System.Web.UI.WebControls.Panel PnlConfirmed;
        protected global::System.Web.UI.WebControls.Label SuccessfulOrder;
        protected global::System.Web.UI.WebControls.Label OrderNumberDesc;
        protected global::System.Web.UI.WebControls.Label OrderNumberLabel;
        protected global::System.Web.UI.WebControls.Panel OrderSentToApprovers;
        protected global::System.Web.UI.WebControls.Label OrderSentToApproversLabel;
        protected global::System.Web.UI.WebControls.HiddenField orderIdHidden;
        protected global::System.Web.UI.WebControls.HiddenField hidCustomerEmail;

        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
