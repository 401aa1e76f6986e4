/*
 * Lets a manager build, run, save and export a report query through the embedded query creator
 * control and a Telerik grid. Running a report gets the query from the creator, builds a predicate
 * bucket and sorter through the report data layer, adds one grid column per selected field, loads
 * the entity collection and binds it, with Italian-only date formats applied afterwards. Saving
 * serializes the query with date placeholders and either inserts it or updates the record named by
 * the QueryID query-string value, then redirects to reports.aspx. Export writes the grid to CSV,
 * with a file name built by substituting bracketed tokens in the description. Problems are shown
 * in an error label and as browser alert scripts.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;

using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;


using Zalrivex.Skyline.Library.Printers;
using Zalrivex.Skyline.Library.Printers.Snmp;
using Zalrivex.Skyline.Library.GlobalDefenitions;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Globalization;
using ReportData = Zalrivex.Skyline.Report.DataLayer.Reports;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Session;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Library.GlobalConstants;



namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Manager_NewReport : ManagerBasePage, IRequiresSessionState
    {
        protected ImageButton ImageBack;
        protected HyperLink Backbutton;
        protected Label QueryNameLabel;
        protected Button SaveQueryButton;
        protected RadTextBox NewQueryNameTextBox;
        protected RequiredFieldValidator RFVName;
        protected Label QueryDescriptionLabel;
        protected RadTextBox NewQueryDescriptionTextBox;
        protected RequiredFieldValidator RFVDescription;
        protected Label helplink;
        protected WebControls_QueryCreator QueryCreator1;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Label ReportLabel;
        protected Label UxLabelError;
        protected Button RunQueryButton;
        protected Button ExportButton;
        protected Label UxLabelSeperator;
        protected RadComboBox UxRadComboBoxSeparator;
        protected CheckBox UxCheckBoxQuotes;
        protected Label ErrorMessageLabel;
        protected RadGrid ReportTest;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// Passed as the portal argument to bucket building, column creation and every save or
        /// update; nothing in this class assigns it after construction.
        /// </summary>
        private Guid portalId = new Guid();

        protected ProfileCommon Profile
        {
            // A direct cast, so it throws if the context profile or application instance is of
            // another type.
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Used to get all controls from the master page
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }



        /// <summary>
        /// Sets the StringEmpty label when the Date has been set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateWasSet(object sender, EventArgs e)
        {
            // Clears any validation message left from an earlier failed run.
            this.UxLabelError.Text = string.Empty;
        }

        private void ReportTest_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;
                // Only grids that contain a column with the unique name PrinterPdl are
                // reformatted; other rows pass through unchanged.
                if (e.Item.OwnerTableView.Columns.FindByUniqueNameSafe("PrinterPdl") != null)
                {
                    string datetimestring = ((GridEditableItem)item)["PrinterPdl"].Text;
                    try
                    {
                        // The cell text is parsed with the current thread culture; any parse
                        // failure falls into the catch, which blanks the cell instead of showing
                        // the raw text.
                        DateTime itemDateTime = DateTime.Parse(datetimestring);
                        // For it-IT a value at 14:07:09 on day 5 of month 3 renders as 05/03/yyyy
                        // 14.07.09, using dots as time separators; every other language uses the
                        // default ToString of the current culture.
                        if (App_Code.PreferenceHelper.GetUserLanguage().ToLower() == "it-it")
                        {
                            ((GridEditableItem)item)["PrinterPdl"].Text = itemDateTime.ToString("dd/MM/yyyy HH.mm.ss");
                        }
                        else
                        {
                            ((GridEditableItem)item)["PrinterPdl"].Text = itemDateTime.ToString();
                        }
                    }
                    catch
                    {
                        ((GridEditableItem)item)["PrinterPdl"].Text = string.Empty;

                    }
                    


                }

            }
        }



        /// <summary>
        /// Creates the UI.
        /// </summary>
        private void CreateUi()
        {

            // Sets the back link text and the required-field messages shown when the name or
            // description box is left empty.
            this.Backbutton.Text = Common.Back;
            this.RFVName.ErrorMessage = Website.PleaseEnterNameForQuery;
            this.RFVDescription.ErrorMessage = Website.PleaseEnterDescriptionForQuery;

        }


        /// <summary>
        /// Run the query when the user clicks the Run Qeury button.
        /// 1. Check if the query is valid
        /// 2. Builds a bucket and sort with the query
        /// 3. Get the Entity collection
        /// 4. Add the headings to the grid
        /// 5. Add the entity to the grid
        /// 6. Bind the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void RunQueryButton_Click(object sender, EventArgs e)
        {

            // Dynamic columns are cleared first so that each run rebuilds the grid, instead of
            // adding another copy of the same columns.
            ReportTest.Columns.Clear();
            ReportData.Query q;
            try
            {
                // Reading QueryToRun throws when the creator cannot produce a query, so any
                // exception here is reported as missing fields and the run stops.
                q = QueryCreator1.QueryToRun;
            }
            catch (Exception)
            {
                ShowMessageBox(Reports.SelectField, Reports.MissingInformation);
                ErrorMessageLabel.Visible = true;
                UxLabelError.Text = Reports.NoFieldsSelected;
                return;

            }

            // The bucket and sorter are built from the query before the field and date-range
            // checks below, but they are only used once both checks pass.
            IRelationPredicateBucket bucket = ReportData.GetBucket(q, portalId);
            SortExpression sorter = ReportData.GetSorter(q);

            ReportData.SelectCollection selected = q.Selected;

            UxLabelError.Text = string.Empty;

            // Each validation failure sets the same three outputs: an alert, a visible error label
            // and the reason text, and then returns without touching the grid data.
            if (!QueryCreator1.ReportFieldsSelected())
            {
                ErrorMessageLabel.Visible = true;
                ShowMessageBox(Reports.NoFieldsSelected, Reports.MissingInformation);
                UxLabelError.Text = Reports.NoFieldsSelected;
                return;
            }
            if (!QueryCreator1.DateRangeSet())
            {
                ShowMessageBox(Reports.SelectDateRange, Reports.MissingInformation);
                ErrorMessageLabel.Visible = true;
                UxLabelError.Text = Reports.SelectDateRange;
                return;
            }

            // One bound column is added per selected field; the grid is passed by ref so the
            // helper can add columns to it.
            foreach (ReportData.Select select in selected)
            {
                ReportData.AddBoundColumnToGrid(select, portalId, ref this.ReportTest);
            }




            EntityCollection col = ReportQueryManager.GetReport(bucket, sorter);
            string language = App_Code.PreferenceHelper.GetUserLanguage();
            DateTimeFormatInfo dateTimeFormat = new CultureInfo(language).DateTimeFormat;



            // Grid culture follows the user's language preference, not the thread culture.
            ReportTest.Culture = new CultureInfo(language);


            
            ReportTest.DataSource = col;

            // A binding failure shows the exception message in the error label, and the method
            // then carries on with formatting and enabling export.
            try
            {
                ReportTest.DataBind();
            }
            catch (Exception ex)
            {
                ShowMessageBox(Reports.CreateReportErrorMessage, Reports.CriticalError);
                this.ErrorMessageLabel.Visible = true;
                this.UxLabelError.Text = ex.Message;
            }
            
            // DataFormatString is set after the first bind, so Rebind is needed for the Italian
            // formats on DatePrinted and DateRequired to take effect; either column may be absent,
            // hence the null checks.
            if (language.ToLower()=="it-it")
            {
                GridBoundColumn datePrintedColumn = this.ReportTest.MasterTableView.GetColumnSafe("DatePrinted") as GridBoundColumn;
              
                if (datePrintedColumn!=null)
                {
                    datePrintedColumn.DataFormatString = "{0:dd/MM/yyyy HH.mm.ss}";
                }
                GridBoundColumn dateRequiredColumn = this.ReportTest.MasterTableView.GetColumnSafe("DateRequired") as GridBoundColumn;
                if (dateRequiredColumn != null)
                {
                    dateRequiredColumn.DataFormatString = "{0:dd/MM/yyyy HH.mm.ss}";
                }
                this.ReportTest.Rebind();
            }
            // Export and the grid only become available once a run gets past validation.
            ExportButton.Enabled = true;
            ReportTest.Visible = true;
        }

        protected void SaveQueryButton_Click(object sender, EventArgs e)
        {

            string rb = string.Empty;

            try
            {
                // The query is serialized with date placeholders rather than concrete dates; an
                // ArgumentOutOfRangeException here aborts the save silently, with no message and
                // no redirect.
                rb = QueryCreator1.QueryWithDatePlaceHolders.AsString;
            }
            catch (ArgumentOutOfRangeException)
            {

                return;

            }
            string name = this.NewQueryNameTextBox.Text;
            string description = this.NewQueryDescriptionTextBox.Text;

            // Without a QueryID parameter the query is inserted as new; with one, that record is
            // updated, and a value that is not a valid Guid makes the Guid constructor throw.
            if (Request.QueryString["QueryID"] == null)
            {
                // An empty serialized query skips storage, but the user is still redirected as if
                // the save succeeded.
                if (rb != string.Empty)
                {
                    ReportQueryManager.SaveReportQuery(rb, name, description, portalId);
                }
            }
            else
            {
                if (rb != string.Empty)
                {
                    ReportQueryManager.UpdateReportQuery(new Guid(Request.QueryString["QueryID"]), rb, name, description, portalId);
                }

            }


            // Response.Redirect with its default arguments ends the current response, so nothing
            // runs after it.
            Response.Redirect("reports.aspx");

        }


        protected void SaveAsButton_Click(object sender, EventArgs e)
        {
            // Unlike SaveQueryButton_Click, there is no catch here and QueryID is ignored, so this
            // always stores a new record even when an existing query is being edited.
            string rb = QueryCreator1.QueryWithDatePlaceHolders.AsString;
            string name = this.NewQueryNameTextBox.Text;
            string description = this.NewQueryDescriptionTextBox.Text;

            if (rb != string.Empty)
            {
                ReportQueryManager.SaveReportQuery(rb, name, description, portalId);
            }

            Response.Redirect("reports.aspx");

        }

        protected void LoadQuery(string QueryID)
        {
            // Loads the stored query by id, parses its string form back into a Query object and
            // hands it to the creator for editing, then fills the name and description boxes from
            // the same record.
            ReportQueryEntity query = ReportQueryManager.GetReportQueryEntity(new Guid(QueryID));
            ReportData.Query newQuery = new ReportData.Query(query.Query);
            QueryCreator1.QueryToEdit = newQuery;
            NewQueryNameTextBox.Text = query.QueryName;
            NewQueryDescriptionTextBox.Text = query.QueryDescription;

        }



        protected void ExportButton_Click(object sender, EventArgs e)
        {


            // The description doubles as the file-name template; when it is empty the name falls
            // back to Report.
            string reportName = NewQueryDescriptionTextBox.Text != string.Empty ? NewQueryDescriptionTextBox.Text : "Report";


            string filename = this.ReplaceFieldNames(reportName);

            // NewLine is kept when the combo value matches none of the cases, including when
            // nothing is selected.
            GridCsvDelimiter delimiterChoice = GridCsvDelimiter.NewLine;

            string comboBoxValue = UxRadComboBoxSeparator.SelectedValue;

            switch (comboBoxValue)
            {
                case "Comma":
                    delimiterChoice = GridCsvDelimiter.Comma;
                    break;

                case "Semicolon":
                    delimiterChoice = GridCsvDelimiter.Semicolon;
                    break;

                case "Colon":
                    delimiterChoice = GridCsvDelimiter.Colon;
                    break;

                case "Tab":
                    delimiterChoice = GridCsvDelimiter.Tab;
                    break;

                case "NewLine":
                    delimiterChoice = GridCsvDelimiter.NewLine;
                    break;

                case "VerticalBar":
                    delimiterChoice = GridCsvDelimiter.VerticalBar;
                    break;
            }




            ReportTest.ExportSettings.FileName = filename;
            ReportTest.ExportSettings.OpenInNewWindow = true;
            ReportTest.ExportSettings.Csv.ColumnDelimiter = delimiterChoice;
            // The quote option comes straight from the checkbox; when it is checked, each exported
            // value is enclosed in quotes.
            ReportTest.ExportSettings.Csv.EncloseDataWithQuotes = UxCheckBoxQuotes.Checked;


            // Exports whatever the master table currently holds, so the columns come from the last
            // run.
            this.ReportTest.MasterTableView.ExportToCSV();
        }









        /// <summary>
        /// Replaces bracketed tokens with parts of the creator's ToDate, plus the portal name and
        /// current date and time stamps; for example, with ToDate in month 2 on day 7,
        /// Usage_[MM]-[dd] becomes Usage_02-07.
        /// </summary>
        private string ReplaceFieldNames(string reportName)
        {
            DateTime reportDate = QueryCreator1.ToDate;
            // These parts use string.Format without a provider, so month and day names follow the
            // thread culture, not the user's language preference.
            string year = string.Format("{0:yyyy}", reportDate);
            string yearShort = string.Format("{0:yy}", reportDate);

            string monthLong = string.Format("{0:MMMM}", reportDate);
            string monthShort = string.Format("{0:MMM}", reportDate);
            string monthNumeric = string.Format("{0:MM}", reportDate);

            string dayLong = string.Format("{0:dddd}", reportDate);
            string dayShort = string.Format("{0:ddd}", reportDate);
            string dayNumeric = string.Format("{0:dd}", reportDate);

            string hour24 = string.Format("{0:HH}", reportDate);
            string hour12 = string.Format("{0:hh}", reportDate);
            string minute = string.Format("{0:mm}", reportDate);
            string second = string.Format("{0:ss}", reportDate);
            string timeOfDay = string.Format("{0:tt}", reportDate);
            // TimeStamp is the current time, not ToDate, with colons between hours, minutes and
            // seconds.
            string timeStamp = DateTime.Now.ToString("HH:mm:ss");

           
            string language = App_Code.PreferenceHelper.GetUserLanguage();
            DateTimeFormatInfo dateTimeFormat = new CultureInfo(language).DateTimeFormat;
            // DateStamp is today's short date in the user's language, so its separators and order
            // vary by culture.
            string dateStamp = DateTime.Now.ToString("d", dateTimeFormat);

            // Uses the base page's PortalId, not the portalId field, to look up the portal name.
            PortalEntity portal =  PortalManager.GetPortal(this.PortalId);
            string portalName = portal.PortalName;

            // Tokens keep their brackets, so [yy] never matches inside [yyyy] and the replacement
            // order does not affect short tokens; text without tokens is returned unchanged.
            return reportName.Replace("[PortalName]", portalName)
                             .Replace("[yyyy]", year)
                             .Replace("[yy]", yearShort)
                             .Replace("[MMMM]", monthLong)
                             .Replace("[MMM]", monthShort)
                             .Replace("[MM]", monthNumeric)
                             .Replace("[dddd]", dayLong)
                             .Replace("[ddd]", dayShort)
                             .Replace("[dd]", dayNumeric)
                             .Replace("[HH]", hour24)
                             .Replace("[hh]", hour12)
                             .Replace("[tt]", timeOfDay)
                             .Replace("[mm]", minute)
                             .Replace("[ss]", second)
                             .Replace("[DateStamp]", dateStamp)
                             .Replace("[TimeStamp]", timeStamp);

        }






        private void Translate()
        {
            // Sets all static captions from the translation resources, covering the same back link
            // as CreateUi plus the labels, buttons and export options.
            this.Backbutton.Text = Zalrivex.Skyline.Translations.Common.Back;
            this.ReportLabel.Text = Zalrivex.Skyline.Translations.Reports.Report;
            this.RunQueryButton.Text = Zalrivex.Skyline.Translations.Reports.RunReport;
            this.ExportButton.Text = Zalrivex.Skyline.Translations.Reports.Export;
            this.ErrorMessageLabel.Text = Reports.CreateReportErrorMessage;

            this.QueryNameLabel.Text = Reports.ReportName;
            this.QueryDescriptionLabel.Text = Reports.ReportDescription;
            SaveQueryButton.Text = Reports.SaveReport;

            this.UxLabelSeperator.Text = Reports.CSVSeparator;
            this.UxCheckBoxQuotes.Text = Reports.EncloseData;
            this.helplink.Text = Reports.ReportsHelp;

        }

        public void ShowMessageBox(string message, string title)
        {
            // Scripts are registered on the page handling the current request; the fixed keys mean
            // a second call in the same request is ignored, because a startup script already
            // registered under a key is not added again.
            System.Web.UI.Page parent = HttpContext.Current.Handler as System.Web.UI.Page;
            // JavaScriptStringEncode escapes quotes and control characters so the message stays
            // inside the single-quoted JavaScript literal; the title is handled the same way in
            // the second script.
            parent.RegisterStartupScript("key2",
                "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");

            parent.RegisterStartupScript("key3",
                "<script>document.title = '" + HttpUtility.JavaScriptStringEncode(title) + "';</script>");
        }
    }
}
