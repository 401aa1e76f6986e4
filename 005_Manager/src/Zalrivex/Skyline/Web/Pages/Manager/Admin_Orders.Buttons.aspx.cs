/*
 * Handles the buttons and events of the orders admin page. Most handlers write a mode string
 * ("All", "Duplicates", "Missing", "Printed", "Search") into HiddenFieldGridDataSouce, hide
 * PanelDetails and call RadGrid1.Rebind, so the grid reloads while that mode is in place. The CSV
 * export fills any unset date range from the portal's current time and builds a file title. It
 * saves the quote and separator choices to per-portal config, hides action columns and streams the
 * grid as CSV. Other handlers act on the order details panel: one removes checked printed-tracking
 * rows and another prices a job from the panel's dropdowns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Linq.Expressions;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Security;
using Telerik.Web.UI;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.BusinessLayer;
using System.Reflection;
using Zalrivex.Skyline.Web.Helpers;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage
    {
        static bool isZipFile = false;
        static bool isPdfFile = false;
        /// <summary>
        /// Static, so one value is shared by every instance of the page in the application domain;
        /// each export click overwrites it before it becomes the file name.
        /// </summary>
        static string ExportTitle = "Orders Export";

        protected void ExportCSVButton_Click(object sender, EventArgs e)
        {
            // With no rows in the grid the export stops here, before any dates are defaulted or
            // config is saved.
            if (RadGrid1.MasterTableView.Items.Count == 0) return;
            
            // The portal's local time, not the server clock, supplies the default report range
            // below.
            var currentTime = DocumentManager.LocalDateTime(this.PortalId, base.GetEfContext());
            
            // An unset start date becomes midnight at the start of the portal's current day.
            if (FromDate == DateTime.MinValue)
                FromDate = currentTime.Date;

            string URL;

            // An unset end date becomes the last second of the portal's current day: at 14:30 the
            // date is today 00:00, plus one day gives tomorrow 00:00, minus one second gives today
            // 23:59:59.
            if (ToDate == DateTime.MinValue)
            {
                var dtToDate = currentTime.Date;
                dtToDate = dtToDate.AddDays(1);
                ToDate = dtToDate.AddSeconds(-1);
            }

            // The "All" mode, set by the show-100 button, gets a latest-orders title dated with
            // DateTime.Today; the other modes are titled from the status combo box.
            if (HiddenFieldGridDataSouce.Value == "All")
            {
                ExportTitle = Zalrivex.Skyline.Translations.Website.Latest100Orders + " - " + DateTime.Today.Date.ToShortDateString();
            }
            else
            {
                // When the report period is "show all", the dates are left out of the title,
                // because the range would not describe the data.
                if (ReportPeriodDropDown.Text == Zalrivex.Skyline.Translations.Website.ShowAll)
                {
                    ExportTitle = this.UxComboBoxStatus.Text;
                }
                else
                {
                    ExportTitle = this.UxComboBoxStatus.Text + " " + FromDate.ToShortDateString() + " - " + ToDate.ToShortDateString();

                }
            }



            // The quote choice is stored as "True" or "False". The separator is stored as its
            // selected index, not its value, under the portal's LiveOrders export keys.
            bool useQuotes = this.UxCheckBoxQuotes.Checked;
            URL = useQuotes.ToString();
            ConfigHelper.SaveConfigString("LiveOrders.ExportQuotes", URL, this.PortalId, base.GetEfContext());

            int delimiterIndex = this.UxRadComboBoxSeparator.SelectedIndex;
            URL = delimiterIndex.ToString();
            ConfigHelper.SaveConfigString("LiveOrders.ExportFormat", URL, this.PortalId, base.GetEfContext());
            // ExportOnlyData drops grid formatting and controls. IgnorePaging exports every row,
            // not only the current page.
            RadGrid1.ExportSettings.OpenInNewWindow = true;
            RadGrid1.ExportSettings.FileName = ExportTitle;
            RadGrid1.ExportSettings.ExportOnlyData = true;
            RadGrid1.ExportSettings.IgnorePaging = true;
            // The selection, edit, view, printed-icon and delete columns are UI only, so they are
            // hidden before the export is written.
            RadGrid1.MasterTableView.GetColumn("ClientSelectColumn").Visible = false;
            RadGrid1.MasterTableView.GetColumn("EditRecord").Visible = false;
            RadGrid1.MasterTableView.GetColumn("View").Visible = false;
            RadGrid1.MasterTableView.GetColumn("PrintedIcon").Visible = false;
            RadGrid1.MasterTableView.GetColumn("DeleteRecord").Visible = false;

            // NewLine is also the fallback, so any separator value not matched below exports with
            // new-line delimiters.
            GridCsvDelimiter delimiterValue = GridCsvDelimiter.NewLine;
            var delimiterValue1 = UxRadComboBoxSeparator.SelectedValue;
            switch (delimiterValue1)
            {
                case "Comma":
                    delimiterValue = GridCsvDelimiter.Comma;
                    break;
                case "Semicolon":
                    delimiterValue = GridCsvDelimiter.Semicolon;
                    break;
                case "Tab":
                    delimiterValue = GridCsvDelimiter.Tab;
                    break;
                case "Colon":
                    delimiterValue = GridCsvDelimiter.Colon;
                    break;
                case "NewLine":
                    delimiterValue = GridCsvDelimiter.NewLine;
                    break;
                case "VerticalBar":
                    delimiterValue = GridCsvDelimiter.VerticalBar;
                    break;

                default:
                    break;
            }
            RadGrid1.ExportSettings.Csv.ColumnDelimiter = delimiterValue;


            RadGrid1.ExportSettings.Csv.EncloseDataWithQuotes = UxCheckBoxQuotes.Checked;
            // Writes the CSV into the response using the settings above; the file opens in a new
            // window.
            RadGrid1.MasterTableView.ExportToCSV();
        }

        /// <summary>
        /// Loads the printed-tracking rows for one order detail and projects them into
        /// PrintingHistoryFields; it returns an empty list when none match. The names cross: the
        /// entity's TotalPages fills PrintedPages, and its PrintedPages fills TotalPrintedPages.
        /// </summary>
        private List<PrintingHistoryFields> LoadPrinting(Guid orderDetailId)
        {
            var printedRecords = context.PrintedTrackings.Where(pt => pt.OrderDetailId == orderDetailId);
            return printedRecords
                .Select(pt => new PrintingHistoryFields
                {
                    DateRequired = pt.DateRequired,
                    DatePrinted = pt.DatePrinted,
                    PrinterName = pt.PrinterName,
                    ProductName = pt.ProductName,
                    PrintedPages = pt.TotalPages,
                    PrintedCopies = pt.PrintedCopies,
                    TotalPrintedPages = pt.PrintedPages,
                    PrintedSides = pt.PrintedSides,
                    Price = pt.Price,
                    PrintedId = pt.PrintedId
                }).ToList();
        }

        /// <summary>
        /// Rebuilds the value from its parts with zero milliseconds, so 10:15:30.789 becomes
        /// 10:15:30.000. Ticks below a millisecond are dropped, and the constructor yields
        /// DateTimeKind.Unspecified whatever the input's Kind was.
        /// </summary>
        public DateTime TrimMilliseconds(DateTime dt)
        {
            // Creating a new DateTime object without milliseconds
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);
        }

        protected void UxButtonShow100_Click(object sender, EventArgs e)
        {
            HiddenFieldGridDataSouce.Value = "All";
            PanelDetails.Visible = false;
            RadGrid1.Rebind();
        }

        /// <summary>
        /// Removes the printed-tracking record of each checked row in PrintingTable. Rows with an
        /// empty or non-Guid PrintedId are skipped without error. A failed removal does not stop
        /// the loop; it only clears the success flag. With nothing checked the flag stays true and
        /// the grid simply rebinds.
        /// </summary>
        protected void UxButtonNotPrinted_Click(object sender, EventArgs e)
        {
            var printWasDeleted = true;
            foreach (GridDataItem irow in PrintingTable.MasterTableView.Items)
            {
                var checkbox = irow.FindControl("CheckBoxPrinting") as System.Web.UI.WebControls.CheckBox;
                if (checkbox != null && checkbox.Checked)
                {
                    // The PrintedId column is hidden in the browser by PrintingTable_PreRender but
                    // still exists in the grid, so its cell text can be read here.
                    var value = ((GridEditableItem)irow)["PrintedId"].Text;
                    if (!string.IsNullOrEmpty(value))
                    {
                        Guid printId;
                        if (Guid.TryParse(value, out printId))
                        {
                            var deleted = PrintStationProxyHelper.RemoveFromPrintedTracking(context, printId);
                            if (!deleted)
                                printWasDeleted = false;
                        }
                    }
                }
            }

            // Only when every attempted removal succeeded is the details panel closed and the grid
            // refreshed; otherwise the page stays as it is and shows a browser alert.
            if (printWasDeleted)
            {
                PanelDetails.Visible = false;
                RadGrid1.Rebind();
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Error trying to delete a job from reports')", true);
            }
        }

        /// <summary>
        /// Builds a PriceFields from the details panel and asks PrintStationProxyHelper for a
        /// price. Paper names are sent as the dropdowns' display text, while the other options are
        /// sent as selected values. Laminating checkboxes are sent as the strings "True" or
        /// "False".
        /// </summary>
        protected void UxButtonCalcultePrice_Click(object sender, EventArgs e)
        {
            // Blank or non-numeric page and copy counts show a pricing error before any
            // pricing is attempted.
            int pages, copies;
            if (!int.TryParse(UxTextBoxPages.Text, out pages) || !int.TryParse(UxTextBoxCopies.Text, out copies))
            {
                UxLabelDocName.Text = "Pricing error";
                return;
            }
            var fields = new PriceFields
            {
                PortalId = HiddenFieldPortalId.Value,
                Product = UxLabelProduct.Text,
                Pages = pages,
                Copies = copies,
                //common
                FrontCoverPaperName = UxDropDownFrontPaper.SelectedText,
                FrontCoverPrintedSides = UxDropDownFrontPrintedSides.SelectedValue,
                FrontCoverPrinterColour = UxDropDownFrontColour.SelectedValue,
                FrontCoverLaminating = UxFrontLaminated.Checked ? "True" : "False",
                BackCoverPaperName = UxDropDownBackPaper.SelectedText,
                BackCoverPrintedSides = UxDropDownBackPrintedSides.SelectedValue,
                BackCoverPrinterColour = UxDropDownBackColour.SelectedValue,
                BackCoverLaminating = UxBackLamiated.Checked ? "True" : "False",
                BodyPaperName = UxDropDownBodyPaper.SelectedText,
                BodyPrintedSides = UxDropDownBodyPrintedSides.SelectedValue,
                BodyPrinterColour = UxDropDownBodyColour.SelectedValue,
                BodyLaminating = UxDocumentLaminated.Checked ? "True" : "False",
                //post production
                Binding = UxDropDownListBinding.SelectedValue,
                Stapling = UxDropDownStapling.SelectedValue,
                HolePunching = UxDropDownHolePunching.SelectedValue,
                Folding = UxDropDownFolding.SelectedValue,

                BodyNumUp = HiddenFieldBodyNup.Value,
                FrontCoverNumUp = HiddenFieldFrontCoverNup.Value,
                BackCoverNumUp = HiddenFieldBackCoverNup.Value,
                CustomDocumentOption1 = this.UxDropDownCustomOption1.SelectedValue,
                CustomDocumentOption2 = this.UxDropDownCustomOption2.SelectedValue,
                CustomDocumentOption3 = this.UxDropDownCustomOption3.SelectedValue,
                CustomDocumentOption4 = this.UxDropDownCustomOption4.SelectedValue,
                CustomDocumentOption5 = this.UxDropDownCustomOption5.SelectedValue,
                CustomDocumentOption6 = this.UxDropDownCustomOption6.SelectedValue
            };


            // The result carries an Error flag with its ErrorCause, or a TotalCost on success.
            var price = PrintStationProxyHelper.GetSimplePrice(fields, context);
            
            // Errors are shown in the document-name label, with the cause in its tooltip; the
            // price box keeps whatever text it had.
            if (price.Error)
            {
                UxLabelDocName.Text = "Pricing error";
                UxLabelDocName.ToolTip = price.ErrorCause;
                return;
            }

            UxTextBoxPrice.Text = price.TotalCost.ToString();
        }

        /// <summary>
        /// Unlike the show-100, printed and search handlers, the duplicates and missing modes also
        /// clear both date pickers and reset the report period to its first entry before rebinding.
        /// </summary>
        protected void UxButtonDuplicates_Click(object sender, EventArgs e)
        {
            HiddenFieldGridDataSouce.Value = "Duplicates";
            FromDatePicker.Clear();
            ToDatePicker.Clear();
            ReportPeriodDropDown.SelectedIndex = 0;
            PanelDetails.Visible = false;
            RadGrid1.Rebind();
        }

        protected void uxButtonMissing_Click(object sender, EventArgs e)
        {
            HiddenFieldGridDataSouce.Value = "Missing";
            FromDatePicker.Clear();
            ToDatePicker.Clear();
            ReportPeriodDropDown.SelectedIndex = 0;
            PanelDetails.Visible = false;
            RadGrid1.Rebind();
        }

        /// <summary>
        /// Display = false hides the column in the browser while it stays part of the grid, so
        /// UxButtonNotPrinted_Click can still read its cells; the null check covers a grid without
        /// that column.
        /// </summary>
        protected void PrintingTable_PreRender(object sender, EventArgs e)
        {
            var printedIdColumn = PrintingTable.MasterTableView.GetColumn("PrintedId");
            if (printedIdColumn != null)
            {
                printedIdColumn.Display = false;
            }
        }

        protected void UxButtonShowPrinted_Click(object sender, EventArgs e)
        {
            HiddenFieldGridDataSouce.Value = "Printed";
            PanelDetails.Visible = false;
            RadGrid1.Rebind();
        }

        protected void UxSearchBox_Search(object sender, SearchBoxEventArgs e)
        {
            HiddenFieldGridDataSouce.Value = "Search";
            PanelDetails.Visible = false;
            RadGrid1.Rebind();
        }

        protected void ToggleRowSelection(object sender, EventArgs e)
        {

        }

        protected void ToggleSelectedState(object sender, EventArgs e)
        {

        }
    }
}
