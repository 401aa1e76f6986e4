/*
 * Code-behind for an approval page where an approver opens an order line from a grid, reviews and
 * edits its printing, account and customer details, and then approves or rejects it. The selected
 * order, order line, owning user and order number come from session state through properties that
 * redirect to the same URL when a value is missing or cannot be parsed. Row clicks, refresh,
 * approve and reject all release every approval lock held by the current user, and the unlock
 * button moves the open record's lock to the current user. Approve and reject stop silently unless
 * JobIsMine passes, can require notes, and build a templated email. They then hand the status
 * change and mailing to OrderManager and reload the page. A two-level mode from portal
 * configuration makes first-level approvers nominate second-level approvers and sends level-2
 * users down a separate path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;

using Telerik.Web.UI;

using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.CollectionClasses;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityFramework.Helpers;
using Zalrivex.Skyline.Library.Templates.Storefront;


namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// Returns Guid.Empty both when no order detail row matches and when the matching row has a
        /// null DocumentId, so callers cannot tell the two cases apart.
        /// </summary>
        private Guid GetDocumentId(Guid OrderDetailId, SkylineEntities context)
        {
            Guid retVal = context.OrderDetails.Where(od => od.OrderDetailId == OrderDetailId).Select(od => od.DocumentId).FirstOrDefault() ?? Guid.Empty;

            return retVal;
        }

        /// <summary>
        /// Any exception from the cell lookup, such as an unknown column name, is swallowed and
        /// turned into an empty string.
        /// </summary>
        private string GetGridValue(GridDataItem item, string name)
        {
            string retVal = string.Empty;
            try
            {
                retVal = item[name].Text;
            }
            catch (Exception)
            {
                retVal = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// Unlike GetGridValue, this has no catch, so an exception from the column lookup reaches
        /// the caller.
        /// </summary>
        private void SetGridValue(GridDataItem item, string fieldName, string value)
        {
            TableCell cell;
            cell = item[fieldName];
            cell.Text = value;
        }

        /// <summary>
        /// Fills the dropdown with a leading blank item followed by one item per paper, with Name
        /// as text and ControlItemId as value. The preselection is matched against item text, not
        /// value. A null list leaves only the blank item, and a selectedValue with no matching text
        /// leaves nothing explicitly selected.
        /// </summary>
        private RadDropDownList PopulatePaperList(RadDropDownList dropdown, string selectedValue, List<ProductControlItem> paperList)
        {
            DropDownListItem li = new DropDownListItem();
            DropDownListItem result = new DropDownListItem();

            dropdown.Items.Clear();

            li.Value = string.Empty;
            li.Text = string.Empty;

            dropdown.Items.Add(li);

            if (paperList == null)
            {
                return dropdown;
            }

            foreach (ProductControlItem i in paperList)
            {
                li = new DropDownListItem();

                li.Text = i.Name;
                li.Value = i.ControlItemId.ToString();

                dropdown.Items.Add(li);
            }

            if (!string.IsNullOrEmpty(selectedValue))
            {
                result = (dropdown.FindItemByText(selectedValue));
                if (result != null)
                {
                    result.Selected = true;
                }
            }

            return dropdown;
        }

        /// <summary>
        /// Same shape as PopulatePaperList, but the preselection tries the item value first and
        /// falls back to the text. For example, with selectedValue "A4", an item whose Value is
        /// "A4" wins. If no value matches but an item's Text is "A4", that item is selected
        /// instead.
        /// </summary>
        private RadDropDownList PopulateDownList(RadDropDownList dropdown, string selectedValue, List<ProductElement> productElements)
        {
            DropDownListItem li = new DropDownListItem();
            DropDownListItem result = new DropDownListItem();

            dropdown.Items.Clear();
            li.Value = string.Empty;
            li.Text = string.Empty;
            dropdown.Items.Add(li);

            if (productElements == null)
            {
                return dropdown;
            }

            foreach (ProductElement p in productElements)
            {
                li = new DropDownListItem();

                li.Text = p.Name;
                li.Value = p.Value;

                dropdown.Items.Add(li);
            }

            bool found = false;
            if (!string.IsNullOrEmpty(selectedValue))
            {
                result = dropdown.FindItemByValue(selectedValue);
                if (result != null)
                {
                    result.Selected = true;
                    found = true;
                }
            }

            // Runs only when the value lookup failed, so an item whose text happens to equal
            // another item's value never overrides a value match.
            if (!found)
            {
                if (!string.IsNullOrEmpty(selectedValue))
                {
                    result = dropdown.FindItemByText(selectedValue);
                    if (result != null)
                    {
                        result.Selected = true;
                    }
                }
            }


            return dropdown;
        }

        /// <summary>
        /// The permission flag drives the enabled state of every finishing, paper, priority and
        /// delivery dropdown together.
        /// </summary>
        private void SetEditPrintingDetails(bool permissions, bool zipFile, bool isPaperOriginal)
        {
            UxDropDownBodyPaper.Enabled = permissions;
            UxDropDownFrontPaper.Enabled = permissions;
            UxDropDownBackPaper.Enabled = permissions;
            UxDropDownListBinding.Enabled = permissions;

            UxDropDownBodyPrintedSides.Enabled = permissions;
            UxDropDownBodyColour.Enabled = permissions;
            UxDocumentLaminated.Enabled = permissions;

            UxDropDownFrontPrintedSides.Enabled = permissions;
            UxDropDownFrontColour.Enabled = permissions;
            UxFrontLaminated.Enabled = permissions;

            UxDropDownBackPrintedSides.Enabled = permissions;
            UxDropDownBackColour.Enabled = permissions;
            UxBackLamiated.Enabled = permissions;

            UxDropDownPriority.Enabled = permissions;
            UxDropDownDelivery.Enabled = permissions;

            UxDropDownScaling.Enabled = permissions;
            UxDropDownFolding.Enabled = permissions;
            UxDropDownHolePunching.Enabled = permissions;
            UxDropDownStapling.Enabled = permissions;

            // Page count and price start read-only in every case. Pages become editable only
            // below, for zip files or original-paper jobs when the user has permission. Price is
            // never made editable here.
            UxTextBoxPages.ReadOnly = true;
            UxTextBoxPrice.ReadOnly = true;

            // The date picker and the read-only date input swap visibility, so exactly one of them
            // is shown.
            RequiredDate.Visible = permissions;
            RequiredDateInput.Visible = permissions == false ? true : false;

            UxTextBoxCopies.ReadOnly = permissions == false ? true : false;

            if (zipFile)
            {
                UxTextBoxPages.ReadOnly = permissions == false ? true : false;
            }

            if (isPaperOriginal)
            {
                UxTextBoxPages.ReadOnly = permissions == false ? true : false;
            }

        }

        /// <summary>
        /// Each account field is read-only exactly when permissions is false.
        /// </summary>
        private void SetEditAccountInformation(bool permissions)
        {
            UxTextBoxAccountCode.ReadOnly = permissions == false ? true : false;
            UxTextBoxAccountName.ReadOnly = permissions == false ? true : false;
            UxTextBoxAccountDesc.ReadOnly = permissions == false ? true : false;
        }

        private void SetEditCustomerInformation(bool editPermissions)
        {
            UxNamePrefix.ReadOnly = (!editPermissions);
            UxFirstName.ReadOnly = (!editPermissions);
            UxFamilyName.ReadOnly = (!editPermissions);
            UxEmailAddress.ReadOnly = (!editPermissions);
            UxPhoneNumber.ReadOnly = (!editPermissions);
            UxOrganisationName.ReadOnly = (!editPermissions);
            UxStreet.ReadOnly = (!editPermissions);
            UxCity.ReadOnly = (!editPermissions);
            UxRegion.ReadOnly = (!editPermissions);
            UxPostCode.ReadOnly = (!editPermissions);
        }

        /// <summary>
        /// One save button serves all three sections, so it is shown if any single section is
        /// editable.
        /// </summary>
        private void SetSaveDetails(bool editPermissions, bool editAccountPermissions, bool editCustomerPermissions)
        {

            UxButtonSave.Visible = editPermissions || editAccountPermissions || editCustomerPermissions;
        }

        private void SetRecalculatePrice(bool permissions)
        {
            UxButtonCalcultePrice.Visible = permissions;
        }

        /// <summary>
        /// Visibility is only set for PDF or zip documents. For any other file type, DownloadPDF
        /// keeps whatever visibility it already had.
        /// </summary>
        private void SetViewDocument(bool permissions, bool isZipFile, bool isPdfFile)
        {
            if (isPdfFile || isZipFile)
            {
                DownloadPDF.Visible = permissions;
            }
        }

        protected void UxButtonReject_Click(object sender, System.EventArgs e)
        {
            SkylineEntities context = GetEfContext();

            // Stops without feedback when JobIsMine returns false for the selected order line and
            // current user.
            if (!JobIsMine(SelectedOrderDetailId, CurrentUserId, context))
            {
                return;
            }

            string approvalNotes = ConfigHelper.GetConfigString("Approvers.ApprovalNotesMadatory", PortalId, context);

            // On this path a missing config value means notes are not mandatory. The approve handler
            // guards against null in the same way.
            if (approvalNotes != null && approvalNotes.ToLower() == "true")
            {
                if (string.IsNullOrEmpty(UxTextBoxReason.Text))
                {
                    RadAjaxPanel1.Alert(Zalrivex.Skyline.Translations.Website.PleaseEnterReasonForApprovalOrRejection);
                    return;
                }
            }

            bool bSent = false;
            // The culture is built from the user's language preference but is not read again in
            // this handler.
            CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());

            string body = UxTextBoxReason.Text;

            string emailBody = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.Reject);
            string emailSubject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.Reject);

            // Order-number placeholders are replaced before the free-text reason is appended, so
            // placeholder syntax typed into the reason is left as typed.
            emailBody = CustomEmailManager.ReplaceApprovalPlaceHolders(emailBody, SelectedOrderNumber);

            emailBody += Environment.NewLine;
            emailBody += Environment.NewLine;
            emailBody += UxTextBoxReason.Text;

            // Users with a null ApprovalLevel, or no matching user row, are treated as level 1.
            int level = context.Users.Where(u => u.UserId == CurrentUserId).Select(u => u.ApprovalLevel).FirstOrDefault() ?? 1;

            // This mode string is not defaulted here, so a missing setting compares unequal to "2"
            // and the plain Reject path is taken.
            string approvalLevelMode = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, context);

            // A level-2 rejection goes through Level2Approve with the approve flag false, but only
            // when the portal runs in two-level mode. Otherwise even a level-2 user falls through
            // to Reject.
            if ((approvalLevelMode == "2") && (level == 2))
            {
                bSent = OrderManager.Level2Approve(context, SelectedOrderDetailId, SelectedUserId, CurrentUserId, false, body, PortalId, emailBody, emailSubject);
            }
            else
            {
                bSent = OrderManager.Reject(context, SelectedOrderDetailId, SelectedUserId, CurrentUserId, string.Empty, body, PortalId, emailBody, emailSubject);
            }

            if (!bSent)
            {
                ShowMessageBox(Zalrivex.Skyline.Translations.Website.AppovalEmailNotSent, Translations.Website.ApprovalStatus);

            }

            // All locks held by this user are released before the redirect, whether or not the
            // email was sent.
            OrderManager.UnlockMyApprovalRecords(CurrentUserId, context);

            // Redirecting to the raw URL reloads the page, so the grid and panels reflect the new
            // status.
            Response.Redirect(Request.RawUrl);
        }

        protected void UxButtonApprove_Click(object sender, System.EventArgs e)
        {
            SkylineEntities context = GetEfContext();

            if (!JobIsMine(SelectedOrderDetailId, CurrentUserId, context))
            {
                return;
            }

            string approvalNotes = ConfigHelper.GetConfigString("Approvers.ApprovalNotesMadatory", PortalId, context);

            if (approvalNotes != null)
            {
                if (approvalNotes.ToLower() == "true")
                {
                    if (string.IsNullOrEmpty(UxTextBoxReason.Text))
                    {
                        RadAjaxPanel1.Alert(Zalrivex.Skyline.Translations.Website.PleaseEnterReasonForApprovalOrRejection);
                        return;
                    }
                }
            }

            int level = context.Users.Where(u => u.UserId == CurrentUserId).Select(u => u.ApprovalLevel).FirstOrDefault() ?? 1;

            IList<RadComboBoxItem> SelectedApprovers = UxListApprovers.CheckedItems;

            // A missing ApprovalLevel setting defaults to single-level mode "1".
            var mode = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, context) ?? "1";

            if (mode == "2")
            {
                // In two-level mode, first-level approvers (level 0 or 1) must nominate at least
                // one second-level approver before anything is saved.
                if ((level == 0) || (level == 1))
                {
                    if (!SelectedApprovers.Any())
                    {
                        RadAjaxPanel1.Alert(Zalrivex.Skyline.Translations.Website.YouMustSelectAtLeastOneApprover);
                        return;
                    }
                }

            }

            // The edited details are persisted before approval records and emails are produced.
            SaveDetails(false);

            bool bSent = false;
            CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());


            string selectedApprovers = string.Empty;
            // Each checked approver whose value parses as a Guid gets one ApproverL2Orders row
            // tied to this order line, stamped with the portal's local time. All rows are
            // committed with a single SaveChanges.
            if (SelectedApprovers.Any())
            {
                foreach (RadComboBoxItem item in SelectedApprovers)
                {
                    System.Guid id;
                    if (Guid.TryParse(item.Value, out id))
                    {
                        ApproverL2Orders record = new ApproverL2Orders();
                        record.JobId = Guid.NewGuid();
                        record.ApproverId = id;
                        record.OrderDetailId = SelectedOrderDetailId;
                        record.date = DocumentManager.LocalDateTime(PortalId, context);
                        context.ApproverL2Orders.Add(record);
                    }
                }
                context.SaveChanges();

                // The comma-separated list is built from every checked item, including values that
                // failed Guid parsing above. For example, checked values "a" and "b" give "a,b,"
                // and then "a,b" after the last comma is cut off.
                IList<RadComboBoxItem> items = UxListApprovers.CheckedItems;
                foreach (RadComboBoxItem item in items)
                {
                    selectedApprovers += item.Value + ",";
                }

                selectedApprovers = selectedApprovers.Substring(0, selectedApprovers.LastIndexOf(","));
            }

            string body = UxTextBoxReason.Text;

            string emailBody = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.Approve);
            string emailSubject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.Approve);

            // In two-level mode a first-level approval swaps the Approve template for the
            // Level2Notification template, which carries a link to this page for the nominated
            // approvers.
            if (mode == "2")
            {
                if ((level == 0) || (level == 1))
                {
                    emailBody = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.Level2Notification);
                    emailSubject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.Level2Notification);

                    bool https = context.Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS).FirstOrDefault() ?? false;

                    // The link uses the current request host. Anchor text and href are built
                    // identically.
                    string link = "<a href='http://" + Request.Url.Host + "/Approval.aspx" +
                                                     "'>http://" + Request.Url.Host + "/Approval.aspx</a>";
  
                    if (https)
                    {
                        link = link.Replace("http", "https");
                    }

                    emailBody = emailBody.Replace("{" + CustomEmailManager.Placeholder.LinkToApproval + "}", link);
                }
            }

            emailBody = CustomEmailManager.ReplaceApprovalPlaceHolders(emailBody, SelectedOrderNumber);

            emailBody += Environment.NewLine;
            emailBody += Environment.NewLine;
            emailBody += body;

            bSent = false;
            // Any level-2 user is routed to Level2Approve with approve=true, regardless of the
            // configured mode. Everyone else goes through Approve together with the
            // comma-separated nominated approvers.
            if (level == 2)
            {
                bSent = OrderManager.Level2Approve(context, SelectedOrderDetailId, SelectedUserId, CurrentUserId, true, body, PortalId, emailBody, emailSubject);
            }
            else
            {
                bSent = OrderManager.Approve(context, SelectedOrderDetailId, SelectedUserId, CurrentUserId, selectedApprovers, body, PortalId, emailBody, emailSubject);
            }

            if (!bSent)
            {
                ShowMessageBox(Zalrivex.Skyline.Translations.Website.AppovalEmailNotSent, Translations.Website.ApprovalStatus);

            }
            // Locks are released and the page reloaded even when the email failed, and in that
            // case the message box is shown first.
            OrderManager.UnlockMyApprovalRecords(CurrentUserId, context);

            Response.Redirect(Request.RawUrl);
        }


        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // The group header text comes from the ShortOrderId column of the bound DataRowView,
            // so the grid's source must expose rows of that shape.
            if (e.Item is GridGroupHeaderItem)
            {
                GridGroupHeaderItem header = (GridGroupHeaderItem)e.Item;
                DataRowView dataRowView = (DataRowView)e.Item.DataItem;
                header.DataCell.Text = dataRowView["ShortOrderId"].ToString();
            }

            if (e.Item is GridDataItem)
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                Image image = (Image)((GridEditableItem)dataItem)["ImageLockColumn"].FindControl("ImageLock");

                System.Guid lockUserId;
                // A LockUserId cell that does not parse as a Guid means the row is unlocked. It
                // gets a blank icon and no tooltip, and the rest of the handler is skipped.
                bool converted = Guid.TryParse(((GridEditableItem)dataItem)["LockUserId"].Text, out lockUserId);

                if (!converted)
                {
                    image.ImageUrl = "~/Images/Admin Icons/blank-24x24.png";
                    image.ToolTip = null;
                    return;
                }

                // A lock held by another user shows a lock icon and looks up that user's name.
                // This query runs once for each row locked by someone else.
                if (lockUserId != CurrentUserId)
                {
                    image.ImageUrl = "~/Images/Admin Icons/lock_16.png";

                    SkylineEntities context = GetEfContext();

                    string userName = context.Users.Where(u => u.UserId == lockUserId).Select(u => u.UserName).FirstOrDefault();

                    image.ToolTip = "Record locked by " + userName;
                }
                else
                {
                    image.ImageUrl = "~/Images/Admin Icons/approve16.png";
                    image.ToolTip = "You have perviously viewed this record";
                }
            }
        }

        protected void UxTabStripDetails_TabClick(object sender, RadTabStripEventArgs e)
        {

            RadTab tab = e.Tab;

            // The tab is identified by its translated caption, and history is only loaded and
            // rebound when that tab is clicked.
            if (tab.Text == Zalrivex.Skyline.Translations.Website.History)
            {
                List<OrderHistoryFields> history = LoadHistory(SelectedOrderDetailId);
                History.DataSource = history;
                History.Rebind();
            }
        }

        protected void UxButtonSelectUsers_Click(object sender, EventArgs e)
        {
            // The user list page is told to return here through the returnURL query parameter.
            Response.Redirect("~/ApprovalUsers.aspx?returnURL=~/Approval.aspx");
        }

        private string ReplaceHtmlCode(string value)
        {
            return HttpUtility.HtmlDecode(value);
        }

        protected void RequiredDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {

        }

        /// <summary>
        /// Hides all detail and approval panels, releases the current user's locks and rebinds the
        /// grid so lock icons refresh.
        /// </summary>
        protected void UxButtonRefresh_Click(object sender, EventArgs e)
        {
            PanelDetails.Visible = false;
            PanelApproval.Visible = false;
            PanelApproval2.Visible = false;

            OrderManager.UnlockMyApprovalRecords(CurrentUserId, GetEfContext());

            RadGrid1.Rebind();
        }

        protected void UxButtonUnlock_Click(object sender, EventArgs e)
        {
            SkylineEntities context = GetEfContext();

            // If the job has already been processed, the user is alerted and the view is reset in
            // the same way as a refresh.
            if (!OrderManager.JobIsStillValid(SelectedOrderDetailId, CurrentUserId, PortalId, context))
            {
                RadAjaxManager1.Alert(Translations.Website.SelectedJobAlreadyProcessed);

                PanelDetails.Visible = false;
                PanelApproval.Visible = false;
                PanelApproval2.Visible = false;

                RadGrid1.Rebind();

                return;
            }

            // The existing lock is cleared whoever holds it, and only then is a new lock taken for
            // the current user. Without the unlock first, LockApprovalRecord would be competing
            // with the previous holder's lock.
            OrderManager.UnlockApprovalRecord(SelectedOrderDetailId, context);

            // On failure the unlock button stays visible so the user can try again.
            if (!OrderManager.LockApprovalRecord(SelectedOrderDetailId, CurrentUserId, context))
            {
                RadAjaxManager1.Alert(Zalrivex.Skyline.Translations.Website.ProblemExclusiveAccess);
                return;
            }
            UxButtonUnlock.Visible = false;
        }

        /// <summary>
        /// Reads the user id from session. Response.Redirect(string) ends the current request, so a
        /// missing or unparseable value never reaches TryParse or the return.
        /// </summary>
        public System.Guid CurrentUserId
        {
            get
            {
                if (this.Session["CurrentUserId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }

                Guid id;
                if (!Guid.TryParse(this.Session["CurrentUserId"].ToString(), out id))
                {
                    Response.Redirect(Request.RawUrl);
                }

                return id;
            }
        }

        /// <summary>
        /// Same session pattern as CurrentUserId, using the SelectedOrderId key.
        /// </summary>
        public System.Guid SelectedOrderId
        {
            get
            {
                if (this.Session["SelectedOrderId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }

                Guid id;
                if (!Guid.TryParse(this.Session["SelectedOrderId"].ToString(), out id))
                {
                    Response.Redirect(Request.RawUrl);
                }

                return id;
            }
        }

        /// <summary>
        /// Same session pattern, using the SelectedOrderDetailId key. Most handlers here key their
        /// work on this value.
        /// </summary>
        public System.Guid SelectedOrderDetailId
        {
            get
            {
                if (this.Session["SelectedOrderDetailId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }

                Guid id;
                if (!Guid.TryParse(this.Session["SelectedOrderDetailId"].ToString(), out id))
                {
                    Response.Redirect(Request.RawUrl);
                }

                return id;

            }
        }

        /// <summary>
        /// Same session pattern, using the SelectedUserId key. This is the user passed to
        /// OrderManager as the order's owner.
        /// </summary>
        public System.Guid SelectedUserId
        {
            get
            {
                if (this.Session["SelectedUserId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }

                Guid id;
                if (!Guid.TryParse(this.Session["SelectedUserId"].ToString(), out id))
                {
                    Response.Redirect(Request.RawUrl);
                }

                return id;
            }
        }

        /// <summary>
        /// Unlike the Guid properties, this value is not parsed, but an empty string redirects in
        /// the same way as a missing key.
        /// </summary>
        public string SelectedOrderNumber
        {
            get
            {
                if (this.Session["SelectedOrderNumber"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }

                string id;
                id = this.Session["SelectedOrderNumber"].ToString();

                if(string.IsNullOrEmpty(id))
                {
                    Response.Redirect(Request.RawUrl);
                }

                return id;
            }
        }

        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "RowClick")
            {
                // The current user's existing locks are released before the clicked row's details
                // are loaded, so moving between rows does not leave earlier rows locked by this
                // user.
                OrderManager.UnlockMyApprovalRecords(CurrentUserId, GetEfContext());


                LoadDetails();
            }
        }
    }
}
