namespace Zalrivex.Skyline.Web.Pages
{
    public partial class MyQuotes
    {
        protected global::System.Web.UI.WebControls.Label uxLabelVersion;
    }
}
