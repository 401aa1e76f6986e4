/*
 * Lists quote requests for the portal chosen in PortalSelector1 in a RadGrid and sends an admin to
 * quotecreator.aspx to build a quote for one of them. The grid gets its rows through
 * NeedDataSource, while a portal change sets the source directly and calls Rebind.
 * GetOrderDetailCount is protected, so page markup can call it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASP;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System.Web.SessionState;

    public partial class Admin_QuoteRequests : Admin.AdminBasePage, IRequiresSessionState
    {
        protected new global::ProfileCommon Profile { get { return (global::ProfileCommon)Context.Profile; } }
        protected new global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        public new Skyline.Web.Pages.MasterPage Master
        {
            get { return (Skyline.Web.Pages.MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Selected is turned into text and parsed back into a Guid; text not in a Guid format
            // makes the constructor throw FormatException.
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
        }

        protected int GetOrderDetailCount(Guid orderId)
        {
            return OrderManager.GetNumberOfOrderDetailItems(orderId);
        }

        protected void createQuoteLink_Click(object sender, EventArgs e)
        {
            // The link's CommandArgument holds the order id as text, and parsing it checks that it
            // is a Guid before it goes into the query string.
            var orderId = new Guid(((LinkButton)sender).CommandArgument);
            Response.Redirect("quotecreator.aspx?id=" + orderId);
        }

        public void PortalSelector1_SelectionChanged(object sender, Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            // Rebind makes the grid fetch data again, which also raises NeedDataSource with the
            // same query.
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
            RadGrid1.Rebind();
        }
    }
}
