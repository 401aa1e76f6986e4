public partial class Admin_PaymentProviderControls_Stripe
{
    protected global::Telerik.Web.UI.RadAjaxPanel Panel;

    protected global::System.Web.UI.WebControls.Panel UxPanelError;

    protected global::System.Web.UI.WebControls.Label UxLabelSettings;

    protected global::System.Web.UI.WebControls.HyperLink UxOrderStatusLink;

    protected global::System.Web.UI.WebControls.Panel UxPanelStripe;

    protected global::System.Web.UI.WebControls.TextBox UxSecretKey;

    protected global::System.Web.UI.WebControls.TextBox UxPublicKey;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxPriority;

    protected global::System.Web.UI.WebControls.TextBox UxTextBoxDelivery;

    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxPromotion;

    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxHidePrices;

    protected global::System.Web.UI.WebControls.Button UxButtonSave;
}
