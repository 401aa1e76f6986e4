/*
 * Fills the approval panel for one order line. It picks a preview image and a download link from
 * the files found in the configured document folder, then copies the job ticket details into
 * labels, textboxes, dropdowns and checkboxes. Portal configuration flags decide which edit and
 * view areas are enabled. The flags gathered while checking files feed the final Set calls, so the
 * file checks must run first. Each custom option label comes from the order line, then from the
 * portal's element titles, and finally from its own key split into words.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Translations;
using Language = Zalrivex.Skyline.Translations.Common;

namespace Zalrivex.Skyline.Web.Pages
{
  public partial class Approval : BasePage, IRequiresSessionState
  {

    /// <summary>
    /// Everything runs inside one try block, so a failure at any step skips the steps after it,
    /// including the history binding and the Set calls, and shows an error label instead.
    /// </summary>
    private void PopulateOrderDetailsPanel(Guid orderDetailId, GridDataItem item)
    {
      try
      {
        // These flags record what the file checks found, and they are passed to
        // SetEditPrintingDetails and SetViewDocument at the end.
        bool hasZip = false, hasPdf = false, hasError = false;
        var documentId = GetDocumentId(orderDetailId, GetEfContext());
        // This default stays in place when a document id exists but neither a thumbnail nor a zip
        // is found in its folder.
        var imageUrl = "~/images/document-missing.png";
        // An empty Guid from GetDocumentId means no document is linked, so the download link is
        // hidden and hasError is set.
        if (documentId == Guid.Empty)
        {
          imageUrl = "~/images/paper-stack.png";
          DownloadPDF.Visible = false;
          hasError = true;
        }
        else
        {

          ConfigManager conf = new ConfigManager(PortalId);
          conf.updateproperties();
          // Each document has its own folder, named with the Guid's default hyphenated text form.
          var path = Path.Combine(conf.Document.Directory, documentId.ToString());

          /*Check if PDF thumnail exists*/
          var pathToJpeg = Path.Combine(path, "00001.jpg");
          // The first-page thumbnail is used as the preview only when it is present on disk.
          if (File.Exists(pathToJpeg))
          {
            imageUrl = "~/Documents/" + documentId + "/00001.jpg";
          }

          /*Check is PDF exists and add  button to open it in new window*/
          var pathToPdf = Path.Combine(path, documentId + ".pdf");
          if (File.Exists(pathToPdf))
          {
            DownloadPDF.ImageUrl = "~/images/pdf-download-16.png";
            DownloadPDF.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + documentId;
            hasPdf = true;
          }

          /*Check if zip and replace the icon*/
          var pathToZip = Path.Combine(path, documentId + ".zip");
          // The zip check runs after the PDF check, so when both files exist the zip icon, link
          // and large preview replace the PDF ones, although hasPdf stays true.
          if (File.Exists(pathToZip))
          {
            DownloadPDF.ImageUrl = "~/images/doctypes/zip.gif";
            DownloadPDF.NavigateUrl = "../FileTypes/ZIP.aspx?docid=" + documentId;
            imageUrl = @"~/images/zipbig.png";
            hasZip = true;
          }
        }
        ImagePreview.ImageUrl = imageUrl;

        var document = ReplaceHtmlCode(GetGridValue(item, "DocumentName"));
        UxLabelDocName.Text = document;
        UxLabelDocName.ToolTip = document;
        var product = ReplaceHtmlCode(GetGridValue(item, "Product"));
        UxLabelProduct.Text = product;
        UxLabelProduct.ToolTip = product;

        // The fallback covers only a missing (null) setting; an empty string passes through and is
        // caught by the IsNullOrEmpty test below.
        var messageToApprovers = ConfigHelper.GetConfigString("Approvers.MessageToApprovers", PortalId, GetEfContext()) ?? Website.ApprovalEmptyText;
        // Environment.NewLine is replaced before bare "\n", so on Windows "A\r\nB\nC" becomes
        // "A<br/>B<br/>C" with one break per line ending.
        messageToApprovers = messageToApprovers.Replace(System.Environment.NewLine, "<br/>");
        messageToApprovers = messageToApprovers.Replace("\n", "<br/>");
        UxLabelApprovalTitle.Text = string.IsNullOrEmpty(messageToApprovers) ? Website.ApprovalEmptyText : messageToApprovers;

        var details = PrintStationProxyHelper.GetJobTicketDetails(orderDetailId, GetEfContext());

        // Both pickers are cleared first, so a date shown for an earlier row does not remain when
        // this row has none.
        RequiredDate.SelectedDate = null;
        RequiredDateInput.SelectedDate = null;
        if (details.DateRequired.HasValue)
        {
          // Going through the short date string drops the time of day, so a value at 15:30 becomes
          // midnight of the same day; both formatting and parsing use the current culture.
          var dateRequired = details.DateRequired.Value.ToShortDateString();
          var date = DateTime.Parse(dateRequired);
          RequiredDate.SelectedDate = date;
          RequiredDateInput.SelectedDate = date;
        }

        UxTextBoxPages.Text = GetGridValue(item, "Pages");
        UxTextBoxCopies.Text = GetGridValue(item, "Copies");
        UxTextBoxAccountCode.Text = details.AccountCode;
        UxTextBoxAccountName.Text = details.AccountCodeName;
        UxTextBoxAccountDesc.Text = details.AccountCodeDescription;
        // With en-GB the price always uses a period as the decimal separator, so 12.5 shows as
        // "12.5" whatever the server culture is.
        var fr = new CultureInfo("en-GB");
        UxTextBoxPrice.Text = details.Price.ToString(fr);

        UxDocumentUserNotes.Text = ReplaceHtmlCode(details.DocumentUserNotes);
        UxChangeNotes.Text = ReplaceHtmlCode(details.ChangeNotes);

        UxNamePrefix.Text = ReplaceHtmlCode(details.NamePrefix);
        UxFirstName.Text = ReplaceHtmlCode(details.FirstName);
        UxFamilyName.Text = ReplaceHtmlCode(details.FamilyName);
        UxEmailAddress.Text = ReplaceHtmlCode(details.EmailAddress);
        UxPhoneNumber.Text = ReplaceHtmlCode(details.PhoneNumber);
        UxOrganisationName.Text = ReplaceHtmlCode(details.OrganisationName);
        UxStreet.Text = ReplaceHtmlCode(details.Street);
        UxCity.Text = ReplaceHtmlCode(details.City);
        UxRegion.Text = ReplaceHtmlCode(details.Region);
        UxPostCode.Text = ReplaceHtmlCode(details.PostCode);

        // The populate helpers return the control, which is assigned back to the same field.
        UxDropDownBodyPaper = PopulatePaperList(UxDropDownBodyPaper, details.BodyPaperName, Global.PaperList);
        UxDropDownFrontPaper = PopulatePaperList(UxDropDownFrontPaper, details.FrontCoverPaperName, Global.PaperList);
        UxDropDownBackPaper = PopulatePaperList(UxDropDownBackPaper, details.BackCoverPaperName, Global.PaperList);

        UxDropDownListBinding = PopulateDownList(UxDropDownListBinding, details.BindingType, Global.BindingOptions);
        UxDropDownBodyPrintedSides = PopulateDownList(UxDropDownBodyPrintedSides, details.BodyPrintedSidesType, Global.PrintedSides);

        UxDropDownBodyColour = PopulateDownList(UxDropDownBodyColour, details.BodyPrinterType, Global.PrinterTypes);
        // The laminated flags are compared as text without regard to case, so only "true" in any
        // casing ticks the box; a null value leaves it unticked.
        UxDocumentLaminated.Checked = string.Equals(details.BodyLaminated, "true", StringComparison.OrdinalIgnoreCase);

        UxDropDownFrontPrintedSides = PopulateDownList(UxDropDownFrontPrintedSides, details.FrontCoverPrintedSidesType, Global.PrintedSides);
        UxDropDownFrontColour = PopulateDownList(UxDropDownFrontColour, details.FrontCoverPrinterType, Global.PrinterTypes);
        UxFrontLaminated.Checked = string.Equals(details.FrontCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);

        UxDropDownBackPrintedSides = PopulateDownList(UxDropDownBackPrintedSides, details.BackCoverPrintedSidesType, Global.PrintedSides);
        UxDropDownBackColour = PopulateDownList(UxDropDownBackColour, details.BackCoverPrinterType, Global.PrinterTypes);
        UxBackLamiated.Checked = string.Equals(details.BackCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);

        UxDropDownPriority = PopulateDownList(UxDropDownPriority, details.Priority, Global.PriorityOptions);
        UxDropDownDelivery = PopulateDownList(UxDropDownDelivery, details.DeliveryMethod, Global.DeliveryMethods);
        UxDropDownScaling = PopulateDownList(UxDropDownScaling, details.Scaling, Global.Scaling);

        UxDropDownFolding = PopulateDownList(UxDropDownFolding, details.FoldingType, Global.FoldingOptions);
        UxDropDownHolePunching = PopulateDownList(UxDropDownHolePunching, details.HolePunchingType, Global.HolePunchOptions);
        UxDropDownStapling = PopulateDownList(UxDropDownStapling, details.StaplingType, Global.StaplingOptions);


        // When the portal defines choices for an option, a dropdown preselected with the saved
        // value is shown; otherwise a free-text box holds the saved value.
        UxLabelCustomDocumentOption1.Text = GetCustomOptionLabel("CustomDocumentOptions1", orderDetailId);
        if (Global.CustomDocumentOptions1.Any())
        {
          UxDropDownCustomOption1.Visible = true;
          UxTextboxCustomOption1.Visible = false;
          UxDropDownCustomOption1 = PopulateDownList(UxDropDownCustomOption1, details.CustomOption1, Global.CustomDocumentOptions1);
        }
        else
        {
          UxTextboxCustomOption1.Visible = true;
          UxTextboxCustomOption1.Text = details.CustomOption1;
        }

        UxLabelCustomDocumentOption2.Text = GetCustomOptionLabel("CustomDocumentOptions2", orderDetailId);
        if (Global.CustomDocumentOptions2.Any())
        {
          UxDropDownCustomOption2.Visible = true;
          UxTextboxCustomOption2.Visible = false;
          UxDropDownCustomOption2 = PopulateDownList(UxDropDownCustomOption2, details.CustomOption2, Global.CustomDocumentOptions2);
        }
        else
        {
          UxTextboxCustomOption2.Visible = true;
          UxTextboxCustomOption2.Text = details.CustomOption2;
        }

        UxLabelCustomDocumentOption3.Text = GetCustomOptionLabel("CustomDocumentOptions3", orderDetailId);
        if (Global.CustomDocumentOptions3.Any())
        {
          UxDropDownCustomOption3.Visible = true;
          UxTextboxCustomOption3.Visible = false;
          UxDropDownCustomOption3 = PopulateDownList(UxDropDownCustomOption3, details.CustomOption3, Global.CustomDocumentOptions3);
        }
        else
        {
          UxTextboxCustomOption3.Visible = true;
          UxTextboxCustomOption3.Text = details.CustomOption3;
        }

        UxLabelCustomDocumentOption4.Text = GetCustomOptionLabel("CustomDocumentOptions4", orderDetailId);
        if (Global.CustomDocumentOptions4.Any())
        {
          UxDropDownCustomOption4.Visible = true;
          UxTextboxCustomOption4.Visible = false;
          UxDropDownCustomOption4 = PopulateDownList(UxDropDownCustomOption4, details.CustomOption4, Global.CustomDocumentOptions4);
        }
        else
        {
          UxTextboxCustomOption4.Visible = true;
          UxTextboxCustomOption4.Text = details.CustomOption4;
        }

        UxLabelCustomDocumentOption5.Text = GetCustomOptionLabel("CustomDocumentOptions5", orderDetailId);
        if (Global.CustomDocumentOptions5.Any())
        {
          UxDropDownCustomOption5.Visible = true;
          UxTextboxCustomOption5.Visible = false;
          UxDropDownCustomOption5 = PopulateDownList(UxDropDownCustomOption5, details.CustomOption5, Global.CustomDocumentOptions5);
        }
        else
        {
          UxTextboxCustomOption5.Visible = true;
          UxTextboxCustomOption5.Text = details.CustomOption5;
        }

        UxLabelCustomDocumentOption6.Text = GetCustomOptionLabel("CustomDocumentOptions6", orderDetailId);
        if (Global.CustomDocumentOptions6.Any())
        {
          UxDropDownCustomOption6.Visible = true;
          UxTextboxCustomOption6.Visible = false;
          UxDropDownCustomOption6 = PopulateDownList(UxDropDownCustomOption6, details.CustomOption6, Global.CustomDocumentOptions6);
        }
        else
        {
          UxTextboxCustomOption6.Visible = true;
          UxTextboxCustomOption6.Text = details.CustomOption6;
        }

        // A missing key means the edit is not allowed. Any value other than true or false in any
        // casing makes bool.Parse throw, which sends control to the catch block.
        var editPrintingOptions = ConfigHelper.GetConfigString("Approvers.EditPrintingDetails", PortalId, GetEfContext());
        var canEditPrintingOptions = (editPrintingOptions != null) && bool.Parse(editPrintingOptions);

        var editAccountInformation = ConfigHelper.GetConfigString("Approvers.EditAccount", PortalId, GetEfContext());
        var canEditAccountInformation = (editAccountInformation != null) && bool.Parse(editAccountInformation);

        var editDocumentPrice = ConfigHelper.GetConfigString("Approvers.RecalculatePrice", PortalId, GetEfContext());
        var canEditDocumentPrice = (editDocumentPrice != null) && bool.Parse(editDocumentPrice);

        var editCustomerDetails = ConfigHelper.GetConfigString("Approvers.EditCustomerDetails", PortalId, GetEfContext());
        var canEditCustomerDetails = (editCustomerDetails != null) && bool.Parse(editCustomerDetails);

        // Unlike the edit flags, a missing key here means the document may be viewed.
        var canDownloadPdf = ConfigHelper.GetConfigString("Approvers.DownloadPdf", PortalId, GetEfContext());
        var viewDocumentFile = (canDownloadPdf == null) || bool.Parse(canDownloadPdf);

        var history = LoadHistory(orderDetailId);
        History.DataSource = history;
        History.Rebind();

        // The printing-details state also depends on whether the document is a zip or missing, as
        // found by the file checks.
        SetEditPrintingDetails(canEditPrintingOptions, hasZip, hasError);
        SetEditAccountInformation(canEditAccountInformation);
        SetEditCustomerInformation(canEditCustomerDetails);
        SetRecalculatePrice(canEditDocumentPrice);

        // Saving depends on the three edit flags only; the price-recalculation flag is not passed.
        SetSaveDetails(canEditPrintingOptions, canEditAccountInformation, canEditCustomerDetails);
        SetViewDocument(viewDocumentFile, hasZip, hasPdf);
      }
      catch (Exception ex)
      {
        // Frame 0 is where the exception was thrown. Its line number is 0 when no symbol file is
        // available, and ex.Message is kept in the tooltip.
        StackTrace st = new StackTrace(ex, true);
        StackFrame frame = st.GetFrame(0);
        var lineNumber = frame.GetFileLineNumber();
        UxLabelDocName.Text = Language.Error + " " + lineNumber;
        UxLabelDocName.ToolTip = ex.Message;
      }
    }

    /// <summary>
    /// The label is found through three fallbacks: the name stored on the order line, then the
    /// portal's title for this element type, then the key itself with spaces added.
    /// </summary>
    private string GetCustomOptionLabel(string elementType, Guid orderDetailId)
    {
      var context = GetEfContext();
      var label = string.Empty;

      // An element type not listed below leaves the label empty, so it moves straight on to the
      // fallbacks.
      switch (elementType)
      {
        case "CustomDocumentOptions1":
          // FirstOrDefault yields null when no order line has this id, which the IsNullOrEmpty
          // check below treats as having no label.
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption1Name).FirstOrDefault();
          break;
        case "CustomDocumentOptions2":
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption2Name).FirstOrDefault();
          break;
        case "CustomDocumentOptions3":
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption3Name).FirstOrDefault();
          break;
        case "CustomDocumentOptions4":
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption4Name).FirstOrDefault();
          break;
        case "CustomDocumentOptions5":
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption5Name).FirstOrDefault();
          break;
        case "CustomDocumentOptions6":
          label = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.CustomDocumentOption6Name).FirstOrDefault();
          break;
      }

      if (string.IsNullOrEmpty(label))
      {
        // The title lookup is scoped to the current portal, and if several rows match, the first
        // one the query returns is used.
        label = context.ProductElementTitles
          .Where(pet => pet.PortalId == PortalId && pet.ElementType == elementType)
          .Select(pet => pet.Title)
          .FirstOrDefault();
      }

      if (string.IsNullOrEmpty(label))
      {
        label = AddSpaces(elementType);
      }

      return label;

    }

    private string AddSpaces(string elementType)
    {
      // A space goes between each lowercase letter and the uppercase letter after it, so
      // "CustomDocumentOptions1" becomes "Custom Document Options1", with the digit left joined.
      var label = Regex.Replace(elementType, "(?<=[a-z])(?=[A-Z])", " ");

      return label;
    }

  }
}
