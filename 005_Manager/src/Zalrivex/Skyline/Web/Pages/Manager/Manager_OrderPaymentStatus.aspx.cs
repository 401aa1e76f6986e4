/*
 * Lists orders in RadGrid1, filtered by the portal chosen in PortalSelector1, and lets a manager
 * delete selected order details. NeedDataSource and the portal selection handler both fetch rows
 * through OrderManager.GetOrdersToDisplay. Deleting removes each selected detail and then its
 * parent order once no details remain. Two helpers turn raw values into short document names and
 * translated payment-status text for display.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public class Manager_OrderPaymentStatus : ManagerBasePage
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected RadGrid RadGrid1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // For US-English users the OrderDate column is switched to month-first dates with a
            // 12-hour clock and AM/PM marker.
            if (PreferenceHelper.GetUserLanguage().ToLower() == "en-us")
            {
                var dataColumn = (GridBoundColumn) RadGrid1.MasterTableView.Columns.FindByUniqueName("OrderDate");
                dataColumn.DataFormatString = "{0:MM/dd/yyy hh:mm tt}";
            }
        }

        /// <summary>
        /// Only assigns DataSource; when called from NeedDataSource, the grid performs the bind
        /// itself.
        /// </summary>
        protected void buildGrid()
        {
            var context = this.GetEfContext();
            RadGrid1.DataSource = OrderManager.GetOrdersToDisplay(null, PortalSelector1.Selected, context);
        }

        protected void PortalSelector_OnSelectionChanged(object sender, Web.Controls.SelectionChangedEventArgs e)
        {
            var context = this.GetEfContext();

            // A null selection passes null as the portal filter; otherwise the selection's string
            // form is parsed as a Guid. The explicit DataBind is needed because this handler runs
            // outside NeedDataSource.
            if (PortalSelector1.Selected == null)
            {
                RadGrid1.DataSource = OrderManager.GetOrdersToDisplay(null, null, context);
            }
            else
            {
                RadGrid1.DataSource = OrderManager.GetOrdersToDisplay(null, new Guid(PortalSelector1.Selected.ToString()), context);
            }
            RadGrid1.DataBind();
        }

        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Detail tables are skipped, so only the master table is filled by buildGrid.
            if (!e.IsFromDetailTable)
            {
                buildGrid();
            }
        }

        protected void grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }

        protected void DeleteSelectedButton_Clicked(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            var selectedItems = RadGrid1.SelectedItems;
            foreach (GridItem item in selectedItems)
            {
                // Both ids come from the grid's DataKeyValues for the row's index, so
                // OrderDetailId and OrderId must be declared as data keys.
                Guid orderDetailId = new Guid((item.OwnerTableView.DataKeyValues[item.ItemIndex])["OrderDetailId"].ToString());
                Guid orderId = new Guid((item.OwnerTableView.DataKeyValues[item.ItemIndex])["OrderId"].ToString());
                var name = ((System.Web.UI.WebControls.Label)item.FindControl("docName")).Text;

                // delete the order detail
                OrderManager.DeleteOrderDetail(orderDetailId);

                // delete parent order if no order details left
                if (OrderManager.GetNumberOfOrderDetailItems(orderId) == 0)
                {
                    OrderManager.DeleteOrder(orderId);
                }
            }
            // Rebinding after the loop refreshes the grid once for all deletions, or just
            // refreshes it when nothing was selected.
            RadGrid1.Rebind();
        }

        /// <summary>
        /// When DocumentId is set, FileName wins over DocumentName, and both being null gives an
        /// empty string; without a DocumentId, DocumentName is used. Names longer than 15
        /// characters are cut to 15 plus "...": "QuarterlyReport_final.pdf" becomes
        /// "QuarterlyReport...", while exactly 15 characters pass unchanged.
        /// </summary>
        protected string GetDocumentName(object DocumentId, object DocumentName, object FileName)
        {
            string documentName = string.Empty;

            if (DocumentId != null)
            {
                if (FileName != null)
                {
                    documentName = FileName.ToString();
                }
                else if (DocumentName != null)
                {
                    documentName = DocumentName.ToString();
                }
            }
            else
            {
                documentName = DocumentName.ToString();
            }

            if (documentName.Length > 15)
            {
                return documentName.Substring(0, 15) + "...";
            }
            else
            {
                return documentName;
            }
        }

        /// <summary>
        /// Matches case-insensitive substrings of the gateway status against the awaiting-payment
        /// flag. Not awaiting: empty means not required, and "completed" means completed. Awaiting:
        /// empty means awaiting, otherwise failed, denied, reversed and pending are tried in that
        /// order, so "pending then failed" reads as failed. Any other combination, such as not
        /// awaiting with "Refunded", returns the untranslated "unknown".
        /// </summary>
        public string GetPaymentStatus (bool awaitingPayment, string paymentStatus)
        {
            if (!awaitingPayment && string.IsNullOrEmpty(paymentStatus))
                return Zalrivex.Skyline.Translations.Common.PaymentNotRequired;

            if (!awaitingPayment && !string.IsNullOrEmpty(paymentStatus))
            {
                if (paymentStatus.ToLower().Contains("completed"))
                    return Zalrivex.Skyline.Translations.Common.Completed;
            }

            if (awaitingPayment && string.IsNullOrEmpty(paymentStatus))
                return Zalrivex.Skyline.Translations.Common.AwaitingPayment;

            if (awaitingPayment && !string.IsNullOrEmpty(paymentStatus))
            {
                if (paymentStatus.ToLower().Contains("failed"))
                    return Zalrivex.Skyline.Translations.Common.PaymentFailed;

                if (paymentStatus.ToLower().Contains("denied"))
                    return Zalrivex.Skyline.Translations.Common.PaymentDenied;

                if (paymentStatus.ToLower().Contains("reversed"))
                    return Zalrivex.Skyline.Translations.Common.PaymentReversed;
                
                if (paymentStatus.ToLower().Contains("pending"))
                    return Zalrivex.Skyline.Translations.Common.PaymentPending;
            }

            return "unknown";
        }
    }
}
