/*
 * Prepares the live orders page and fills its details panel from an order line's job ticket.
 * Page_Load sets the shared EF context on every request, and on the first request it stores the
 * portal id in a hidden field and fills the session-held option lists in Global through
 * PopulateMediaOptions. PopulateOrderDetailsPanel runs on a later postback and reads back that
 * hidden field and those session lists, so it depends on the first request having run in the same
 * session. It also sets isPdfFile and isZipFile from the document's extension.
 * PopulateCustomOption picks a drop-down or a text box for each custom option.
 */
using System;
using System.Linq;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>
    /// The start of the live orders page and the filling of its details panel: the EF context, the
    /// portal hidden field, the status and option lists, and the panel's controls that Save, Change
    /// and RecordAsPrinted read back.
    /// </summary>
    public partial class Admin_Orders : ManagerBasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // The context is set on every request, postbacks included, because
            // PopulateOrderDetailsPanel and the configuration reads below all query through it.
            context = base.GetEfContext();

            if (!IsPostBack)
            {
                Guid portalId = GetPortalId();
                // Later postbacks read this field back (PopulateOrderDetailsPanel parses it with
                // new Guid), so it has to be filled on the first request.
                HiddenFieldPortalId.Value = portalId.ToString();
                PopulateStatuses(portalId);
                // The lists land in the user's session through Global's InSession properties. If
                // the session no longer holds them, each property returns a new empty list.
                PopulateMediaOptions(portalId, context);
                // The first view is the latest orders (the "latest 100" shortcut).
                HiddenFieldGridDataSouce.Value = "All";
                // The panel stays hidden until an order line is opened from the grid.
                PanelDetails.Visible = false;
                Translate();
                Zalrivex.Skyline.Report.DataLayer.Reports.BindDatePeriodsToDropDown(ReportPeriodDropDown);

                // The export separators, in the order whose index the export saves.
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.Comma, "Comma"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.Semicolon, "Semicolon"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.Tab, "Tab"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.Colon, "Colon"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.NewLine, "NewLine"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.VerticalBar, "VerticalBar"));

                // The export choices saved by the last export (ExportCSVButton_Click).
                bool quotes;
                // A missing or unparseable setting leaves the checkbox as the markup sets it.
                if (bool.TryParse(ConfigHelper.GetConfigString("LiveOrders.ExportQuotes", PortalId, context), out quotes))
                    UxCheckBoxQuotes.Checked = quotes;
                int separator;
                // The stored value is an index into the six items added above. For example, "2"
                // selects Tab, while "6" or "-1" fails the range check and the selection is left
                // unchanged.
                if (int.TryParse(ConfigHelper.GetConfigString("LiveOrders.ExportFormat", PortalId, context), out separator)
                    && separator >= 0 && separator < UxRadComboBoxSeparator.Items.Count)
                    UxRadComboBoxSeparator.SelectedIndex = separator;
            }
        }

        /// <summary>
        /// Fills the details panel with the job ticket of the order line opened from the grid.
        /// </summary>
        private void PopulateOrderDetailsPanel(Guid orderDetailId, GridDataItem item)
        {
            OrderDetailFields ticket = PrintStationProxyHelper.GetJobTicketDetails(orderDetailId, context);

            UxTextboxOrderDetailId.Text = orderDetailId.ToString();
            UxLabelDocName.Text = GetGridValue(item, "DocumentName");
            UxLabelDocName.ToolTip = string.Empty;
            UxLabelProduct.Text = GetGridValue(item, "Product");

            // The download link is shown by permission for PDF and zip documents only.
            Guid documentId = GetDocumentId(orderDetailId, context);
            // The final extension wins over the original one. When both are null, the empty string
            // keeps the comparisons below from throwing.
            string extension = context.Documents.Where(d => d.DocumentId == documentId).Select(d => d.FinalExtension ?? d.OriginalExtension).FirstOrDefault() ?? string.Empty;
            // ".PDF" becomes "pdf" after TrimStart and ToLower, so the comparison ignores the dot
            // and the case.
            isPdfFile = extension.TrimStart('.').ToLower() == "pdf";
            isZipFile = extension.TrimStart('.').ToLower() == "zip";

            // Details
            UxTextBoxAccountCode.Text = ticket.AccountCode;
            UxTextBoxAccountName.Text = ticket.AccountCodeName;
            UxTextBoxAccountDesc.Text = ticket.AccountCodeDescription;
            // Missing page and copy counts are shown as 0.
            UxTextBoxPages.Text = (ticket.PrintedPages ?? 0).ToString();
            UxTextBoxCopies.Text = (ticket.RequestedCopies ?? 0).ToString();
            // The price is written with en-GB formatting whatever culture the request runs in, so
            // 12.5 appears as "12.5" even for a visitor whose language uses a decimal comma.
            UxTextBoxPrice.Text = ticket.Price.ToString(new System.Globalization.CultureInfo("en-GB"));
            RequiredDate.SelectedDate = ticket.DateRequired;
            // "g" gives the culture's short date and time. When there is no required date, the
            // input is blanked.
            RequiredDateInput.Text = ticket.DateRequired.HasValue ? ticket.DateRequired.Value.ToString("g") : string.Empty;
            UxDocumentUserNotes.Text = ticket.DocumentUserNotes;
            UxChangeNotes.Text = ticket.ChangeNotes;

            // These lists come from the session, filled by PopulateMediaOptions on the page's
            // first request.
            PopulateDownList(UxDropDownListBinding, ticket.BindingType, Global.BindingOptions);
            PopulateDownList(UxDropDownPriority, ticket.Priority, Global.PriorityOptions);
            PopulateDownList(UxDropDownDelivery, ticket.DeliveryMethod, Global.DeliveryMethods);
            PopulateDownList(UxDropDownScaling, ticket.Scaling, Global.Scaling);
            PopulateDownList(UxDropDownFolding, ticket.FoldingType, Global.FoldingOptions);
            PopulateDownList(UxDropDownHolePunching, ticket.HolePunchingType, Global.HolePunchOptions);
            PopulateDownList(UxDropDownStapling, ticket.StaplingType, Global.StaplingOptions);

            // Printing: paper, sides, colour and laminating of the body and both covers.
            PopulatePaperList(UxDropDownBodyPaper, ticket.BodyPaperName, Global.PaperList);
            PopulatePaperList(UxDropDownFrontPaper, ticket.FrontCoverPaperName, Global.PaperList);
            PopulatePaperList(UxDropDownBackPaper, ticket.BackCoverPaperName, Global.PaperList);
            PopulateDownList(UxDropDownBodyPrintedSides, ticket.BodyPrintedSidesType, Global.PrintedSides);
            PopulateDownList(UxDropDownFrontPrintedSides, ticket.FrontCoverPrintedSidesType, Global.PrintedSides);
            PopulateDownList(UxDropDownBackPrintedSides, ticket.BackCoverPrintedSidesType, Global.PrintedSides);
            PopulateDownList(UxDropDownBodyColour, ticket.BodyPrinterType, Global.PrinterTypes);
            PopulateDownList(UxDropDownFrontColour, ticket.FrontCoverPrinterType, Global.PrinterTypes);
            PopulateDownList(UxDropDownBackColour, ticket.BackCoverPrinterType, Global.PrinterTypes);
            // Laminated flags are stored as text: only "true", in any case, ticks the box, and
            // null or any other value leaves it unticked.
            UxDocumentLaminated.Checked = string.Equals(ticket.BodyLaminated, "true", StringComparison.OrdinalIgnoreCase);
            UxFrontLaminated.Checked = string.Equals(ticket.FrontCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);
            UxBackLamiated.Checked = string.Equals(ticket.BackCoverLaminated, "true", StringComparison.OrdinalIgnoreCase);
            UxLabelDocument.Text = ticket.BodyPaperName;
            UxLabelFrontCover.Text = ticket.FrontCoverPaperName;
            UxLabelBackCover.Text = ticket.BackCoverPaperName;

            // The number up of each paper is kept for the price recalculation.
            Guid? portalId = new Guid(HiddenFieldPortalId.Value);
            // Only the global row (PortalId null) is checked, with the key compared in lower case.
            // When its value is "true" in any case, the paper details are looked up with a null
            // portal id instead of this portal's id.
            string useDefault = context.Configurations.Where(c => c.Key.ToLower() == "formscreator.usedefault" && c.PortalId == null).Select(c => c.Value).FirstOrDefault();
            if (useDefault != null && useDefault.ToLower() == "true")
            {
                portalId = null;
            }
            // Each paper's number up is kept in a hidden field so that the price recalculation can
            // use it later.
            HiddenFieldBodyNup.Value = PrintStationProxyHelper.GetPaperDetails(portalId, context, ticket.BodyPaperName).NumUp;
            HiddenFieldFrontCoverNup.Value = PrintStationProxyHelper.GetPaperDetails(portalId, context, ticket.FrontCoverPaperName).NumUp;
            HiddenFieldBackCoverNup.Value = PrintStationProxyHelper.GetPaperDetails(portalId, context, ticket.BackCoverPaperName).NumUp;

            // Custom options: a drop-down where the option has a list, free text otherwise.
            PopulateCustomOption(UxDropDownCustomOption1, UxTextboxCustomOption1, "CustomDocumentOptions1", ticket.CustomOption1, Global.CustomDocumentOptions1, orderDetailId);
            PopulateCustomOption(UxDropDownCustomOption2, UxTextboxCustomOption2, "CustomDocumentOptions2", ticket.CustomOption2, Global.CustomDocumentOptions2, orderDetailId);
            PopulateCustomOption(UxDropDownCustomOption3, UxTextboxCustomOption3, "CustomDocumentOptions3", ticket.CustomOption3, Global.CustomDocumentOptions3, orderDetailId);
            PopulateCustomOption(UxDropDownCustomOption4, UxTextboxCustomOption4, "CustomDocumentOptions4", ticket.CustomOption4, Global.CustomDocumentOptions4, orderDetailId);
            PopulateCustomOption(UxDropDownCustomOption5, UxTextboxCustomOption5, "CustomDocumentOptions5", ticket.CustomOption5, Global.CustomDocumentOptions5, orderDetailId);
            PopulateCustomOption(UxDropDownCustomOption6, UxTextboxCustomOption6, "CustomDocumentOptions6", ticket.CustomOption6, Global.CustomDocumentOptions6, orderDetailId);

            // Customer details
            UxNamePrefix.Text = ticket.NamePrefix;
            UxFirstName.Text = ticket.FirstName;
            UxFamilyName.Text = ticket.FamilyName;
            UxEmailAddress.Text = ticket.EmailAddress;
            UxPhoneNumber.Text = ticket.PhoneNumber;
            UxOrganisationName.Text = ticket.OrganisationName;
            UxStreet.Text = ticket.Street;
            UxCity.Text = ticket.City;
            UxRegion.Text = ticket.Region;
            UxPostCode.Text = ticket.PostCode;

            // Printing history
            PrintingTable.DataSource = LoadPrinting(orderDetailId);
            // Binding here fills the printing history table for the opened order line.
            PrintingTable.DataBind();

            // The page is for managers only (ManagerBasePage), so the panel is editable.
            SetEditCustomerInformation(true);
            // isZipFile, set above from the document's extension, is passed on together with the
            // edit flag.
            SetEditPrintingDetails(true, isZipFile);
            SetEditAccountInformation(true);
            SetRecalculatePrice(true);
            SetSaveDetails(true);
            SetViewDocument(true);
        }

        /// <summary>
        /// hasList is false when the list is null or empty, which is also the case when the session
        /// has lost it. For example, with an empty list and a ticket value of "Blue", the drop-down
        /// is hidden and the visible text box shows "Blue". With a filled list, the drop-down shows
        /// the value and the text box is emptied and hidden. The label, looked up per element type
        /// and order line, becomes both the drop-down's tooltip and the text box's label.
        /// </summary>
        private void PopulateCustomOption(RadDropDownList dropdown, RadTextBox textbox, string elementType, string value, System.Collections.Generic.List<ProductElement> options, Guid orderDetailId)
        {
            bool hasList = options != null && options.Count > 0;
            string label = GetCustomOptionLabel(elementType, orderDetailId);
            // Without a list, the drop-down gets a null value and a null list rather than the
            // ticket value.
            PopulateDownList(dropdown, hasList ? value : null, hasList ? options : null);
            dropdown.ToolTip = label;
            dropdown.Visible = hasList;
            textbox.Label = label;
            // The hidden text box is cleared, so it doesn't keep text from an order line opened
            // earlier.
            textbox.Text = hasList ? string.Empty : value;
            textbox.Visible = !hasList;
        }
    }
}
