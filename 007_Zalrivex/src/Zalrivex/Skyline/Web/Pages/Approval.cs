/*
 * Lists the orders waiting for the current user's approval in a Telerik grid, puts translated text
 * on the page's labels, and decides whether the user may pick approvers. The user's approval level
 * is read from the Users table in both CreateUi and RadGrid1_NeedDataSource. It defaults to 1 when
 * the user row is missing or its level is null, and it chooses both which orders are loaded and
 * whether the select-users button shows. The grid gets its rows in NeedDataSource; PreRender then
 * translates column headers on first load and hides the grid and approval panels when no rows came
 * back.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DataTypes;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.DatabaseObjects;
using System.Data;
using Zalrivex.Skyline.Io;
using EPS.Skyline.Web.Email;
using Zalrivex.Skyline.Log;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage

    {

        /// <summary>
        /// Sets text, labels and tooltips on the page's controls from the website translations, so
        /// every control named here must exist in the markup. Three account-field labels can be
        /// overridden per portal through configuration rows before the translation is used.
        /// </summary>
        private void Translate()
        {
            var context = GetEfContext();

            ApprovalTitle.Text = Translations.Website.OrdersNeedingApproval;
            UxLabelApprovalHeading.Text = Translations.Website.OrdersNeedApproval;
            UxLabelOrderWithNoApprover.Text = Translations.Website.UsersOrdersNeedApprover;


            ImagePreview.ToolTip = Translations.Website.DocumentPreview;
            DownloadPDF.ToolTip = Translations.Website.Download;
            // The tab strip is indexed by position, so it needs at least four tabs in the order
            // overview, details, customer details, history, or these lines throw or label the
            // wrong tab.
            UxTabStripDetails.Tabs[0].Text = Translations.Website.Overview;
            UxTabStripDetails.Tabs[1].Text = Translations.Website.Details;
            UxTabStripDetails.Tabs[2].Text = Translations.Website.CustomerDetails;
            UxTabStripDetails.Tabs[3].Text = Translations.Website.History;

            UxLabelDocName.Text = Translations.Website.DocumentName;
            UxLabelProduct.Text = Translations.Website.ProductName;
            UxLabelDocument.Text = Translations.Website.Document;
            UxLabelFrontCover.Text = Translations.Website.FrontCover;
            UxLabelBackCover.Text = Translations.Website.BackCover;
            // FirstOrDefault gives null when the portal has no row for this key, and the
            // null-coalescing operator then falls back to the translated label. The same value
            // becomes both label and tooltip.
            string ac = context.Configurations.Where(c => c.PortalId == PortalId && c.Key == "accounts.AccountCodeLabel").Select(c=>c.Value).FirstOrDefault() ?? Translations.Website.AccountCode;
            UxTextBoxAccountCode.Label =ac;
            UxTextBoxAccountCode.ToolTip = ac;

            string an = context.Configurations.Where(c => c.PortalId == PortalId && c.Key == "accounts.AccountNameLabel").Select(c => c.Value).FirstOrDefault() ?? Translations.Website.AccountCodeName;
            UxTextBoxAccountName.Label = an;
            UxTextBoxAccountName.ToolTip = an;

            string ad = context.Configurations.Where(c => c.PortalId == PortalId && c.Key == "accounts.AccountDescLabel").Select(c => c.Value).FirstOrDefault() ?? Translations.Website.AccountCodeDescription;
            UxTextBoxAccountDesc.Label = ad;
            UxTextBoxAccountDesc.ToolTip = ad;

            UxLabelBinding.Text = Translations.Website.Binding;
            UxTextBoxPages.Label = Translations.Website.Pages;
            UxTextBoxCopies.Label = Translations.Website.Copies;
            UxTextBoxPrice.Label = Translations.Website.Price;
            UxRequiredDate.Text = Translations.Website.DateRequired;
            UxLabelPriority.Text = Translations.Website.Priority;
            UxLabelDelivery.Text = Translations.Website.DeliveryMethod;
            UxLabelScaling.Text = Translations.Website.Scaling;
            UxLabelUserNotes.Text = Translations.Website.UserNotes;
            UxLabelFolding.Text = Translations.Website.Folding;
            UxLabelHolePunching.Text = Translations.Website.HolePunchin;
            UxLabelStapling.Text = Translations.Website.Stapling;
            UxLabelChangeNotes.Text = Translations.Website.ChangeNotes;
            UxNamePrefix.Label = Translations.Website.NamePrefix;
            UxFirstName.Label = Translations.Website.FirstName;
            UxFamilyName.Label = Translations.Website.FamilyName;
            UxEmailAddress.Label = Translations.Website.EmailAddress;
            UxPhoneNumber.Label = Translations.Website.PhoneNumber;
            UxOrganisationName.Label = Translations.Website.OrganisationName;
            UxStreet.Label = Translations.Website.Street;
            UxCity.Label = Translations.Website.City;
            UxRegion.Label = Translations.Website.Region;
            UxPostCode.Label = Translations.Website.PostCode;
            UxButtonSave.Text = Translations.Website.Save;
            UxButtonApprove.Text = Translations.Website.Approve;
            UxButtonReject.Text = Translations.Website.Reject;
            UxTextBoxReason.EmptyMessage = Translations.Website.ApprovalEmptyText;
            UxButtonSelectUsers.Text = Translations.Website.SelectUsers;
            UxLabelLaminating.Text = Translations.Website.Laminated;
            UxLabelSelectNextApprover.Text = Translations.Website.Approvers;
            UxListApprovers.EmptyMessage = Translations.Website.SelectNextApprover;

            // The key string is looked up exactly as written here, and when the helper returns
            // null the heading falls back to the fixed English text.
            string addFieldName = ConfigHelper.GetConfigString("AddtionalFieldsHeading", PortalId, context) ?? "Additional Fields";

            UxLabelAdditionalFields.Text = addFieldName;

        }

        /// <summary>
        /// Shows the select-users button only to users below approval level 2, and then only when
        /// the portal allows users to select approvers or the user is a default approver.
        /// </summary>
        private void CreateUi(Guid currentUserId)
        {

            
            var context = GetEfContext();


            // With no matching user or a null level, the user is treated as level 1, the same
            // default RadGrid1_NeedDataSource uses.
            var userLevel = context.Users.Where(u => u.UserId == currentUserId).Select(u => u.ApprovalLevel).FirstOrDefault() ?? 1;

            // Level 2 users return here before the portal setting is read, so the setting can
            // never show the button for them.
            if (userLevel == 2)
            {
                UxButtonSelectUsers.Visible = false;
                return;
            }

            var enableUserSelect = ConfigHelper.GetConfigString("Approvers.SelectOwnUsers", PortalId, context);


            // The setting is compared ignoring case, so "True" or "TRUE" turns the button on. Any
            // other value, or null, leaves the default approver check as the only way to show it.
            UxButtonSelectUsers.Visible = (string.Equals(enableUserSelect, "true", StringComparison.OrdinalIgnoreCase) || OrderManager.UserIsDefaultApprover(currentUserId, context));
        }

        protected void print_job_Click1(object sender, ImageClickEventArgs e)
        {

        }

        /// <summary>
        /// Protected so the page's markup can call it to get the translated reject caption.
        /// </summary>
        protected string Gettranslationreject()
        {
            return Translations.Website.Reject;
        }

        /// <summary>
        /// Protected so the page's markup can call it to get the translated approve caption.
        /// </summary>
        protected string Gettranslationapprove()
        {
            return Translations.Website.Approve;
        }


        /// <summary>
        /// Registers two startup scripts on the page that handles the current request. The first
        /// shows the message in an alert, and the second sends the browser to the URL passed as
        /// title, so the alert comes before the redirect.
        /// </summary>
        public void ShowMessageBox(string message, string title)
        {
            var handler = HttpContext.Current.Handler as Page;
            // JavaScriptStringEncode escapes quotes and backslashes so the message cannot end the
            // single-quoted script string early. Because the keys are fixed, a second call in the
            // same request registers nothing new.
            handler.RegisterStartupScript("key2", "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
            handler.RegisterStartupScript("key3", "<script>window.location.href = '" + HttpUtility.JavaScriptStringEncode(title) + "';</script>");
        }

        /// <summary>
        /// Runs on every request after the grid has its data. Headers are set only on the first
        /// load, while the empty-grid check runs on postbacks too.
        /// </summary>
        protected void RadGrid1_PreRender(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                foreach (GridColumn column in RadGrid1.Columns)
                {
                    if (column.UniqueName == "UserName")
                    {
                        column.HeaderText = Translations.Website.Username;
                    }
                    if (column.UniqueName == "ShortOrderId")
                    {
                        column.HeaderText = Translations.Website.OrderId;
                    }
                    if (column.UniqueName == "DocumentName")
                    {
                        column.HeaderText = Translations.Website.DocumentName;
                    }
                    if (column.UniqueName == "Product")
                    {
                        column.HeaderText = Translations.Website.Product;
                    }
                    if (column.UniqueName == "AccountCode")
                    {
                        column.HeaderText = Translations.Website.AccountCode;
                    }
                    if (column.UniqueName == "Pages")
                    {
                        column.HeaderText = Translations.Website.Pages;
                    }
                    if (column.UniqueName == "Copies")
                    {
                        column.HeaderText = Translations.Website.Copies;
                    }
                    if (column.UniqueName == "TotalPages")
                    {
                        column.HeaderText = Translations.Website.TotalPages;
                    }
                    if (column.UniqueName == "SubmittedDate")
                    {
                        column.HeaderText = Translations.Website.DateSubmitted;
                    }
                    if (column.UniqueName == "RequiredDate")
                    {
                        column.HeaderText = Translations.Website.DateRequired;
                    }
                    if (column.UniqueName == "Priority")
                    {
                        column.HeaderText = Translations.Website.Priority;
                    }
                    // The id and lock columns are kept in the grid but given Display false, so
                    // they do not show as visible columns.
                    if (column.UniqueName == "OrderDetailId")
                    {
                        column.Display = false;
                    }
                    if (column.UniqueName == "DocumentId")
                    {
                        column.Display = false;
                    }
                    if (column.UniqueName == "ProductId")
                    {
                        column.Display = false;
                    }
                    if (column.UniqueName == "TrackingId")
                    {
                        column.Display = false;
                    }
                    if (column.UniqueName == "LockUserId")
                    {
                        column.Display = false;
                    }

                }
            }

            // Zero rows can come from an empty order list or from a level that NeedDataSource does
            // not handle. Either way the heading says there are no orders and the grid and every
            // detail and approval panel are hidden.
            if (RadGrid1.MasterTableView.Items.Count == 0)
            {
                UxLabelApprovalHeading.Text = Translations.Website.NoOrdersApproval;
                RadGrid1.Visible = false;
                PanelDetails.Visible = false;
                PanelApproval.Visible = false;
                PanelApproval2.Visible = false;
            }

        }

        /// <summary>
        /// Telerik raises this when the grid needs rows. Levels 0 and 1 get the pending approval
        /// list and level 2 gets the level 2 list. Any other level sets no DataSource, so the grid
        /// ends up empty and PreRender hides it.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            var context = GetEfContext();

            // Same lookup and default of 1 as in CreateUi, so a user with no level set sees the
            // level 0 and 1 list.
            var level = context.Users.Where(u => u.UserId == CurrentUserId).Select(u => u.ApprovalLevel).FirstOrDefault() ?? 1;

            if (level == 0 || level == 1)
            {
                var approvalOrders = OrderManager.GetAllPendingApprovalOrders(CurrentUserId, base.PortalId, context);

                // Count() runs the query once to size the heading, and binding the grid reads the
                // sequence again.
                var count = approvalOrders.Count();

                if (count > 0)
                {
                    // With 3 orders the heading becomes "3 " followed by the translated text. When
                    // the count is 0 the heading is not changed here and PreRender replaces it.
                    UxLabelApprovalHeading.Text = count + " " + Translations.Website.OrdersNeedApproval;

                }
                RadGrid1.DataSource = approvalOrders;
            }
            if (level == 2)
            {
                var approvalOrders = OrderManager.GetAllLevel2ApprovalOrders(CurrentUserId, base.PortalId, context);

                var count = approvalOrders.Count();

                if (count > 0)
                {
                    UxLabelApprovalHeading.Text = count + " " + Translations.Website.OrdersNeedApproval;
                }
                RadGrid1.DataSource = approvalOrders;
            }
        }

        protected void UxButtonPriceDetails_Click(object sender, EventArgs e)
        {

        }

    }
}
