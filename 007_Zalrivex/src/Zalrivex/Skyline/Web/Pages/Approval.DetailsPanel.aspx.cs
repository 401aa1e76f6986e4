/*
 * Fills the approval page's details panel for one order line chosen in a grid, and works out the
 * captions for its six custom options. PopulateOrderDetailsPanel first looks on disk for the
 * line's document files to pick a preview image and a download link. It then copies grid values,
 * job-ticket details and paper, finishing and custom-option choices into the panel's controls.
 * Next it reads the approver permission flags from portal configuration and loads the order
 * history. Last, it hands those flags and the file findings to the Set* methods, which decide what
 * the approver may edit, save or view. GetCustomOptionLabel resolves each custom option's caption
 * through a chain of fallbacks, ending in AddSpaces. Any exception is caught and reported through
 * the document-name label.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer.Handlers;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

using Telerik.Web.UI;
using System.IO;
using Telerik.Web.UI.GridExcelBuilder;
using Melnotec.zalriVex.Skyline.Pharos;
using System.Collections.Generic;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage
    {
        /// <summary>
        /// Runs for one order detail id and its grid row, and must run before the panel is shown.
        /// The file flags gathered at the top are only used at the end, where they go to
        /// SetEditPrintingDetails and SetViewDocument.
        /// </summary>
        private void PopulateOrderDetailsPanel(Guid orderDetailId, GridDataItem item)
        {
            try
            {
                // Becomes true only when a ZIP archive exists for the document; both setters at
                // the end receive it.
                bool downloaded = false;
                var downloadedEncrypt = false;
                bool isItPDF = false;
                // True only when the order line has no document at all; it is passed to
                // SetEditPrintingDetails.
                bool placeholderImage = false;

                Guid documentId = GetDocumentId(orderDetailId, GetEfContext());
                // Default preview for a document that exists but has no rendered first page. It
                // stays in place unless a preview JPEG or a ZIP archive replaces it below.
                var imagePath = "~/images/document-missing.png";

                // An empty id means no document is linked to the line, so a paper-stack image is
                // shown and the download link is hidden.
                if (documentId == Guid.Empty)
                {
                    imagePath = "~/images/paper-stack.png";
                    DownloadPDF.Visible = false;
                    placeholderImage = true;
                }
                else
                {
                    var config = new ConfigManager(PortalId);
                    config.updateproperties();
                    // Each document has its own folder, named after its id, under the configured
                    // document directory. The preview, PDF and ZIP checks below all look inside
                    // that folder.
                    var docPath = Path.Combine(config.Document.Directory, documentId.ToString());

                    var previewPath = Path.Combine(docPath, "00001.jpg");

                    if (File.Exists(previewPath))
                    {
                        // The disk check uses the configured directory, but the browser is given a
                        // site-relative URL built from the same document id.
                        imagePath = "~/Documents/" + documentId + "/00001.jpg";
                    }

                    // Only a file named after the document id with a .pdf extension counts as a
                    // PDF here.
                    var pdfFilePath = Path.Combine(docPath, documentId + ".pdf");
                    if (File.Exists(pdfFilePath))
                    {
                        DownloadPDF.ImageUrl = "~/images/pdf-download-16.png";
                        DownloadPDF.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + documentId;
                        isItPDF = true;
                    }

                    // This check runs after the PDF check, so when both files exist the ZIP link
                    // and icon replace the PDF ones and the big ZIP image replaces any preview.
                    // isItPDF still stays true in that case.
                    var zipFilePath = Path.Combine(docPath, documentId + ".zip");
                    if (File.Exists(zipFilePath))
                    {
                        DownloadPDF.ImageUrl = "~/images/doctypes/zip.gif";
                        DownloadPDF.NavigateUrl = "../FileTypes/ZIP.aspx?docid=" + documentId;
                        imagePath = "~/images/zipbig.png";
                        downloaded = true;
                    }
                }

                ImagePreview.ImageUrl = imagePath;

                UxLabelDocName.Text = ReplaceHtmlCode(GetGridValue(item, "DocumentName"));
                UxLabelDocName.ToolTip = ReplaceHtmlCode(GetGridValue(item, "DocumentName"));
                UxLabelProduct.Text = ReplaceHtmlCode(GetGridValue(item, "Product"));
                UxLabelProduct.ToolTip = ReplaceHtmlCode(GetGridValue(item, "Product"));
                // A missing config value falls back to the translated empty text. An empty
                // configured string is caught later, when the label is set.
                string approvalTitle = ConfigHelper.GetConfigString("Approvers.MessageToApprovers", PortalId, GetEfContext()) ?? Translations.Website.ApprovalEmptyText;
                // Windows "\r\n" pairs are replaced before bare "\n", so a pair becomes a single
                // break instead of leaving a stray "\r" before the break.
                approvalTitle = approvalTitle.Replace(Environment.NewLine, "<br/>");
                approvalTitle = approvalTitle.Replace("\n", "<br/>");

                // Covers a config entry that is present but empty, which the null-coalescing
                // fallback above does not catch.
                UxLabelApprovalTitle.Text = string.IsNullOrEmpty(approvalTitle) ? Translations.Website.ApprovalEmptyText : approvalTitle;

                var jobTickeDetails = PrintStationProxyHelper.GetJobTicketDetails(orderDetailId, GetEfContext());

                // Both date controls are cleared first, so a ticket with no required date does not
                // keep the date shown for an earlier line.
                RequiredDate.SelectedDate = null;
                RequiredDateInput.SelectedDate = null;

                if (jobTickeDetails.DateRequired.HasValue)
                {
                    // Formatting to a short date string and parsing it back in the current culture
                    // drops the time of day. For example, 14:30 on a given day becomes 00:00 on
                    // that day.
                    string dr = jobTickeDetails.DateRequired.Value.ToShortDateString();
                    DateTime dtRequiredDate = DateTime.Parse(dr);
                    RequiredDate.SelectedDate = dtRequiredDate;
                    RequiredDateInput.SelectedDate = dtRequiredDate;
                }
                UxTextBoxPages.Text = GetGridValue(item, "Pages");
                UxTextBoxCopies.Text = GetGridValue(item, "Copies");
                UxTextBoxAccountCode.Text = jobTickeDetails.AccountCode;
                UxTextBoxAccountName.Text = jobTickeDetails.AccountCodeName;
                UxTextBoxAccountDesc.Text = jobTickeDetails.AccountCodeDescription;
                // The price is formatted with British culture whatever the server's culture is, so
                // 12.5 becomes "12.5" and never "12,5".
                var uk = new System.Globalization.CultureInfo("en-GB");
                UxTextBoxPrice.Text = jobTickeDetails.Price.ToString(uk);
                UxDocumentUserNotes.Text = ReplaceHtmlCode(jobTickeDetails.DocumentUserNotes);
                UxChangeNotes.Text = ReplaceHtmlCode(jobTickeDetails.ChangeNotes);

                UxNamePrefix.Text = ReplaceHtmlCode(jobTickeDetails.NamePrefix);
                UxFirstName.Text = ReplaceHtmlCode(jobTickeDetails.FirstName);
                UxFamilyName.Text = ReplaceHtmlCode(jobTickeDetails.FamilyName);
                UxEmailAddress.Text = ReplaceHtmlCode(jobTickeDetails.EmailAddress);
                UxPhoneNumber.Text = ReplaceHtmlCode(jobTickeDetails.PhoneNumber);
                UxOrganisationName.Text = ReplaceHtmlCode(jobTickeDetails.OrganisationName);
                UxStreet.Text = ReplaceHtmlCode(jobTickeDetails.Street);
                UxCity.Text = ReplaceHtmlCode(jobTickeDetails.City);
                UxRegion.Text = ReplaceHtmlCode(jobTickeDetails.Region);
                UxPostCode.Text = ReplaceHtmlCode(jobTickeDetails.PostCode);

                // The paper and option helpers return the list they filled, and the result is
                // assigned back to the same control field.
                UxDropDownBodyPaper = PopulatePaperList(UxDropDownBodyPaper, jobTickeDetails.BodyPaperName, Global.PaperList);
                UxDropDownFrontPaper = PopulatePaperList(UxDropDownFrontPaper, jobTickeDetails.FrontCoverPaperName, Global.PaperList);
                UxDropDownBackPaper = PopulatePaperList(UxDropDownBackPaper, jobTickeDetails.BackCoverPaperName, Global.PaperList);

                UxDropDownListBinding = PopulateDownList(UxDropDownListBinding, jobTickeDetails.BindingType, Global.BindingOptions);
                UxDropDownBodyPrintedSides = PopulateDownList(UxDropDownBodyPrintedSides, jobTickeDetails.BodyPrintedSidesType, Global.PrintedSides);
                UxDropDownBodyColour = PopulateDownList(UxDropDownBodyColour, jobTickeDetails.BodyPrinterType, Global.PrinterTypes);
                // Laminated flags come back as strings; only "true" in any case ticks the box. A
                // null string leaves the box unticked.
                UxDocumentLaminated.Checked = string.Equals(jobTickeDetails.BodyLaminated, "true", StringComparison.OrdinalIgnoreCase);
                UxDropDownFrontPrintedSides = PopulateDownList(UxDropDownFrontPrintedSides, jobTickeDetails.FrontCoverPrintedSidesType, Global.PrintedSides);
                UxDropDownFrontColour = PopulateDownList(UxDropDownFrontColour, jobTickeDetails.FrontCoverPrinterType, Global.PrinterTypes);
                UxFrontLaminated.Checked = string.Equals(jobTickeDetails.FrontCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);
                UxDropDownBackPrintedSides = PopulateDownList(UxDropDownBackPrintedSides, jobTickeDetails.BackCoverPrintedSidesType, Global.PrintedSides);
                UxDropDownBackColour = PopulateDownList(UxDropDownBackColour, jobTickeDetails.BackCoverPrinterType, Global.PrinterTypes);
                UxBackLamiated.Checked = string.Equals(jobTickeDetails.BackCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);
                UxDropDownPriority = PopulateDownList(UxDropDownPriority, jobTickeDetails.Priority, Global.PriorityOptions);
                UxDropDownDelivery = PopulateDownList(UxDropDownDelivery, jobTickeDetails.DeliveryMethod, Global.DeliveryMethods);
                UxDropDownScaling = PopulateDownList(UxDropDownScaling, jobTickeDetails.Scaling, Global.Scaling);
                UxDropDownFolding = PopulateDownList(UxDropDownFolding, jobTickeDetails.FoldingType, Global.FoldingOptions);
                UxDropDownHolePunching = PopulateDownList(UxDropDownHolePunching, jobTickeDetails.HolePunchingType, Global.HolePunchOptions);
                UxDropDownStapling = PopulateDownList(UxDropDownStapling, jobTickeDetails.StaplingType, Global.StaplingOptions);

                // CUSTOM OPTION 1
                UxLabelCustomDocumentOption1.Text = GetCustomOptionLabel("CustomDocumentOptions1", orderDetailId);
                // When a non-empty list of choices is configured, the option is shown as a
                // drop-down with the ticket's value pre-selected. Otherwise the stored value is
                // shown as free text. Options 2 to 6 below follow the same pattern, each with its
                // own list.
                if (Global.CustomDocumentOptions1.Any())
                {
                    UxDropDownCustomOption1.Visible = true;
                    UxTextboxCustomOption1.Visible = false;
                    UxDropDownCustomOption1 = PopulateDownList(UxDropDownCustomOption1, jobTickeDetails.CustomOption1, Global.CustomDocumentOptions1);
                }
                else
                {
                    // This branch shows the text box but leaves the drop-down's visibility as it
                    // was.
                    UxTextboxCustomOption1.Visible = true;
                    UxTextboxCustomOption1.Text = jobTickeDetails.CustomOption1;
                }

                // CUSTOM OPTION 2
                UxLabelCustomDocumentOption2.Text = GetCustomOptionLabel("CustomDocumentOptions2", orderDetailId);
                if (Global.CustomDocumentOptions2.Any())
                {
                    UxDropDownCustomOption2.Visible = true;
                    UxTextboxCustomOption2.Visible = false;
                    UxDropDownCustomOption2 = PopulateDownList(UxDropDownCustomOption2, jobTickeDetails.CustomOption2, Global.CustomDocumentOptions2);
                }
                else
                {
                    UxTextboxCustomOption2.Visible = true;
                    UxTextboxCustomOption2.Text = jobTickeDetails.CustomOption2;
                }

                // CUSTOM OPTION 3
                UxLabelCustomDocumentOption3.Text = GetCustomOptionLabel("CustomDocumentOptions3", orderDetailId);
                if (Global.CustomDocumentOptions3.Any())
                {
                    UxDropDownCustomOption3.Visible = true;
                    UxTextboxCustomOption3.Visible = false;
                    UxDropDownCustomOption3 = PopulateDownList(UxDropDownCustomOption3, jobTickeDetails.CustomOption3, Global.CustomDocumentOptions3);
                }
                else
                {
                    UxTextboxCustomOption3.Visible = true;
                    UxTextboxCustomOption3.Text = jobTickeDetails.CustomOption3;
                }

                // CUSTOM OPTION 4
                UxLabelCustomDocumentOption4.Text = GetCustomOptionLabel("CustomDocumentOptions4", orderDetailId);
                if (Global.CustomDocumentOptions4.Any())
                {
                    UxDropDownCustomOption4.Visible = true;
                    UxTextboxCustomOption4.Visible = false;
                    UxDropDownCustomOption4 = PopulateDownList(UxDropDownCustomOption4, jobTickeDetails.CustomOption4, Global.CustomDocumentOptions4);
                }
                else
                {
                    UxTextboxCustomOption4.Visible = true;
                    UxTextboxCustomOption4.Text = jobTickeDetails.CustomOption4;
                }

                // CUSTOM OPTION 5
                UxLabelCustomDocumentOption5.Text = GetCustomOptionLabel("CustomDocumentOptions5", orderDetailId);
                if (Global.CustomDocumentOptions5.Any())
                {
                    UxDropDownCustomOption5.Visible = true;
                    UxTextboxCustomOption5.Visible = false;
                    UxDropDownCustomOption5 = PopulateDownList(UxDropDownCustomOption5, jobTickeDetails.CustomOption5, Global.CustomDocumentOptions5);
                }
                else
                {
                    UxTextboxCustomOption5.Visible = true;
                    UxTextboxCustomOption5.Text = jobTickeDetails.CustomOption5;
                }

                // CUSTOM OPTION 6
                UxLabelCustomDocumentOption6.Text = GetCustomOptionLabel("CustomDocumentOptions6", orderDetailId);
                if (Global.CustomDocumentOptions6.Any())
                {
                    UxDropDownCustomOption6.Visible = true;
                    UxTextboxCustomOption6.Visible = false;
                    UxDropDownCustomOption6 = PopulateDownList(UxDropDownCustomOption6, jobTickeDetails.CustomOption6, Global.CustomDocumentOptions6);
                }
                else
                {
                    UxTextboxCustomOption6.Visible = true;
                    UxTextboxCustomOption6.Text = jobTickeDetails.CustomOption6;
                }

                string strEditPrintingDetails = ConfigHelper.GetConfigString("Approvers.EditPrintingDetails", PortalId, GetEfContext());
                // The four edit flags default to false when the setting is missing. A value that
                // Boolean.Parse cannot read, such as "yes", throws and ends in the catch block
                // below.
                bool editPrintingDetails = strEditPrintingDetails != null && Boolean.Parse(strEditPrintingDetails);

                string strEditAccount = ConfigHelper.GetConfigString("Approvers.EditAccount", PortalId, GetEfContext());
                bool editAccount = strEditAccount != null && Boolean.Parse(strEditAccount);

                string strRecalculatePrice = ConfigHelper.GetConfigString("Approvers.RecalculatePrice", PortalId, GetEfContext());
                bool recalculatePrice = strRecalculatePrice != null && Boolean.Parse(strRecalculatePrice);

                string strEditCustomerDetails = ConfigHelper.GetConfigString("Approvers.EditCustomerDetails", PortalId, GetEfContext());
                bool editCustomerDetails = strEditCustomerDetails != null && Boolean.Parse(strEditCustomerDetails);

                string strViewDocument = ConfigHelper.GetConfigString("Approvers.DownloadPdf", PortalId, GetEfContext());
                // Unlike the edit flags, viewing the document defaults to allowed when the setting
                // is missing.
                bool viewDocument = strViewDocument == null || Boolean.Parse(strViewDocument);

                // The history grid is given its data and rebound on every call, so it always
                // matches the order line just selected.
                List<OrderHistoryFields> history = LoadHistory(orderDetailId);
                History.DataSource = history;
                History.Rebind();
                // The placeholder and ZIP findings are passed along, so editing printing details
                // can depend on the document, not only on the config flag.
                SetEditPrintingDetails(editPrintingDetails, downloaded, placeholderImage);
                SetEditAccountInformation(editAccount);
                SetEditCustomerInformation(editCustomerDetails);
                SetRecalculatePrice(recalculatePrice);
                // The save setter gets all three edit flags, so it can decide from any of them
                // whether saving applies.
                SetSaveDetails(editPrintingDetails, editAccount, editCustomerDetails);
                // SetViewDocument receives both the ZIP and the PDF findings, together with the
                // permission flag.
                SetViewDocument(viewDocument, downloaded, isItPDF);
            }
            catch (Exception ex)
            {
                // Frame 0 of the exception's own trace is where it was thrown. The line number is
                // 0 when no symbol file is available. The label shows the translated error word
                // plus that number, and the tooltip shows the message.
                var st = new StackTrace(ex, true);
                var frame = st.GetFrame(0);
                int line = frame.GetFileLineNumber();
                UxLabelDocName.Text = Translations.Common.Error + " " + line;
                UxLabelDocName.ToolTip = ex.Message;
            }
        }

        /// <summary>
        /// Resolves a caption for one of the six custom options in three steps. It uses the name
        /// stored on the order detail first, then the portal's element title, and finally the
        /// spaced-out key. A key outside the six cases skips the first lookup and starts from an
        /// empty string.
        /// </summary>
        private string GetCustomOptionLabel(string elementType, Guid orderDetailId)
        {
            var context = GetEfContext();
            var customOptionTitle = string.Empty;

            switch (elementType)
            {
                case "CustomDocumentOptions1":
                    // Each case reads only its own name column for the single matching order
                    // detail. FirstOrDefault returns null when no row matches.
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption1Name).FirstOrDefault();
                    break;
                case "CustomDocumentOptions2":
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption2Name).FirstOrDefault();
                    break;
                case "CustomDocumentOptions3":
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption3Name).FirstOrDefault();
                    break;
                case "CustomDocumentOptions4":
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption4Name).FirstOrDefault();
                    break;
                case "CustomDocumentOptions5":
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption5Name).FirstOrDefault();
                    break;
                case "CustomDocumentOptions6":
                    customOptionTitle = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption6Name).FirstOrDefault();
                    break;
            }

            // Null and empty names are treated alike, so a blank name saved on the order detail
            // still falls back to the portal title.
            if (string.IsNullOrEmpty(customOptionTitle))
            {
                // The portal-level title is matched on both the current portal and the same key
                // string passed in, for example "CustomDocumentOptions1".
                customOptionTitle = context.ProductElementTitles.Where(pet => pet.PortalId == PortalId && pet.ElementType == elementType).Select(pet => pet.Title).FirstOrDefault();
            }

            if (string.IsNullOrEmpty(customOptionTitle))
            {
                // Last fallback, so the method always returns a non-empty caption built from the
                // key.
                customOptionTitle = AddSpaces(elementType);
            }

            return customOptionTitle;
        }

        private string AddSpaces(string elementType)
        {
            // The zero-width lookarounds insert a space between a lowercase and an uppercase
            // letter without removing any characters. For example, "CustomDocumentOptions1"
            // becomes "Custom Document Options1". No space goes before the digit, because the
            // lookahead only matches uppercase letters.
            var elementSpaced = System.Text.RegularExpressions.Regex.Replace(elementType, "(?<=[a-z])(?=[A-Z])", " ");
            return elementSpaced;
        }
    }
}
