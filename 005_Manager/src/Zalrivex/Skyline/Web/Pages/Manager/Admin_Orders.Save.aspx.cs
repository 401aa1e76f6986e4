/*
 * Saves admin edits to one print order's job ticket and moves the selected orders in an admin grid
 * to a new status. The save handler copies the form into an OrderFields record and fills in paper
 * details for the body, the front cover and the back cover, looked up by paper name. It then saves
 * through PrintStationProxyHelper.SaveJobTicketFields and patches the selected grid row. The
 * status handler works through every selected row: it updates the database, writes tracking, sends
 * an email and may record the job as printed. Both handlers share the page's context, PortalId and
 * RadGrid1 selection.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Objects;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using System.Globalization;
using System.Web;


namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage

    {
        protected void UxButtonSave_Click(object sender, EventArgs e)
        {
            OrderFields rec = new OrderFields();
            PaperDetailFields paperDetail;

            // new Guid and Convert.ToInt32 throw on empty or malformed text, and nothing in this
            // handler catches those errors before the save.
            rec.OrderDetailId = new Guid(UxTextboxOrderDetailId.Text);
            rec.Pages = Convert.ToInt32(UxTextBoxPages.Text);
            rec.Copies = Convert.ToInt32(UxTextBoxCopies.Text);
            // Both textboxes are parsed a second time and multiplied, so 12 pages and 3 copies
            // give 36 total pages.
            rec.TotalPages = Convert.ToInt32(UxTextBoxPages.Text) * Convert.ToInt32(UxTextBoxCopies.Text);
            // en-GB fixes '.' as the decimal separator whatever the server culture is, so "12.50"
            // is read as twelve and a half, but "12,50" is not.
            CultureInfo culture = new CultureInfo("en-GB");
            rec.DocumentPrice = Convert.ToDecimal(UxTextBoxPrice.Text, culture);
            rec.AccountCode = UxTextBoxAccountCode.Text;
            rec.AccountDescription = UxTextBoxAccountDesc.Text;
            rec.AccountName = UxTextBoxAccountName.Text;
            rec.Binding = UxDropDownListBinding.SelectedValue;
            rec.RequiredDate = RequiredDate.SelectedDate;
            // The displayed paper text is stored here rather than a value, and that same text is
            // the lookup key for GetPaperDetails below.
            rec.BodyPaperName = UxDropDownBodyPaper.SelectedText;
            rec.BodyPrintedSides = UxDropDownBodyPrintedSides.SelectedValue;
            rec.BodyPrinterColour = UxDropDownBodyColour.SelectedValue;
            rec.FrontCoverPaperName = UxDropDownFrontPaper.SelectedText;
            rec.FrontCoverPrintedSides = UxDropDownFrontPrintedSides.SelectedValue;
            rec.FrontCoverPrinterColour = UxDropDownFrontColour.SelectedValue;
            rec.BackCoverPaperName = UxDropDownBackPaper.SelectedText;
            rec.BackCoverPrintedSides = UxDropDownBackPrintedSides.SelectedValue;
            rec.BackCoverPrinterColour = UxDropDownBackColour.SelectedValue;
            // A missing or malformed portal id in the hidden field throws here.
            Guid? portalId = new Guid(HiddenFieldPortalId.Value);
            // Only global rows, those with a null PortalId, are read, and the key is matched
            // case-insensitively by lowercasing both sides.
            string useDefaultPaperDetailStrategy = context.Configurations.Where(c => c.Key.ToLower() == "FormsCreator.UseDefault".ToLower() && c.PortalId == null).Select(c => c.Value).FirstOrDefault();

            // Only the text "true", in any letter case, switches to the default strategy; a
            // missing key or any other value keeps the portal-specific lookup.
            if (useDefaultPaperDetailStrategy != null && useDefaultPaperDetailStrategy.ToLower() == "true")
            {
                // Passing null instead of the portal id to GetPaperDetails is how the default
                // paper details are selected for all three lookups.
                portalId = null;
            }

           // paperDetail is reused for all three lookups, so each block must copy its fields
           // before the next call overwrites it; its members are read without a null check.
           paperDetail = PrintStationProxyHelper.GetPaperDetails(portalId, context, rec.BodyPaperName);

            rec.BodyMediaType = paperDetail.MediaType;
            rec.BodyPaperColour = paperDetail.MediaColour;
            rec.BodyPaperWeight = paperDetail.MediaWeight;
            rec.BodyPaperSize = paperDetail.FinishedSize;
            rec.BodyNumUp = paperDetail.NumUp;
            rec.BodyProductionType = paperDetail.ProductionType;
            // Laminating is stored as the text "True" or "False" from bool.ToString().
            rec.BodyLaminating = UxDocumentLaminated.Checked.ToString();

            paperDetail = PrintStationProxyHelper.GetPaperDetails(portalId, context, rec.FrontCoverPaperName);

            rec.FrontCoverMediaType = paperDetail.MediaType;
            rec.FrontCoverPaperColour = paperDetail.MediaColour;
            rec.FrontCoverPaperWeight = paperDetail.MediaWeight;
            rec.FrontCoverPaperSize = paperDetail.FinishedSize;
            rec.FrontCoverNumUp = paperDetail.NumUp;
            rec.FrontCoverProductionType = paperDetail.ProductionType;
            rec.FrontCoverLaminating = UxFrontLaminated.Checked.ToString();

            paperDetail = PrintStationProxyHelper.GetPaperDetails(portalId, context, rec.BackCoverPaperName);

            rec.BackCoverMediaType = paperDetail.MediaType;
            rec.BackCoverPaperColour = paperDetail.MediaColour;
            rec.BackCoverPaperWeight = paperDetail.MediaWeight;
            rec.BackCoverPaperSize = paperDetail.FinishedSize;
            rec.BackCoverNumUp = paperDetail.NumUp;
            rec.BackCoverProductionType = paperDetail.ProductionType;
            rec.BackCoverLaminating = UxBackLamiated.Checked.ToString();

            rec.Priority = UxDropDownPriority.SelectedValue;
            rec.DeliveryMethod = UxDropDownDelivery.SelectedValue;
            rec.Scaling = UxDropDownScaling.SelectedValue;
            rec.Folding = UxDropDownFolding.SelectedValue;
            rec.HolePunching = UxDropDownHolePunching.SelectedValue;
            rec.Stapling = UxDropDownStapling.SelectedValue;
            rec.Notes = UxDocumentUserNotes.Text;
            rec.ChangeNotes = UxChangeNotes.Text;

            rec.NamePrefix = UxNamePrefix.Text;
            rec.FirstName = UxFirstName.Text;
            rec.SurName = UxFamilyName.Text;
            rec.EmailAddress = UxEmailAddress.Text;
            rec.PhoneNumber = UxPhoneNumber.Text;
            rec.CompanyName = UxOrganisationName.Text;
            rec.Street = UxStreet.Text;
            rec.City = UxCity.Text;
            rec.CustomerRegion = UxRegion.Text;
            rec.PostCode = UxPostCode.Text;

            // A non-empty dropdown value takes priority over the textbox. For example, with the
            // dropdown empty and the textbox holding "Blue", the option becomes "Blue".
            rec.CustomDocumentOption1 = String.IsNullOrEmpty(UxDropDownCustomOption1.SelectedValue) ? UxTextboxCustomOption1.Text : UxDropDownCustomOption1.SelectedValue;
            rec.CustomDocumentOption2 = String.IsNullOrEmpty(UxDropDownCustomOption2.SelectedValue) ? UxTextboxCustomOption2.Text : UxDropDownCustomOption2.SelectedValue;
            rec.CustomDocumentOption3 = String.IsNullOrEmpty(UxDropDownCustomOption3.SelectedValue) ? UxTextboxCustomOption3.Text : UxDropDownCustomOption3.SelectedValue;
            rec.CustomDocumentOption4 = String.IsNullOrEmpty(UxDropDownCustomOption4.SelectedValue) ? UxTextboxCustomOption4.Text : UxDropDownCustomOption4.SelectedValue;
            rec.CustomDocumentOption5 = String.IsNullOrEmpty(UxDropDownCustomOption5.SelectedValue) ? UxTextboxCustomOption5.Text : UxDropDownCustomOption5.SelectedValue;
            rec.CustomDocumentOption6 = String.IsNullOrEmpty(UxDropDownCustomOption6.SelectedValue) ? UxTextboxCustomOption6.Text : UxDropDownCustomOption6.SelectedValue;

            // The portal's local time is passed along as the save timestamp.
            DateTime currentLocalDateTime = DocumentManager.LocalDateTime(PortalId, context);

            bool isUpdated = PrintStationProxyHelper.SaveJobTicketFields(rec, context, currentLocalDateTime);

            // On failure the user is alerted and the method returns before the grid is touched.
            if (!isUpdated)
            {
                RadAjaxPanel1.Alert(Zalrivex.Skyline.Translations.Website.ProblemSavingJobTicket);
                return;
            }

            try
            {
                // Only the first selected row is patched, and only its Copies and AccountCode
                // cells. Any exception here, such as having no selection, is swallowed, so a
                // successful save is never reported as an error.
                GridDataItem gridItem = (GridDataItem)RadGrid1.SelectedItems[0];


                gridItem["Copies"].Text = UxTextBoxCopies.Text;
                gridItem["AccountCode"].Text = UxTextBoxAccountCode.Text;

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Changing the status combo triggers no action; the change is applied only by
        /// UxButtonChange_Click.
        /// </summary>
        protected void UxComboBoxChangeStatus_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {

        }

        protected void UxButtonChange_Click(object sender, EventArgs e)
        {
            // With nothing selected, nothing is changed and no message is shown.
            if (RadGrid1.SelectedItems.Count == 0)
            {
                return;//no job was selected
            }

            // The combo's value is the status id used for updates, and its text is the status name
            // compared with each row's Status cell.
            string id = UxComboBoxChangeStatus.SelectedValue;
            string status = UxComboBoxChangeStatus.Text;
            Guid gi = new Guid(id);

            // Each email call and each RecordAsPrinted call overwrites message, so only the last
            // one is shown after the loop.
            string message = string.Empty;
            foreach (GridDataItem item in RadGrid1.SelectedItems)
            {
                string orderDetailId = item["OrderDetailId"].Text;
                if (!string.IsNullOrEmpty(orderDetailId))
                {
                    string itemStatus = item["Status"].Text;


                    // Rows whose displayed status text already matches the chosen name are skipped
                    // entirely, so they get no tracking entry and no email.
                    if (status != itemStatus)
                    {
                        Guid orderGuid = new Guid(orderDetailId);

                        var orderDetail = context.OrderDetails.FirstOrDefault(od => od.OrderDetailId == orderGuid);

                        if (orderDetail != null)
                        {
                            orderDetail.OrderDetailStatusId = gi;
                        }

                        // SaveChanges runs even when no matching order detail was found, and
                        // tracking and the email still follow for that id.
                        context.SaveChanges();

                        DateTime currentLocalDateTime = DocumentManager.LocalDateTime(PortalId, context);

                        // The tracking entry uses the portal-local time just computed, and the
                        // current user is recorded as the one who made the change.
                        OrderStatusTrackingManager.AddOrderStatusTracking(orderGuid, gi, null, Global.UserId(), currentLocalDateTime);


                        string shortOrderId = item["ShortOrderId"].Text;

                        BasketManager.SendOrderPlacedEmail(context, orderGuid, gi, PortalId, CurrentUserGuid, shortOrderId, out message);

                        // A status name containing '*' also records the job as printed. A
                        // non-empty result stops the loop, so the remaining selected rows keep
                        // their old status.
                        if (UxComboBoxChangeStatus.Text.Contains("*"))
                        {
                            UxLabelInfo.Text = "";
                            message = RecordAsPrinted(item);

                            if (!string.IsNullOrEmpty(message))
                            {
                                break;
                            }

                        }

                    }

                }
            }
            // Rebinding reloads the grid, so the updated statuses appear before any message is
            // shown.
            RadGrid1.Rebind();
            if (!string.IsNullOrEmpty(message))
            {
                UxLabelInfo.Text = message;
            }
        }


    }
}
