using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using ReportData = Zalrivex.Skyline.Report.DataLayer.Reports;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// The report query designer of the manager's report builder (Manager/Reports/NewReport.aspx):
    /// the report fields to show (the fields of Reports.ReportEntities, ticked in FieldsList), the
    /// field to sort on (SortList) and the date range (FromDatePicker, ToDatePicker). Its query
    /// filters the print date (DatePrinted) of the printed jobs to that range: with the picked dates
    /// (QueryToRun), or with the #DATEFROM#/#DATETO# placeholders that the report runner fills in
    /// (QueryWithDatePlaceHolders).
    /// </summary>
    public class WebControls_QueryCreator : UserControl, INamingContainer
    {
        protected CheckBoxList FieldsList;
        protected DropDownList SortList;
        protected RadDatePicker FromDatePicker;
        protected RadDatePicker ToDatePicker;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (ReportData.ReportEntities == null)
            {
                ReportData.SetReportEntites(false, Guid.Empty);
            }
            FieldsList = new CheckBoxList { ID = "FieldsList" };
            SortList = new DropDownList { ID = "SortList" };
            SortList.Items.Add(new ListItem(string.Empty, string.Empty));
            foreach (ListItem field in ReportData.ReportEntities)
            {
                FieldsList.Items.Add(new ListItem(field.Text, field.Value));
                SortList.Items.Add(new ListItem(field.Text, field.Value));
            }
            FromDatePicker = new RadDatePicker { ID = "FromDatePicker" };
            ToDatePicker = new RadDatePicker { ID = "ToDatePicker" };
            Controls.Add(FieldsList);
            Controls.Add(SortList);
            Controls.Add(FromDatePicker);
            Controls.Add(ToDatePicker);
        }

        /// <summary>The query with the picked dates; throws when no field is ticked.</summary>
        public ReportData.Query QueryToRun
        {
            get
            {
                return BuildQuery(FromDatePicker.SelectedDate.ToString(), ToDatePicker.SelectedDate.ToString());
            }
        }

        /// <summary>The query as it is saved: the date range left as placeholders for the report runner.</summary>
        public ReportData.Query QueryWithDatePlaceHolders
        {
            get { return BuildQuery(ReportData.DateFromPlaceHolder, ReportData.DateToPlaceHolder); }
        }

        /// <summary>Shows a saved query: its fields ticked, its sort field chosen.</summary>
        public ReportData.Query QueryToEdit
        {
            set
            {
                EnsureChildControls();
                foreach (ListItem item in FieldsList.Items)
                {
                    item.Selected = false;
                    foreach (ReportData.Select select in value.Selected)
                    {
                        if (item.Value.StartsWith(select.FieldContainingObjectName + "," + select.FieldName + ","))
                            item.Selected = true;
                    }
                }
                if (value.Sort != null)
                {
                    foreach (ListItem item in SortList.Items)
                        item.Selected = item.Value.StartsWith(value.Sort.FieldContainingObjectName + "," + value.Sort.FieldName + ",");
                }
            }
        }

        /// <summary>The end of the date range (now when none is picked).</summary>
        public DateTime ToDate
        {
            get { return ToDatePicker.SelectedDate ?? DateTime.Now; }
        }

        public bool ReportFieldsSelected()
        {
            return FieldsList.SelectedIndex >= 0;
        }

        public bool DateRangeSet()
        {
            return FromDatePicker.SelectedDate.HasValue && ToDatePicker.SelectedDate.HasValue;
        }

        private ReportData.Query BuildQuery(string from, string to)
        {
            if (!ReportFieldsSelected())
                throw new InvalidOperationException("No report field is selected.");
            ReportData.SelectCollection selected = new ReportData.SelectCollection();
            ReportData.FilterCollection filters = new ReportData.FilterCollection();
            string field, containingObjectName, dataType;
            foreach (ListItem item in FieldsList.Items)
            {
                ReportData.GetValuesFromListItem(item.Value, out field, out containingObjectName, out dataType);
                if (item.Selected)
                    selected.Add(new ReportData.Select(field, containingObjectName, dataType));
                if (field == "DatePrinted")
                {
                    filters.Add(new ReportData.Filter("and", field, containingObjectName, ">=", from, dataType));
                    filters.Add(new ReportData.Filter("and", field, containingObjectName, "<=", to, dataType));
                }
            }
            ReportData.Sort sort = null;
            if (!string.IsNullOrEmpty(SortList.SelectedValue))
            {
                ReportData.GetValuesFromListItem(SortList.SelectedValue, out field, out containingObjectName, out dataType);
                sort = new ReportData.Sort(field, containingObjectName, dataType);
            }
            return new ReportData.Query(filters, selected, sort);
        }
    }
}
