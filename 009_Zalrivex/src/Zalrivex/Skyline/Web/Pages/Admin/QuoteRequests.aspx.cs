/*
 * Shows the quote requests of the portal chosen in PortalSelector1 in RadGrid1, reloading them
 * when the selection changes. A link button sends the admin to quotecreator.aspx with the chosen
 * request's id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Classes;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.MUI3.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Syline.Translations;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Web.Pages.Admin;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
	public partial class Admin_QuoteRequests : AdminBasePage
	{
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Both flags are set after the base class's init has run.
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The selected value is turned into text and parsed as a Guid, which throws
            // FormatException if it is not GUID text.
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
        }

        protected int GetOrderDetailCount(Guid orderId)
        {
            return OrderManager.GetNumberOfOrderDetailItems(orderId);
        }

        protected void createQuoteLink_Click(object sender, EventArgs e)
        {
            // CommandArgument must hold GUID text, or the Guid constructor throws before the
            // redirect.
            Guid x = new Guid(((LinkButton)sender).CommandArgument);
           Response.Redirect("quotecreator.aspx?id=" + x);

        }
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
            // Rebind is needed so the grid redraws with the new portal's requests on this
            // postback.
            RadGrid1.Rebind();
        }

    }
}
