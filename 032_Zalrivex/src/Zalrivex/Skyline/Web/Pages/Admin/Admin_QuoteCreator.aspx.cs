  /*
   * Collects one price quote and a note for each detail line of the order named by the "id" query
   * string, then submits them. RadGrid1 binds the order's detail lines, and each nested table is
   * bound to a one-row blank dataset, so every line gets exactly one input row. On submit, a blank
   * quote anywhere aborts before anything is saved. Otherwise all quotes are added together, and
   * the page then checks whether the quote is complete, showing an alert if not or redirecting if
   * so.
   */
  using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages.HelperClasses;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using eWorld.UI;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Summary description for QuoteCreator.
    /// </summary>
    public partial class Admin_QuoteCreator : AdminBasePage, IRequiresSessionState 
    {
        protected WebControls_AdminHeader adminheader;
        protected Label noExpiryError;
        protected Label noQuoteError;
        protected RadGrid RadGrid1;
        protected WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Runs the base init, then sets both flags so hosts and portal admins can use the page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        #region Methods 
        /// <summary>
        /// Adds a 600x400 "OrderPreview" window with close and move to the master page's window
        /// manager, only once; without the manager it does nothing.
        /// </summary>
        private void AddRadWindows()
        {
            RadWindowManager radWindowManager = (RadWindowManager)Page.Master.FindControl("MasterRadWindowManager1");
            if (radWindowManager != null)
            {
                RadWindow rw = (RadWindow)radWindowManager.FindControl("OrderPreview");
                if (rw == null)
                {
                    rw = new RadWindow();
                    rw.ID = "OrderPreview";
                    rw.Width = Unit.Pixel(600);
                    rw.Height = Unit.Pixel(400);
                    rw.Behaviors = (WindowBehaviors.Close | WindowBehaviors.Move);
                    radWindowManager.Windows.Add(rw);
                }
            }
              
        }
        #endregion


        #region Event Handlers

        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            // Both labels are hidden again so only errors from this submit show.
            noExpiryError.Visible = false;
            noQuoteError.Visible = false;
          
            ArrayList pqeList = new ArrayList();
            foreach (GridDataItem parentItem in RadGrid1.MasterTableView.Items)
            {
                // The hidden OrderDetailId column text must be a GUID string.
                Guid orderDetailId = new Guid(((GridEditableItem)parentItem)["OrderDetailId"].Text);
                GridDataItemCollection childItems = parentItem.ChildItem.NestedTableViews[0].Items;

                foreach (GridDataItem childItem in childItems)
                {
                    PriceQuoteEntity pqe = new PriceQuoteEntity();
                    // Positions 3 and 7 in the Quote cell's control collection, so changing the
                    // template's markup shifts them.
                    string quote = ((NumericBox)((GridEditableItem)childItem)["Quote"].Controls[3]).Text;
                    string quoteNotes = ((TextBox)((GridEditableItem)childItem)["Quote"].Controls[7]).Text;

                    // Aborts on the first blank quote; the quotes collected so far are discarded
                    // unsaved.
                    if (quote == string.Empty)
                    {
                        noQuoteError.Visible = true;
                        return;
                    }

                    pqe.DateCreated = DateTime.Now;
                    pqe.OrderDetailId = orderDetailId;
                    // decimal.Parse uses the current culture and throws on text it cannot parse.
                    pqe.Quote = decimal.Parse(quote);
                    pqe.QuoteNotes = quoteNotes;

                    pqeList.Add(pqe);
                }
            }

            // All quotes go to PricingManager in one call, and only after every row passed the
            // check.
            PricingManager.AddQuotes(pqeList);

                            
                // When QuoteComplete returns false, a message box is shown and the page stays; the
                // redirect happens only on true.
                if (!PricingManager.QuoteComplete(GetEfContext(), new Guid(Request.QueryString["id"])))
                {
                    this.ShowMessageBox(Website.QuoteEmailNotSent, Website.ApprovalStatus);
                    return;
                }
                
                Response.Redirect("QuoteRequests.aspx");
            
        }

        #endregion

        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The master rows are loaded only for top-level requests; the detail source is reset
            // on every call.
            if (!e.IsFromDetailTable)
            {
                Guid orderId = new Guid(Request.QueryString["id"]);
                var orderDetails = OrderManager.GetOrderDetailsForQuote(orderId);
                RadGrid1.DataSource = orderDetails;
            }

            RadGrid1.MasterTableView.DetailTables[0].DataSource = getBlankDataset();
        }


        protected DataSet getBlankDataset()
        {
            // One column "col" with a single empty row, which gives each nested view exactly one
            // input row.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("col"));
            ds.Tables.Add(dt);
            DataRow emptyrow = ds.Tables[0].NewRow();
            emptyrow["col"] = "";
            ds.Tables[0].Rows.Add(emptyrow);
            return ds;
        }

        /// <summary>
        /// The fixed script keys mean a second call in the same request adds no further scripts.
        /// The title is set as the document title.
        /// </summary>
        public void ShowMessageBox(string message, string title)
        {
            Page aspPage = HttpContext.Current.Handler as Page;
            aspPage.RegisterStartupScript("key2", "<script>alert('" + message + "');</script>");
            aspPage.RegisterStartupScript("key3", "<script>document.title = '" + title + "';</script>");
        }

       
    }
}
