/*
 * Lets an approver reprice a print job and save their edits to it. The price button gathers the
 * job-ticket controls into a pricing request and shows the total in a read-only box. Saving first
 * passes an ownership and lock check in JobIsMine. It then stores the ticket fields with paper
 * details looked up by name, the document price read back from that box, and one edited
 * additional-field value. Both paths may swap the page's portal for the global defaults, depending
 * on a configuration flag.
 */
#pragma warning disable 1591

using System;
using System.Globalization;
using System.Linq;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages {
    
    
    /// <summary>
    /// Approval class.
    /// </summary>
    public partial class Approval : global::Zalrivex.Skyline.Web.Pages.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Builds a PriceFields request from the current control values and asks the pricing helper
        /// for a simple price, without saving anything.
        /// </summary>
        protected void UxButtonCalcultePrice_Click(object sender, System.EventArgs e) {
            Zalrivex.Skyline.DatabaseLayer.HelperClasses.PriceFields priceFields = new Zalrivex.Skyline.DatabaseLayer.HelperClasses.PriceFields();
            Zalrivex.Skyline.EntityFramework.SkylineEntities context = GetEfContext();
            Guid? PortalId = this.PortalId;
            // Reads the global configuration row (PortalId null) whose key matches
            // case-insensitively. When its value is "true" in any casing, pricing uses null as the
            // portal, so portal-independent settings apply. SaveDetails repeats this check for its
            // paper lookups.
            var useDefaultValue = context.Configurations.Where(c => c.Key.ToLower() == "formscreator.usedefault" && c.PortalId == (Guid?)null).Select(c => c.Value).FirstOrDefault();
            if (useDefaultValue != null && useDefaultValue.ToLower() == "true")
                PortalId = null;
            // A null PortalId turns into an empty string here, since ToString on an empty
            // Nullable<Guid> returns "".
            priceFields.PortalId = PortalId.ToString();
            priceFields.Product = this.UxLabelProduct.Text;
            // Convert.ToInt32 throws FormatException for non-numeric text, so the pages and copies
            // boxes must hold whole numbers before pricing.
            priceFields.Pages = Convert.ToInt32(this.UxTextBoxPages.Text);
            priceFields.Copies = Convert.ToInt32(this.UxTextBoxCopies.Text);
            priceFields.FrontCoverPaperName = this.UxDropDownFrontPaper.SelectedText;
            priceFields.FrontCoverPrintedSides = this.UxDropDownFrontPrintedSides.SelectedValue;
            priceFields.FrontCoverPrinterColour = this.UxDropDownFrontColour.SelectedValue;
            // Laminating flags are sent as the strings "True" or "False". This matches the
            // bool.ToString output that SaveDetails stores for the same checkboxes.
            priceFields.FrontCoverLaminating = (this.UxFrontLaminated.Checked ? "True" : "False");
            priceFields.BackCoverPaperName = this.UxDropDownBackPaper.SelectedText;
            priceFields.BackCoverPrintedSides = this.UxDropDownBackPrintedSides.SelectedValue;
            priceFields.BackCoverPrinterColour = this.UxDropDownBackColour.SelectedValue;
            priceFields.BackCoverLaminating = (this.UxBackLamiated.Checked ? "True" : "False");
            priceFields.BodyPaperName = this.UxDropDownBodyPaper.SelectedText;
            priceFields.BodyPrintedSides = this.UxDropDownBodyPrintedSides.SelectedValue;
            priceFields.BodyPrinterColour = this.UxDropDownBodyColour.SelectedValue;
            priceFields.BodyLaminating = (this.UxDocumentLaminated.Checked ? "True" : "False");
            priceFields.Binding = this.UxDropDownListBinding.SelectedValue;
            priceFields.Stapling = this.UxDropDownStapling.SelectedValue;
            priceFields.HolePunching = this.UxDropDownHolePunching.SelectedValue;
            priceFields.Folding = this.UxDropDownFolding.SelectedValue;
            priceFields.CustomDocumentOption1 = this.UxDropDownCustomOption1.SelectedValue;
            priceFields.CustomDocumentOption2 = this.UxDropDownCustomOption2.SelectedValue;
            priceFields.CustomDocumentOption3 = this.UxDropDownCustomOption3.SelectedValue;
            priceFields.CustomDocumentOption4 = this.UxDropDownCustomOption4.SelectedValue;
            priceFields.CustomDocumentOption5 = this.UxDropDownCustomOption5.SelectedValue;
            priceFields.CustomDocumentOption6 = this.UxDropDownCustomOption6.SelectedValue;
            var price = Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.GetSimplePrice(priceFields, context);
            // On a pricing error, the price box keeps its previous value. The failure shows only
            // on the document-name label, with the cause in its tooltip.
            if (price.Error) {
                this.UxLabelDocName.Text = "Pricing error";
                this.UxLabelDocName.ToolTip = price.ErrorCause;
            }
            else {
                this.UxTextBoxPrice.ReadOnly = false;
                // Formatting with en-GB matches the en-GB parse in SaveDetails, so the text
                // round-trips. For example, 1234.50m is written as "1234.50" and read back as
                // 1234.50.
                this.UxTextBoxPrice.Text = price.TotalCost.ToString(new CultureInfo("en-GB"));
                this.UxTextBoxPrice.ReadOnly = true;
            }
        }
        
        protected void UxButtonSave_Click(object sender, System.EventArgs e) {
            // A manual save always rebinds the grid and reselects the edited order line
            // afterwards.
            SaveDetails(true);
        }
        
        /// <summary>
        /// Persists the edited job ticket, the document price and at most one additional-field
        /// value. When reloadGrid is true, it then refreshes the order grid. Nothing is written if
        /// JobIsMine rejects the job.
        /// </summary>
        private void SaveDetails(bool reloadGrid) {
            Zalrivex.Skyline.DatabaseLayer.HelperClasses.OrderFields fields = new Zalrivex.Skyline.DatabaseLayer.HelperClasses.OrderFields();
            Zalrivex.Skyline.EntityFramework.SkylineEntities context = GetEfContext();

            if (!JobIsMine(this.SelectedOrderDetailId, this.CurrentUserId, context))
                return;

            fields.OrderDetailId = this.SelectedOrderDetailId;
            fields.Pages = Convert.ToInt32(this.UxTextBoxPages.Text);
            fields.Copies = Convert.ToInt32(this.UxTextBoxCopies.Text);
            // Total pages is pages times copies. For example, 10 pages and 5 copies give 50.
            fields.TotalPages = fields.Pages * fields.Copies;
            var culture = new CultureInfo("en-GB");
            // Throws FormatException if the price box does not hold an en-GB decimal. This happens
            // before any data is written.
            fields.DocumentPrice = Convert.ToDecimal(this.UxTextBoxPrice.Text, culture); ;
            fields.AccountCode = this.UxTextBoxAccountCode.Text;
            fields.AccountDescription = this.UxTextBoxAccountDesc.Text;
            fields.AccountName = this.UxTextBoxAccountName.Text;
            fields.Binding = this.UxDropDownListBinding.SelectedValue;
            fields.RequiredDate = this.RequiredDate.SelectedDate;
            fields.BodyPaperName = this.UxDropDownBodyPaper.SelectedText;
            fields.BodyPrintedSides = this.UxDropDownBodyPrintedSides.SelectedValue;
            fields.BodyPrinterColour = this.UxDropDownBodyColour.SelectedValue;
            fields.FrontCoverPaperName = this.UxDropDownFrontPaper.SelectedText;
            fields.FrontCoverPrintedSides = this.UxDropDownFrontPrintedSides.SelectedValue;
            fields.FrontCoverPrinterColour = this.UxDropDownFrontColour.SelectedValue;
            fields.BackCoverPaperName = this.UxDropDownBackPaper.SelectedText;
            fields.BackCoverPrintedSides = this.UxDropDownBackPrintedSides.SelectedValue;
            fields.BackCoverPrinterColour = this.UxDropDownBackColour.SelectedValue;

            Guid? PortalId = this.PortalId;
            var useDefaultValue = context.Configurations.Where(c => c.Key.ToLower() == "formscreator.usedefault" && c.PortalId == (Guid?)null).Select(c => c.Value).FirstOrDefault();
            if (useDefaultValue != null && useDefaultValue.ToLower() == "true")
                PortalId = null;

            // Each of the three paper lookups uses the paper's display text as its key. The media
            // type, colour, weight, size, number-up and production type stored for that part all
            // come from the lookup result.
            var bodyPaper = Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.GetPaperDetails(PortalId, context, fields.BodyPaperName);
            fields.BodyMediaType = bodyPaper.MediaType;
            fields.BodyPaperColour = bodyPaper.MediaColour;
            fields.BodyPaperWeight = bodyPaper.MediaWeight;
            fields.BodyPaperSize = bodyPaper.FinishedSize;
            fields.BodyNumUp = bodyPaper.NumUp;
            fields.BodyProductionType = bodyPaper.ProductionType;
            fields.BodyLaminating = this.UxDocumentLaminated.Checked.ToString();

            var frontPaper = Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.GetPaperDetails(PortalId, context, fields.FrontCoverPaperName);
            fields.FrontCoverMediaType = frontPaper.MediaType;
            fields.FrontCoverPaperColour = frontPaper.MediaColour;
            fields.FrontCoverPaperWeight = frontPaper.MediaWeight;
            fields.FrontCoverPaperSize = frontPaper.FinishedSize;
            fields.FrontCoverNumUp = frontPaper.NumUp;
            fields.FrontCoverProductionType = frontPaper.ProductionType;
            fields.FrontCoverLaminating = this.UxFrontLaminated.Checked.ToString();

            var backPaper = Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.GetPaperDetails(PortalId, context, fields.BackCoverPaperName);
            fields.BackCoverMediaType = backPaper.MediaType;
            fields.BackCoverPaperColour = backPaper.MediaColour;
            fields.BackCoverPaperWeight = backPaper.MediaWeight;
            fields.BackCoverPaperSize = backPaper.FinishedSize;
            fields.BackCoverNumUp = backPaper.NumUp;
            fields.BackCoverProductionType = backPaper.ProductionType;
            fields.BackCoverLaminating = this.UxBackLamiated.Checked.ToString();

            fields.Priority = this.UxDropDownPriority.SelectedValue;
            fields.DeliveryMethod = this.UxDropDownDelivery.SelectedValue;
            fields.Scaling = this.UxDropDownScaling.SelectedValue;
            fields.Folding = this.UxDropDownFolding.SelectedValue;
            fields.HolePunching = this.UxDropDownHolePunching.SelectedValue;
            fields.Stapling = this.UxDropDownStapling.SelectedValue;
            fields.Notes = this.UxDocumentUserNotes.Text;
            fields.ChangeNotes = this.UxChangeNotes.Text;
            fields.NamePrefix = this.UxNamePrefix.Text;
            fields.FirstName = this.UxFirstName.Text;
            fields.SurName = this.UxFamilyName.Text;
            fields.EmailAddress = this.UxEmailAddress.Text;
            fields.PhoneNumber = this.UxPhoneNumber.Text;
            fields.CompanyName = this.UxOrganisationName.Text;
            fields.Street = this.UxStreet.Text;
            fields.City = this.UxCity.Text;
            fields.CustomerRegion = this.UxRegion.Text;
            fields.PostCode = this.UxPostCode.Text;

            // Maps each selected custom-option value to the Name of the matching entry in the
            // global option list. If no entry matches, the result is null.
            var productElement1 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions1.Where(cdo => cdo.Value == this.UxDropDownCustomOption1.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();
            var productElement2 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions2.Where(cdo => cdo.Value == this.UxDropDownCustomOption2.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();
            var productElement3 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions3.Where(cdo => cdo.Value == this.UxDropDownCustomOption3.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();
            var productElement4 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions4.Where(cdo => cdo.Value == this.UxDropDownCustomOption4.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();
            var productElement5 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions5.Where(cdo => cdo.Value == this.UxDropDownCustomOption5.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();
            var productElement6 = global::Zalrivex.Skyline.Web.Pages.Global.CustomDocumentOptions6.Where(cdo => cdo.Value == this.UxDropDownCustomOption6.SelectedValue).Select(cdo => cdo.Name).FirstOrDefault();

            // An empty dropdown selection means the free-text box supplies the option. Otherwise
            // the option's Name from the lookup above is stored, not the dropdown value.
            fields.CustomDocumentOption1 = string.IsNullOrEmpty(this.UxDropDownCustomOption1.SelectedValue) ? this.UxTextboxCustomOption1.Text : productElement1;
            fields.CustomDocumentOption2 = string.IsNullOrEmpty(this.UxDropDownCustomOption2.SelectedValue) ? this.UxTextboxCustomOption2.Text : productElement2;
            fields.CustomDocumentOption3 = string.IsNullOrEmpty(this.UxDropDownCustomOption3.SelectedValue) ? this.UxTextboxCustomOption3.Text : productElement3;
            fields.CustomDocumentOption4 = string.IsNullOrEmpty(this.UxDropDownCustomOption4.SelectedValue) ? this.UxTextboxCustomOption4.Text : productElement4;
            fields.CustomDocumentOption5 = string.IsNullOrEmpty(this.UxDropDownCustomOption5.SelectedValue) ? this.UxTextboxCustomOption5.Text : productElement5;
            fields.CustomDocumentOption6 = string.IsNullOrEmpty(this.UxDropDownCustomOption6.SelectedValue) ? this.UxTextboxCustomOption6.Text : productElement6;

            // This local time uses the page's own PortalId, even when the paper lookups above fell
            // back to null.
            var localDateTime = Zalrivex.Skyline.BusinessLayer.DocumentManager.LocalDateTime(this.PortalId, context);

            Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.SaveJobTicketFields(fields, context, localDateTime);

            decimal totalPrice = Convert.ToDecimal(this.UxTextBoxPrice.Text, culture);
            // The price is stored against SelectedOrderId, while the ticket fields are keyed by
            // SelectedOrderDetailId.
            Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.UpdateDocumentPrice(totalPrice, this.SelectedOrderId, context);

            var items = UxGridAdditionalFields.Items;
            if (items != null) {
                var newValue = string.Empty;
                // Only the first selected grid row is handled. Every path inside the if ends with
                // break, so later selected rows are ignored.
                foreach (GridDataItem item in items) {
                    if (item.Selected) {
                        Int32 controlId;

                        var controlIdText = ((GridEditableItem)item)["ControlId"].Text;
                        // A row whose ControlId cell is not an integer ends the loop without
                        // saving a value.
                        if (!Int32.TryParse(controlIdText, out controlId))
                            break;

                        var additionalFieldOrder = context.AdditionalFieldsOrders.Where(afo => afo.OrderDetailId == this.SelectedOrderDetailId && afo.ControlId == controlId).FirstOrDefault();
                        if (additionalFieldOrder == null)
                            break;

                        // The value comes from whichever editor is visible. If several are
                        // visible, the last one checked wins, in the order text, multiline,
                        // checkbox, date, dropdown, numeric.
                        if (this.UxTextBoxAdditional.Visible)
                            newValue = this.UxTextBoxAdditional.Text;
                        if (this.UxTextBoxMultilineAdditonal.Visible)
                            newValue = this.UxTextBoxMultilineAdditonal.Text;
                        if (this.UxCheckBoxAdditional.Visible)
                            newValue = (this.UxCheckBoxAdditional.Checked).ToString();
                        if (this.UxDatePickerAdditional.Visible)
                            newValue = this.UxDatePickerAdditional.SelectedDate.ToString();
                        if (this.UxDropDownAdditional.Visible)
                            newValue = this.UxDropDownAdditional.SelectedText;
                        if (this.UxNumbericTextBoxAdditional.Visible)
                            newValue = this.UxNumbericTextBoxAdditional.Text;

                        // Date values are shown in the grid as a long date string when they parse.
                        // Otherwise the grid cell is left as it was, though the raw text is still
                        // saved below.
                        if (this.UxDatePickerAdditional.Visible) {
                            DateTime pasedNewValue;
                            if (DateTime.TryParse(newValue, out pasedNewValue))
                                ((GridEditableItem)item)["Value"].Text = pasedNewValue.ToLongDateString();
                        }
                        else {
                            ((GridEditableItem)item)["Value"].Text = newValue;
                        }

                        // The grid cell is updated before this check, so an empty value can appear
                        // in the grid without being written to the database.
                        if (String.IsNullOrEmpty(newValue))
                            break;

                        additionalFieldOrder.AdditionalFieldValue = newValue;

                        // SaveChanges here also flushes any other pending changes tracked by this
                        // context.
                        context.SaveChanges();
                        break;
                    }
                }
            }

            if (reloadGrid) {
                this.RadGrid1.Rebind();
                // Rebinding clears the selection. The row is reselected by comparing its
                // OrderDetailId cell text with the Guid's default string form.
                foreach (GridDataItem i in RadGrid1.MasterTableView.Items) {
                    if (((GridEditableItem)i)["OrderDetailId"].Text == this.SelectedOrderDetailId.ToString()) {
                        i.Selected = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only when the job is still valid for the user and is either unlocked or
        /// locked by the current user. Each rejection shows an alert through the Ajax manager.
        /// </summary>
        private bool JobIsMine(Guid orderDetailId, Guid currentUserId, Zalrivex.Skyline.EntityFramework.SkylineEntities context) {
            // Validity is checked with the page's SelectedOrderDetailId and CurrentUserId
            // properties, not the method's parameters. When invalid, the detail and approval
            // panels are hidden and the grid reloads so the processed job drops out of view.
            if (!Zalrivex.Skyline.BusinessLayer.OrderManager.JobIsStillValid(this.SelectedOrderDetailId, this.CurrentUserId, PortalId, context)) {
                RadAjaxManager1.Alert(Zalrivex.Skyline.Translations.Website.SelectedJobAlreadyProcessed);
                this.PanelDetails.Visible = false;
                this.PanelApproval.Visible = false;
                this.PanelApproval2.Visible = false;
                this.RadGrid1.Rebind();
                return false;
            }

            string RecordLockDateTime;
            // Also returns the lock time as text through RecordLockDateTime, which fills the
            // {lockDateTime} placeholder in the alert.
            Guid? locUserId = Zalrivex.Skyline.BusinessLayer.OrderManager.GetApprovalRecordLockUserId(orderDetailId, context, out RecordLockDateTime);
            if (locUserId != null) {
                if (locUserId == null || locUserId != currentUserId) {
                    // Looks up the lock holder's user name for the {username} placeholder. If no
                    // user row matches, the name is null.
                    var lockUserName = context.Users.Where(u => u.UserId == locUserId).Select(u => u.UserName).FirstOrDefault();
                    var alertMessage = Zalrivex.Skyline.Translations.Website.ApprovalRecordLocked.Replace("{username}", lockUserName);
                    alertMessage = alertMessage.Replace("{lockDateTime}", RecordLockDateTime);
                    RadAjaxManager1.Alert(alertMessage);
                    return false;
                }
            }

            return true;
        }

        protected void ExportCSVButton_Click(object sender, System.EventArgs e) {
        }
    }
}

#pragma warning restore 1591
