namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>
    /// Wires the footer's submit button to the quote creator's AdminFooter1_submit (the page's own
    /// file declares the handler but never attaches it).
    /// </summary>
    public partial class Admin_QuoteCreator
    {
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            this.AdminFooter1.submit += this.AdminFooter1_submit;
        }
    }

    /// <summary>The portal scope of the pricing pages: ?portalid= a portal's id, or "global" (none) for the defaults.</summary>
    internal static class PricingScope
    {
        internal static System.Guid? FromQuery(System.Web.HttpRequest request)
        {
            string portal = request.QueryString["portalid"];
            return string.IsNullOrEmpty(portal) || portal.ToLower() == "global" ? (System.Guid?)null : new System.Guid(portal);
        }
    }

    /// <summary>The number constants of the scope in the query string.</summary>
    public partial class Admin_Pricing_NumberConstants
    {
        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            this.pid = PricingScope.FromQuery(this.Request);
        }
    }

    /// <summary>The price sections of the scope in the query string; the footer's submit adds a section.</summary>
    public partial class Admin_Pricing_PriceSections
    {
        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            this.pid = PricingScope.FromQuery(this.Request);
            this.AdminFooter1.submit += this.AdminFooter1_submit;
        }
    }

    /// <summary>The portal's prices and the list of prices to add are bound on the first request.</summary>
    public partial class Admin_Pricing_PortalPricing
    {
        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            if (!this.IsPostBack)
            {
                this.BindPriceParts();
            }
        }
    }
}
