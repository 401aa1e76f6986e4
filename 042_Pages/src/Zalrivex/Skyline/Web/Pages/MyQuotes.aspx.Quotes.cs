namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>The user's open quotes, each in a quote item (047 quoteitem) shown in the view picked on the quote view.</summary>
    public partial class MyQuotes
    {
        protected global::System.Web.UI.WebControls.Repeater QuotesRepeater;

        private void BindQuotes()
        {
            QuotesRepeater.DataSource = Zalrivex.Skyline.BusinessLayer.PricingManager.GetQuotes(CurrentUserGuid);
            QuotesRepeater.DataBind();
        }
    }
}
