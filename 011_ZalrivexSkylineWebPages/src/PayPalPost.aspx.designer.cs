namespace Zalrivex.Skyline.Web.Pages
{
    public partial class PaymentControls_PayPalPost
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
