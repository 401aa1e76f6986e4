namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>The text constants of the scope in the query string (?portalid= a portal's id, or "global").</summary>
    public partial class Admin_Pricing_TextConstants
    {
        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            this.pid = PricingScope.FromQuery(this.Request);
        }
    }
}
