/*
 * Code-behind handlers for an order approval page, built around a Telerik grid of pending jobs and
 * detail panels for the selected job. Identity and selection come from the Session-backed
 * properties at the bottom, which redirect back to the same URL when a value is missing or
 * malformed. Approve and Reject share a sequence: confirm the job is still held by the current
 * user, enforce the portal's mandatory-notes setting, build the notification email, call
 * OrderManager, release every record this user holds and reload the page. Grid clicks, Refresh and
 * Unlock manage the per-record locks that the lock column of the grid displays. The SetEdit/Set*
 * helpers toggle detail controls from permission flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;

using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : Zalrivex.Skyline.Web.Pages.BasePage
    {
        /// <summary>
        /// Looks up the document of one order line; yields Guid.Empty both when no order detail
        /// matches and when its DocumentId is null.
        /// </summary>
        private Guid GetDocumentId(Guid OrderDetailId, SkylineEntities context)
        {
            Guid retDocumentId = (from od in context.OrderDetails where od.OrderDetailId == OrderDetailId select od.DocumentId).FirstOrDefault() ?? Guid.Empty;
            return retDocumentId;
        }

        /// <summary>
        /// Reads a cell's text by column unique name; any exception from the lookup or read is
        /// swallowed and turns into String.Empty, so callers cannot tell an empty cell from a
        /// failed read.
        /// </summary>
        private string GetGridValue(GridDataItem item, String name)
        {
            try
            {
                return item[name].Text;
            }
            catch (Exception Ex)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike GetGridValue, any exception from an unknown fieldName is not caught here and
        /// reaches the caller.
        /// </summary>
        private void SetGridValue(GridDataItem item, String fieldName, String value)
        {
            TableCell Cell = item[fieldName];
            Cell.Text = value;
        }

        /// <summary>
        /// Rebuilds a paper dropdown: a blank first entry, then one entry per item with its
        /// ControlItemId as value. The selection is matched by display text, not by value, so
        /// selectedValue must be the paper name.
        /// </summary>
        private RadDropDownList PopulatePaperList(RadDropDownList dropdown, String selectedValue, List<ProductControlItem> paperList)
        {
            DropDownListItem noneItem = new DropDownListItem();
            DropDownListItem selectedItem = new DropDownListItem();

            dropdown.Items.Clear();
            noneItem.Value = String.Empty;
            noneItem.Text = String.Empty;
            dropdown.Items.Add(noneItem);

            // A null list still leaves the single blank entry, so the dropdown is never empty
            // after this call.
            if (paperList == null)
            {
                return dropdown;
            }

            foreach (ProductControlItem b in paperList)
            {
                noneItem = new DropDownListItem();
                noneItem.Text = b.Name;
                noneItem.Value = b.ControlItemId.ToString();
                dropdown.Items.Add(noneItem);
            }

            if (!String.IsNullOrEmpty(selectedValue))
            {
                // No match (or an empty selectedValue) leaves nothing explicitly selected.
                selectedItem = dropdown.FindItemByText(selectedValue);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }

            return dropdown;
        }

        /// <summary>
        /// Same rebuild as PopulatePaperList, but entries carry the element's own Value and the
        /// selection is tried first by value, then by text.
        /// </summary>
        private RadDropDownList PopulateDownList(RadDropDownList dropdown, String selectedValue, List<ProductElement> productElements)
        {
            DropDownListItem noneItem = new DropDownListItem();
            DropDownListItem selectedItem = new DropDownListItem();

            dropdown.Items.Clear();
            noneItem.Value = String.Empty;
            noneItem.Text = String.Empty;
            dropdown.Items.Add(noneItem);

            if (productElements == null)
            {
                return dropdown;
            }
            foreach (ProductElement b in productElements)
            {
                noneItem = new DropDownListItem();
                noneItem.Text = b.Name;
                noneItem.Value = b.Value;
                dropdown.Items.Add(noneItem);
            }
            // Tracks whether the value lookup succeeded so the text lookup only runs as a
            // fallback.
            Boolean foundItem = false;
            if (!String.IsNullOrEmpty(selectedValue))
            {

                selectedItem = dropdown.FindItemByValue(selectedValue);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                    foundItem = true;
                }

            }
            // Fallback for callers that pass a display name instead of a stored value; e.g.
            // selectedValue "A4" with an item Text "A4", Value "12" fails FindItemByValue and is
            // then selected here.
            if (!foundItem)
            if (!String.IsNullOrEmpty(selectedValue))
            {
                selectedItem = dropdown.FindItemByText(selectedValue);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }

            return dropdown;
        }

        /// <summary>
        /// Applies one permission flag to every printing and finishing control of the detail panel.
        /// Pages and price start read-only regardless; pages become editable only when permitted
        /// and the document is a zip file or a paper original.
        /// </summary>
        private void SetEditPrintingDetails(Boolean permissions, Boolean zipFile, Boolean isPaperOriginal)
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

            UxTextBoxPages.ReadOnly = true;
            UxTextBoxPrice.ReadOnly = true;
            // The two required-date controls are shown alternately, so exactly one of them is
            // visible: the picker with permission, the plain input without.
            RequiredDate.Visible = permissions;
            RequiredDateInput.Visible = !permissions;

            UxTextBoxCopies.ReadOnly = !permissions;

            // Worked case: permissions true, zipFile false, isPaperOriginal true leaves pages
            // editable; permissions false always keeps it read-only, because both branches assign
            // !permissions.
            if (zipFile)
            {
                UxTextBoxPages.ReadOnly = !permissions;
            }
            if (isPaperOriginal)
            {
                UxTextBoxPages.ReadOnly = !permissions;
            }
        }

        private void SetEditAccountInformation(Boolean permissions)
        {
            UxTextBoxAccountCode.ReadOnly = !permissions;
            UxTextBoxAccountName.ReadOnly = !permissions;
            UxTextBoxAccountDesc.ReadOnly = !permissions;
        }

        private void SetEditCustomerInformation(Boolean editPermissions)
        {
            UxNamePrefix.ReadOnly = !editPermissions;
            UxFirstName.ReadOnly = !editPermissions;
            UxFamilyName.ReadOnly = !editPermissions;
            UxEmailAddress.ReadOnly = !editPermissions;
            UxPhoneNumber.ReadOnly = !editPermissions;
            UxOrganisationName.ReadOnly = !editPermissions;
            UxStreet.ReadOnly = !editPermissions;
            UxCity.ReadOnly = !editPermissions;
            UxRegion.ReadOnly = !editPermissions;
            UxPostCode.ReadOnly = !editPermissions;
        }

        /// <summary>
        /// Save is shown when any of the three edit permissions is granted; it is hidden only when
        /// all three are false.
        /// </summary>
        private void SetSaveDetails(Boolean editPermissions, Boolean editAccountPermissions, Boolean editCustomerPermissions)
        {
            UxButtonSave.Visible = ((editPermissions || editAccountPermissions) ? true : editCustomerPermissions);
        }

        private void SetRecalculatePrice(Boolean permissions)
        {
            UxButtonCalcultePrice.Visible = permissions;
        }

        /// <summary>
        /// When the file is neither PDF nor zip, DownloadPDF keeps whatever visibility it already
        /// had; the permission flag is ignored.
        /// </summary>
        private void SetViewDocument(Boolean permissions, Boolean isZipFile, Boolean isPdfFile)
        {
            if (isPdfFile || isZipFile)
            {
                DownloadPDF.Visible = permissions;
            }
        }

        /// <summary>
        /// Rejects the selected job, or forwards the level-2 decision with false where Approve
        /// passes true, then releases this user's locks and reloads.
        /// </summary>
        protected void UxButtonReject_Click(object sender, EventArgs e)
        {
            SkylineEntities context = GetEfContext();
            // Stops silently when JobIsMine fails, before any email or state change.
            if (!JobIsMine(SelectedOrderDetailId, CurrentUserId, context))
            {
                return;
            }


            String approvalNotesMandatory = ConfigHelper.GetConfigString("Approvers.ApprovalNotesMadatory", PortalId, context);
            // The setting counts as on only when it equals "true" ignoring case; a missing setting
            // or any other text leaves notes optional.
            if ((approvalNotesMandatory != null) && (approvalNotesMandatory.ToLower() == "true") && (String.IsNullOrEmpty(UxTextBoxReason.Text)))
            {
                RadAjaxPanel1.Alert(Website.PleaseEnterReasonForApprovalOrRejection);
                return;
            }

            bool ret = false;


            CultureInfo culture = new CultureInfo(App_Code.PreferenceHelper.GetUserLanguage());
            String ApproverNotes = UxTextBoxReason.Text;

            //Get the custom email
            String contents = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.ApprovalRejected);
            String subject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.ApprovalRejected);

            //Replace the place holders
            contents = CustomEmailManager.ReplaceApprovalPlaceHolders(contents, SelectedOrderNumber);
            // The approver's free-text reason is appended after two line breaks, below the
            // templated body with its placeholders already filled.
            contents = contents + Environment.NewLine + Environment.NewLine + UxTextBoxReason.Text;

            // A user with no stored approval level is treated as level 1.
            int UserApprovalLevel = (from u in context.Users where u.UserId == this.CurrentUserId select u.ApprovalLevel).FirstOrDefault() ?? 1;
            String ApprovalLevel = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, context);
            // The level-2 path needs both the portal configured for two levels and the current
            // user at level 2; every other combination, including a missing setting, takes the
            // plain Reject path.
            if (ApprovalLevel == "2" && UserApprovalLevel == 2)
            {
                ret = OrderManager.Level2Approve(context, SelectedOrderDetailId,
                                                 SelectedUserId, CurrentUserId, false,
                                                 ApproverNotes, PortalId, contents, subject);
            }
            else
            {
                ret = OrderManager.Reject(context, SelectedOrderDetailId,
                                          SelectedUserId, CurrentUserId, String.Empty,
                                          ApproverNotes, PortalId, contents, subject);
            }
            // A false result only produces a message box; the locks are still released and the
            // page still redirects.
            if (!ret)
            {
                ShowMessageBox(Website.AppovalEmailNotSent, Website.ApprovalStatus);
            }
            OrderManager.UnlockMyApprovalRecords(this.CurrentUserId, context);
            // Redirecting to the raw URL reloads the page with fresh state and ends the current
            // request.
            Response.Redirect(Request.RawUrl);

        }

        /// <summary>
        /// Approves the selected job. With two-level approval, a level 0 or 1 approver must pick
        /// level-2 approvers, who are recorded and notified with a link back to this page; a
        /// level-2 approver completes the job directly.
        /// </summary>
        protected void UxButtonApprove_Click(object sender, EventArgs e)
        {
            SkylineEntities context = GetEfContext();

            // Same guards as Reject: ownership first, then the mandatory-notes setting.
            if (!JobIsMine(SelectedOrderDetailId, CurrentUserId, context))
            {
                return;
            }

            String approvalNotesMandatory = ConfigHelper.GetConfigString("Approvers.ApprovalNotesMadatory", PortalId, context);
            if ((approvalNotesMandatory != null) && approvalNotesMandatory.ToLower() == "true" && (String.IsNullOrEmpty(UxTextBoxReason.Text)))
            {
                RadAjaxPanel1.Alert(Website.PleaseEnterReasonForApprovalOrRejection);
                return;
            }

            bool ret = false;
            int UserApprovalLevel = (from u in context.Users where u.UserId == this.CurrentUserId select u.ApprovalLevel).FirstOrDefault() ?? 1;



            IList<RadComboBoxItem> selectedApprovers = UxListApprovers.CheckedItems;
            // A missing setting defaults to single-level approval.
            String ApprovalLevel = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, context) ?? "1";
            if (ApprovalLevel == "2")
            {
                // Only first-level approvers (0 or 1) must name at least one level-2 approver; a
                // level-2 user may approve with none checked.
                if ((UserApprovalLevel == 0) || (UserApprovalLevel == 1))
                {
                    if (selectedApprovers.Any() == false)
                    {
                        RadAjaxPanel1.Alert(Website.YouMustSelectAtLeastOneApprover);
                        return;
                    }
                }
            }


            //Save all the grid details prior to checking out the job
            SaveDetails(false);

            CultureInfo culture = new CultureInfo(App_Code.PreferenceHelper.GetUserLanguage());
            String chosenApprovers = string.Empty;
            if (selectedApprovers.Any())
            {
                foreach (RadComboBoxItem c in selectedApprovers)
                {
                    Guid id;
                    // One ApproverL2Orders row per checked approver whose value parses as a Guid;
                    // non-Guid values are skipped, and the rows are committed before OrderManager
                    // runs.
                    if (Guid.TryParse(c.Value, out id))
                    {
                        ApproverL2Orders L2Approver = new ApproverL2Orders();
                        L2Approver.JobId = Guid.NewGuid();
                        L2Approver.ApproverId = id;
                        L2Approver.OrderDetailId = SelectedOrderDetailId;
                        L2Approver.date = DocumentManager.LocalDateTime(PortalId, context);
                        context.ApproverL2Orders.Add(L2Approver);
                    }
                }
                context.SaveChanges();
                //take away the last comma
                var chosenApproverIds = UxListApprovers.CheckedItems;
                // The joined list is built from all checked items, including any skipped above as
                // non-Guid, and is passed to OrderManager.Approve.
                foreach (RadComboBoxItem c in chosenApproverIds)
                {
                    chosenApprovers = chosenApprovers + c.Value + ",";
                }
                // Trims the trailing separator: values "a" and "b" build "a,b," and end as "a,b".
                chosenApprovers = chosenApprovers.Substring(0, chosenApprovers.LastIndexOf(","));
            }

            String ApproverNotes = UxTextBoxReason.Text;

            //Get the custom email
            String contents = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.ApprovalSuccessfull);
            String subject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.ApprovalSuccessfull);

            // A first-level approval under the two-level setting switches to the "level 2 approval
            // required" template, whose ApprovalLink placeholder is filled with a link to
            // Approval.aspx on the current host.
            if (ApprovalLevel == "2")
            {
                if ((UserApprovalLevel == 0) || (UserApprovalLevel == 1))
                {
                    contents = CustomEmailManager.GetEmailContent(PortalId,
                                                CustomEmailManager.EmailType.
                                                Level2ApprovalRequired);
                    subject = CustomEmailManager.GetEmailSubject(PortalId,
                                                    CustomEmailManager.EmailType.
                                                    Level2ApprovalRequired);

                    Boolean IsHTTPS = (from p in context.Portals where p.PortalId == this.PortalId select p.HTTPS).FirstOrDefault() ?? false;
                    String link = "<a href='http://" + Request.Url.Host + "/Approval.aspx'>http://" +
                                  Request.Url.Host + "/Approval.aspx</a>";

                    if (IsHTTPS)
                    {
                        // Every "http" substring is replaced, so both the href and the visible
                        // link text become https.
                        link = link.Replace("http", "https");
                    }

                    contents = contents.Replace("{" + CustomEmailManager.Placeholder.ApprovalLink + "}", link);
                }
            }

            //Replace the place holders
            contents = CustomEmailManager.ReplaceApprovalPlaceHolders(contents, SelectedOrderNumber);
            // Same layout as the reject email: filled template, blank line, then the approver's
            // notes.
            contents = contents + Environment.NewLine + Environment.NewLine + ApproverNotes;


            Boolean status = false;
            // Levels 0, 1 and any unlisted value all take the first-level Approve path with the
            // chosen approvers; only level 2 finalises through Level2Approve.
            switch (UserApprovalLevel)
            {
                case 0:
                    {
                        status = OrderManager.Approve(context, SelectedOrderDetailId,
                                         SelectedUserId, CurrentUserId, chosenApprovers,
                                         ApproverNotes, PortalId, contents, subject);
                        break;
                    }
                case 1:
                    {
                        status = OrderManager.Approve(context, SelectedOrderDetailId,
                                         SelectedUserId, CurrentUserId, chosenApprovers,
                                         ApproverNotes, PortalId, contents, subject);
                        break;
                    }
                case 2:
                    {
                        status = OrderManager.Level2Approve(context, SelectedOrderDetailId,
                                                         SelectedUserId, CurrentUserId, true,
                                                         ApproverNotes, PortalId, contents, subject);
                        break;
                    }
                default:
                    {
                        status = OrderManager.Approve(context, SelectedOrderDetailId,
                                         SelectedUserId, CurrentUserId, chosenApprovers,
                                         ApproverNotes, PortalId, contents, subject);
                        break;
                    }
            }

            if (!status)
            {
                ShowMessageBox(Website.AppovalEmailNotSent, Website.ApprovalStatus);
            }
            // Locks are released whether or not the email succeeded, then the page reloads.
            OrderManager.UnlockMyApprovalRecords(this.CurrentUserId, context);
            Response.Redirect(Request.RawUrl);

        }

        /// <summary>
        /// Sets group header text and the lock icon of each data row as the grid binds.
        /// </summary>
        protected void RadGrid1_ItemDataBound(Object sender, GridItemEventArgs e)
        {

            if (e.Item is GridGroupHeaderItem)
            {
                GridGroupHeaderItem item = (GridGroupHeaderItem)e.Item;
                DataRowView dataitem = (DataRowView)e.Item.DataItem;
                // Group headers show the ShortOrderId of the first row bound to the group instead
                // of the default header text.
                item.DataCell.Text = dataitem["ShortOrderId"].ToString();
            }


            if (e.Item is GridDataItem) // make sure we get data grid items alone...
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                Image image = (Image)dataItem["ImageLockColumn"].FindControl("ImageLock");
                Guid lockUserId;
                // An empty or non-Guid LockUserId cell means the row is not locked, so it gets a
                // blank icon and no tooltip.
                Boolean ret = Guid.TryParse(dataItem["LockUserId"].Text, out lockUserId);
                if (!ret)
                {
                    image.ImageUrl = "~/Images/Admin Icons/blank-24x24.png";
                    image.ToolTip = null;
                    return;
                }
                // Held by someone else: padlock icon and a tooltip naming the holder, queried per
                // row. A lock user with no matching user record leaves the name null, so the
                // tooltip text ends after "by ".
                if (lockUserId != CurrentUserId)
                {
                    image.ImageUrl = "~/Images/Admin Icons/lock_16.png";
                    SkylineEntities context = GetEfContext();
                    //get the user that has locked this job
                    String lockUserName = (from u in context.Users where u.UserId == lockUserId select u.UserName).FirstOrDefault();
                    image.ToolTip = "Record locked by " + lockUserName;
                }
                else
                {
                    // Held by the current user, which happens after they opened the row.
                    image.ImageUrl = "~/Images/Admin Icons/approve16.png";
                    image.ToolTip = "You have perviously viewed this record";
                }
            }




        } // end of ItemDataBound event handler


        /// <summary>
        /// History is only loaded and rebound when its tab is clicked, comparing the tab text with
        /// the localized History caption.
        /// </summary>
        protected void UxTabStripDetails_TabClick(object sender, RadTabStripEventArgs e)
        {
            RadTab tab = e.Tab;
            if (tab.Text == Website.History)
            {
                List<OrderHistoryFields> historyRecords = LoadHistory(this.SelectedOrderDetailId);
                History.DataSource = historyRecords;
                History.Rebind();
            }
        }

        /// <summary>
        /// Sends the user to the approver-user page with this page as the return address.
        /// </summary>
        protected void UxButtonSelectUsers_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/ApprovalUsers.aspx?returnURL=~/Approval.aspx");
        }

        /// <summary>
        /// Turns HTML entities back into characters, e.g. "&amp;amp;" becomes "&amp;".
        /// </summary>
        private String ReplaceHtmlCode(string value)
        {
            return HttpUtility.HtmlDecode(value);
        }



        protected void RequiredDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {

        }

        /// <summary>
        /// Hides all detail and approval panels, drops every lock the current user holds, and
        /// rebinds so the lock column shows current state.
        /// </summary>
        protected void UxButtonRefresh_Click(object sender, EventArgs e)
        {
            PanelDetails.Visible = false;
            PanelApproval.Visible = false;
            PanelApproval2.Visible = false;
            OrderManager.UnlockMyApprovalRecords(this.CurrentUserId, GetEfContext());
            RadGrid1.Rebind();
        }

        /// <summary>
        /// Lets the user take over the selected job's lock after checking the job can still be
        /// worked on.
        /// </summary>
        protected void UxButtonUnlock_Click(object sender, EventArgs e)
        {
            /*
         * Controls all record locking while viewing records
         */
            SkylineEntities context = GetEfContext();

            //Check if the job is still available
            if (!OrderManager.JobIsStillValid(this.SelectedOrderDetailId, this.CurrentUserId,
                                             this.PortalId, context))
            {
                // The job was handled or is no longer available, so the detail view is closed and
                // the grid refreshed instead of taking the lock.
                RadAjaxManager1.Alert(Website.SelectedJobAlreadyProcessed);
                PanelDetails.Visible = false;
                PanelApproval.Visible = false;
                PanelApproval2.Visible = false;
                RadGrid1.Rebind();
                return;
            }

            // Clears whoever held the lock first, so LockApprovalRecord can assign it to the
            // current user.
            OrderManager.UnlockApprovalRecord(SelectedOrderDetailId, context);
            if (!OrderManager.LockApprovalRecord(SelectedOrderDetailId, CurrentUserId, context))
            {
                RadAjaxManager1.Alert(Website.ProblemExclusiveAccess);
                return;

            }
            // Hidden only on success; a failed lock leaves the button visible for another attempt.
            UxButtonUnlock.Visible = false;

        }

        /// <summary>
        /// Each of these properties reads one Session key. A missing or unparseable value triggers
        /// Response.Redirect to the same URL, which ends the request, so callers never receive an
        /// unchecked value.
        /// </summary>
        public Guid CurrentUserId
        {
            get
            {
                if (Session["CurrentUserId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }
                Guid retValue;
                // The value is stored as an object and parsed from its string form, so either a
                // Guid or a Guid string is accepted.
                if (!Guid.TryParse(Session["CurrentUserId"].ToString(), out retValue))
                {
                    Response.Redirect(Request.RawUrl);
                }
                return retValue;
            }
        }

        public Guid SelectedOrderId
        {
            get
            {
                if (Session["SelectedOrderId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }
                Guid retValue;
                if (!Guid.TryParse(Session["SelectedOrderId"].ToString(), out retValue))
                {
                    Response.Redirect(Request.RawUrl);
                }
                return retValue;
            }
        }
        public Guid SelectedOrderDetailId
        {
            get
            {
                if (Session["SelectedOrderDetailId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }
                Guid retValue;
                if (!Guid.TryParse(Session["SelectedOrderDetailId"].ToString(), out retValue))
                {
                    Response.Redirect(Request.RawUrl);
                }
                return retValue;
            }
        }
        public Guid SelectedUserId
        {
            get
            {
                if (Session["SelectedUserId"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }
                Guid retValue;
                if (!Guid.TryParse(Session["SelectedUserId"].ToString(), out retValue))
                {
                    Response.Redirect(Request.RawUrl);
                }
                return retValue;
            }
        }
        /// <summary>
        /// Unlike the Guid properties, only null and empty strings are rejected; any other text is
        /// returned as is.
        /// </summary>
        public String SelectedOrderNumber
        {
            get
            {
                if (Session["SelectedOrderNumber"] == null)
                {
                    Response.Redirect(Request.RawUrl);
                }
                String retValue = Session["SelectedOrderNumber"].ToString();
                if (String.IsNullOrEmpty(retValue))
                {
                    Response.Redirect(Request.RawUrl);
                }
                return retValue;
            }
        }

        /// <summary>
        /// A row click first releases every lock the current user still holds, so moving between
        /// rows never leaves an earlier record checked out, then loads the clicked row's details.
        /// </summary>
        protected void RadGrid1_ItemCommand(Object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "RowClick")
            {
                //unlock the previous record if still checked out
                SkylineEntities context = GetEfContext();
                OrderManager.UnlockMyApprovalRecords(this.CurrentUserId, context);
                LoadDetails();
            }
        }


    } // End of partial class
}
