/*
 * Code-behind for a manager page that runs one saved report query over a date range and portal,
 * shows the result in the Report RadGrid and exports it to CSV or Excel. The query is the one
 * named by QueryID in the URL. The date pickers are set by the period drop-down or by hand, and
 * each picker bounds the other. RunQueryButton_Click puts the chosen dates into the stored query
 * text, and the Reports helper builds the LLBLGen predicates, the sort and the grid columns before
 * the records are fetched and bound. The export handlers build a file name from bracketed tokens
 * in the report description. ExportButton is enabled only after a run and disabled again when the
 * portal changes.
 */
namespace Zalrivex.Skyline.Web.Pages.Manager
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using SD.LLBLGen.Pro.ORMSupportClasses;
	using Zalrivex.Skyline.DatabaseLayer;
	using Zalrivex.Skyline.Report.DataLayer;
	public partial class Manager_ViewReport : ManagerBasePage
	{
		/// <summary>
		/// For it-IT the PrinterPdl cell is rewritten in a fixed pattern, so 14:05:09 shows as
		/// 14.05.09; other languages get DateTime.ToString() in the current culture.
		/// </summary>
		private void Report_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
		{
			if (e.Item is Telerik.Web.UI.GridDataItem)
			{
				Telerik.Web.UI.GridDataItem item = e.Item as Telerik.Web.UI.GridDataItem;
				// FindByUniqueNameSafe returns null rather than throwing, so grids without a
				// PrinterPdl column are left untouched.
				if (e.Item.OwnerTableView.Columns.FindByUniqueNameSafe("PrinterPdl") != null)
				{
					string date = item["PrinterPdl"].Text;
					try
					{
						// DateTime.Parse uses the thread's current culture; any text it rejects
						// ends in the catch, which blanks the cell instead of showing raw text.
						DateTime date2 = DateTime.Parse(date);
						if (App_Code.PreferenceHelper.GetUserLanguage().ToLower() == "it-it")
						{
							// The "HH" gives 24-hour digits.
							item["PrinterPdl"].Text = date2.ToString("dd/MM/yyyy HH.mm.ss");
						}
						else
						{
							item["PrinterPdl"].Text = date2.ToString();
						}
					}
					catch
					{
						item["PrinterPdl"].Text = string.Empty;
					}
				}
			}
		}

		protected void ExportButton_Click(object sender, EventArgs e)
		{
			// Cleared first so a message from an earlier attempt does not linger after a valid
			// export.
			UxLabelError.Text = string.Empty;
			// Only the To date is checked here, because every date token in the file name is taken
			// from it.
			if (!ToDatePicker.SelectedDate.HasValue)
			{
				UxLabelError.Text = Translations.Reports.SelectDateRange;
				return;
			}

			// ReportDescription is filled from the stored query's description by
			// RunQueryButton_Click, so the tokens below are written into that description; an
			// empty one gives the base name "Report".
			string newReportName = ReportDescription.Text != string.Empty ? ReportDescription.Text : "Report";
			string portalName = string.Empty;

			// Get vars to subst in to Report name
			DateTime frm = ToDatePicker.SelectedDate.Value;
			// Each token is formatted from the To date in the current culture, not from the
			// present time, so month and day names follow that culture.
			string yyyy = string.Format("{0:yyyy}", frm);
			string yy = string.Format("{0:yy}", frm);  // Two-digit year
			string MMMM = string.Format("{0:MMMM}", frm);
			string MMM = string.Format("{0:MMM}", frm);  // Abbreviated month name
			string MM = string.Format("{0:MM}", frm); // Two-digit month
			string dddd = string.Format("{0:dddd}", frm);
			string ddd = string.Format("{0:ddd}", frm);  // Abbreviated day name
			string dd = string.Format("{0:dd}", frm);   // Two-digit day
			string HH = string.Format("{0:HH}", frm);
			string hh = string.Format("{0:hh}", frm); // 12 Hour time
			string mm = string.Format("{0:mm}", frm);   // Two-digit minute 
			string ss = string.Format("{0:ss}", frm);   // Two-digit second 
			string tt = string.Format("{0:tt}", frm);  // AM/PM designator
			// [TimeStamp] and [DateStamp] are the only tokens taken from the server's current
			// time, as plain digits: 14:05:09 gives "140509".
			string timestamp = DateTime.Now.ToString("HHmmss");
			string language = App_Code.PreferenceHelper.GetUserLanguage();
			DateTimeFormatInfo cultureDateInfo = new CultureInfo(language).DateTimeFormat;
			string dateStamp = DateTime.Now.ToString("yyyyMMdd");

			// A visible selector supplies the portal for the name; otherwise the page's own
			// PortalId is used. Casting an empty nullable Selected to Guid throws.
			if (PortalSelector1.Visible)
			{
				// Manager logged in has selected a portal from Manager portal selector
				// so, set up that portal reference for export file. 
				Guid selectedPortal = (Guid) PortalSelector1.Selected;
                Zalrivex.Skyline.EntityClasses.PortalEntity portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(selectedPortal);
				portalName = portal.PortalName;
			}
			else
			{
				Zalrivex.Skyline.EntityClasses.PortalEntity portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(this.PortalId);
				portalName = portal.PortalName;
			}

			this.Report.ExportSettings.OpenInNewWindow = true;
			// Each token keeps its brackets, so "[yy]" cannot match inside "[yyyy]" and the order
			// of the Replace calls does not matter. For example, "[PortalName]-[MM]" with portal
			// North and a To date in March gives "North-03".
			this.Report.ExportSettings.FileName = newReportName.Replace("[PortalName]", portalName)
				.Replace("[yyyy]", yyyy).Replace("[yy]", yy).Replace("[MMMM]", MMMM).Replace("[MMM]", MMM)
				.Replace("[MM]", MM).Replace("[dddd]", dddd).Replace("[ddd]", ddd).Replace("[dd]", dd)
				.Replace("[HH]", HH).Replace("[hh]", hh).Replace("[tt]", tt).Replace("[mm]", mm)
				.Replace("[ss]", ss).Replace("[DateStamp]", dateStamp).Replace("[TimeStamp]", timestamp);

			// NewLine stays the delimiter when the combo value matches none of the cases below.
			Telerik.Web.UI.GridCsvDelimiter separator = Telerik.Web.UI.GridCsvDelimiter.NewLine;
			string value = UxRadComboBoxSeparator.SelectedValue;
			switch (value)
			{
				case "Comma":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.Comma; }
					break;

				case "Semicolon":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.Semicolon; }
					break;

				case "Tab":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.Tab; }
					break;

				case "Colon":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.Colon; }
					break;

				case "NewLine":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.NewLine; }
					break;

				case "VerticalBar":
					{ separator = Telerik.Web.UI.GridCsvDelimiter.VerticalBar; }
					break;
			}

			this.Report.ExportSettings.Csv.ColumnDelimiter = separator;
			this.Report.ExportSettings.Csv.EncloseDataWithQuotes = UxCheckBoxQuotes.Checked;

			// Exporting from MasterTableView writes the bound grid data, with the settings above,
			// as the file sent to the browser.
			this.Report.MasterTableView.ExportToCSV();

			return;
		}
		protected void ExportExcel_Click(object sender, EventArgs e)
		{
			UxLabelError.Text = string.Empty;
			if (!ToDatePicker.SelectedDate.HasValue)
			{
				UxLabelError.Text = Translations.Reports.SelectDateRange;
				return;
			}

			string newReportName = ReportDescription.Text != string.Empty ? ReportDescription.Text : "Report";
			string portalName = string.Empty;

			// Get vars to subst in to Report name
			DateTime frm = ToDatePicker.SelectedDate.Value;
			string yyyy = string.Format("{0:yyyy}", frm);
			string yy = string.Format("{0:yy}", frm);  // Two-digit year
			string MMMM = string.Format("{0:MMMM}", frm);
			string MMM = string.Format("{0:MMM}", frm);  // Abbreviated month name
			string MM = string.Format("{0:MM}", frm); // Two-digit month
			string dddd = string.Format("{0:dddd}", frm);
			string ddd = string.Format("{0:ddd}", frm);  // Abbreviated day name
			string dd = string.Format("{0:dd}", frm);   // Two-digit day
			string HH = string.Format("{0:HH}", frm);
			string hh = string.Format("{0:hh}", frm); // 12 Hour time
			string mm = string.Format("{0:mm}", frm);   // Two-digit minute 
			string ss = string.Format("{0:ss}", frm);   // Two-digit second 
			string tt = string.Format("{0:tt}", frm);  // AM/PM designator
			// Unlike the CSV export, the stamps here keep separators: TimeStamp uses colons, and
			// DateStamp follows the user's culture's short date pattern, so its separators vary by
			// language.
			string timestamp = DateTime.Now.ToString("HH:mm:ss");
			string language = App_Code.PreferenceHelper.GetUserLanguage();
			DateTimeFormatInfo cultureDateInfo = new CultureInfo(language).DateTimeFormat;
			string dateStamp = DateTime.Now.ToString("d", cultureDateInfo);

			if (PortalSelector1.Visible)
			{
				// Manager logged in has selected a portal from Manager portal selector
				// so, set up that portal reference for export file. 
				Guid selectedPortal = (Guid)PortalSelector1.Selected;
                Zalrivex.Skyline.EntityClasses.PortalEntity portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(selectedPortal);
				portalName = portal.PortalName;
			}
			else
			{
                Zalrivex.Skyline.EntityClasses.PortalEntity portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(this.PortalId);
				portalName = portal.PortalName;
			}

			this.Report.ExportSettings.OpenInNewWindow = true;
			this.Report.ExportSettings.FileName = newReportName.Replace("[PortalName]", portalName)
				.Replace("[yyyy]", yyyy).Replace("[yy]", yy).Replace("[MMMM]", MMMM).Replace("[MMM]", MMM)
				.Replace("[MM]", MM).Replace("[dddd]", dddd).Replace("[ddd]", ddd).Replace("[dd]", dd)
				.Replace("[HH]", HH).Replace("[hh]", hh).Replace("[tt]", tt).Replace("[mm]", mm)
				.Replace("[ss]", ss).Replace("[DateStamp]", dateStamp).Replace("[TimeStamp]", timestamp);

			// Excel export reuses the file name but not the CSV delimiter and quoting settings.
			this.Report.MasterTableView.ExportToExcel();
		}
		protected void FromDatePicker_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
		{
			// Wire up 'From' date picker to limit choice of 'To' date picker range. 
			if (FromDatePicker.SelectedDate.HasValue)
				ToDatePicker.MinDate = FromDatePicker.SelectedDate.Value;
		}
		protected void ToDatePicker_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
		{
			// Wire up 'To' date picker to limit choice of 'From' date picker range.
			if (ToDatePicker.SelectedDate.HasValue)
				FromDatePicker.MaxDate = ToDatePicker.SelectedDate.Value;
		}
		protected void ReportPeriodDropDown_SelectedIndexChanged(object o, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
		{
			// All date time calculation is based on Portal local time. 
			DateTime local = Zalrivex.Skyline.BusinessLayer.DocumentManager.LocalDateTime(this.PortalId, this.GetEfContext());
			DateTime startDate;
			DateTime endDate;
			// Reports.GetStartAndEndDate turns the selected period value and the portal's local
			// now into both range ends, which then overwrite any hand-picked dates.
			Zalrivex.Skyline.Report.DataLayer.Reports.GetStartAndEndDate(ReportPeriodDropDown.SelectedValue, local, out startDate, out endDate);
			FromDatePicker.SelectedDate = startDate;
			ToDatePicker.SelectedDate = endDate;
		}
		protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
		{
			// Binding an empty array clears the previous portal's rows, and export stays off until
			// RunQueryButton_Click binds results for the new portal.
			this.Report.DataSource = new string[] {};
			this.Report.DataBind();
			ExportButton.Enabled = false;
		}
		protected void RunQueryButton_Click(object sender, EventArgs e)
		{
			// Get the savedReport query from the reportQuery Id, 
			// add the selected portal query restriction, and the required parameters
			// to create a query that builds a list from all portals. 
			UxLabelError.Text = string.Empty;
			// All three inputs are required, and any missing one shows the same date-range
			// message.
			if (!ToDatePicker.SelectedDate.HasValue || !FromDatePicker.SelectedDate.HasValue || !PortalSelector1.Selected.HasValue)
			{
				UxLabelError.Text = Translations.Reports.SelectDateRange;
				return;
			}

			Guid portalId = PortalSelector1.Selected.Value;
			// Sets up the Reports helper for the chosen portal before the query is parsed and its
			// columns and predicates are built.
			Zalrivex.Skyline.Report.DataLayer.Reports.SetReportEntites(false, portalId);

			// Get the stored query. Add Portal Selection Predicate,
			// and from/to date predicates.
			this.Report.Columns.Clear();
            // new Guid throws if QueryID is missing from the URL or is not a GUID.
            Zalrivex.Skyline.EntityClasses.ReportQueryEntity reportQueryEntity = Zalrivex.Skyline.BusinessLayer.ReportQueryManager.GetReportQueryEntity(new Guid(Request.QueryString["QueryID"]));
			ReportName.Text = reportQueryEntity.QueryName;
			ReportDescription.Text = reportQueryEntity.QueryDescription;

			// Replace date placeholder with REAL dates.
			string queryString = reportQueryEntity.Query;
			// The nullable dates are turned into text with the default current-culture format, and
			// that text replaces the placeholders in the stored query before it is parsed.
			queryString = queryString.Replace(Reports.DateToPlaceHolder, ToDatePicker.SelectedDate.ToString());
			queryString = queryString.Replace(Reports.DateFromPlaceHolder, FromDatePicker.SelectedDate.ToString());

			// Create a Query
			Reports.Query query = new Reports.Query(queryString);

			// Add to Grid Data bound columns.
			this.Report.Columns.Clear();

			// Get the query selector 
			IRelationPredicateBucket bucket = Reports.GetBucket(query, portalId);

			// Get the query OrderBy attribute
			SortExpression sorter = Reports.GetSorter(query);

			// build the grid bound columns required
			Reports.SelectCollection selectedFields = query.Selected;

			// One bound column is added per selected field; the grid is passed by ref so the
			// helper adds the columns directly to it.
			foreach (Reports.Select field in selectedFields)
			{
				Reports.AddBoundColumnToGrid(field, portalId, ref this.Report);
			}

			// Set the current language on the grid
            Zalrivex.Skyline.HelperClasses.EntityCollection records = Zalrivex.Skyline.BusinessLayer.ReportQueryManager.GetReport(bucket, sorter);
			string language = App_Code.PreferenceHelper.GetUserLanguage();
			// The culture is set before DataBind so the bound values render in the user's
			// language.
			Report.Culture = new System.Globalization.CultureInfo(language);

			this.Report.DataSource = records;
			this.Report.DataBind();

			// format some date for italian...
			if (language.ToLower() == "it-it")
			{				
				// GetColumnSafe returns null when the query has no such field, hence the checks;
				// the formats are set after the first bind, so Rebind is needed for them to show.
				Telerik.Web.UI.GridBoundColumn column = (Telerik.Web.UI.GridBoundColumn)this.Report.MasterTableView.GetColumnSafe("DatePrinted");
                if (column != null)
				    column.DataFormatString = "{0:dd/MM/yyyy HH.mm.ss}";
				column = (Telerik.Web.UI.GridBoundColumn) this.Report.MasterTableView.GetColumnSafe("DateRequired");
                if (column != null)
				    column.DataFormatString = "{0:dd/MM/yyyy HH.mm.ss}";
				this.Report.Rebind();
			}
			ExportButton.Enabled = true;
			// Label text is the item count, then the translated "records found" text and a
			// trailing space.
			UxLabelRecords.Text = this.Report.MasterTableView.Items.Count.ToString() + " " + Translations.Reports.RecordsFound + " ";
			Report.Visible = true;
		}
		/// <summary>
		/// Fills the page's visible texts from the Translations resources.
		/// </summary>
		private void Translate()
		{
			Backbutton.Text = Translations.Common.Back;
			ReportLabel.Text = Translations.Reports.Report;
			RunQueryButton.Text = Translations.Reports.RunReport;
			ExportButton.Text = Translations.Reports.Export;
            ReportNotSetUpCorrectly.Text = Translations.Reports.CreateReportErrorMessage;
			QueryNameLabel.Text = Translations.Reports.ReportName;
			UxLabelSeperator.Text = Translations.Reports.CSVSeparator;
			UxCheckBoxQuotes.Text = Translations.Reports.EncloseData;
			QueryDescriptionLabel.Text = Translations.Reports.ReportDescription;
		}
	}
}
