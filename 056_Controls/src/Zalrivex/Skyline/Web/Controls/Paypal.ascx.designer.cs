namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Admin_PaymentProviderControls_Paypal
    {
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::System.Web.UI.WebControls.TextBox PayPalEmailTextbox;

        protected global::System.Web.UI.WebControls.Label errorMessage;

        protected global::System.Web.UI.WebControls.DropDownList CurrencyDropDown;
    }
}
