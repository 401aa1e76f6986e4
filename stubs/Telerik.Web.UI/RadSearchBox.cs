// Stand-in for Telerik.Web.UI's RadSearchBox, its settings, search context and event arguments
// (Telerik UI for ASP.NET AJAX is not available here). A plain text box with a <datalist> of the
// texts of DataSource that match the typed text (Filter, MaxResultCount); a changed text raises
// Search with the text and the matching row. With a DataSourceID it first raises
// DataSourceSelect so the page can set the data source's filter, then reads its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum SearchBoxFilter
    {
        Contains,
        StartsWith
    }

    public class SearchBoxDropDownSettings
    {
        public int Height { get; set; }
    }

    public class SearchContextItem
    {
        public string Text { get; set; }
        public string Key { get; set; }
    }

    public class SearchContext
    {
        public List<SearchContextItem> Items { get; } = new List<SearchContextItem>();
        public int SelectedIndex { get; set; } = -1;

        public SearchContextItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; }
        }
    }

    public class RadSearchBox : RadInputControl
    {
        public object DataSource { get; set; }
        public string DataSourceID { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public SearchBoxFilter Filter { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public int MinFilterLength { get; set; }
        public string OnClientLoad { get; set; }
        public bool ShowSearchButton { get; set; } = true;
        public string Skin { get; set; }
        public SearchBoxDropDownSettings DropDownSettings { get; } = new SearchBoxDropDownSettings();
        public SearchContext SearchContext { get; } = new SearchContext();

        public event EventHandler<SearchBoxEventArgs> Search;
        public event EventHandler<SearchBoxDataSourceSelectEventArgs> DataSourceSelect;

        private IEnumerable<object> Rows(string filter)
        {
            object source = DataSource;
            if (!string.IsNullOrEmpty(DataSourceID))
            {
                var control = (IDataSource)NamingContainer.FindControl(DataSourceID);
                DataSourceSelect?.Invoke(this, new SearchBoxDataSourceSelectEventArgs(control, filter, SearchContext.SelectedItem));
                IEnumerable selected = null;
                control.GetView("").Select(DataSourceSelectArguments.Empty, data => selected = data);
                source = selected;
            }
            var rows = source is System.ComponentModel.IListSource ? ((System.ComponentModel.IListSource)source).GetList() : source as IEnumerable;
            return rows == null ? Enumerable.Empty<object>() : rows.Cast<object>();
        }

        private string TextOf(object row) => DataTextField == null ? Convert.ToString(row) : Convert.ToString(DataBinder.Eval(row, DataTextField));

        private bool Matches(object row, string text)
        {
            var value = TextOf(row) ?? "";
            return Filter == SearchBoxFilter.StartsWith
                ? value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)
                : value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            var row = Text.Length < MinFilterLength ? null : Rows(Text).FirstOrDefault(r => string.Equals(TextOf(r), Text, StringComparison.CurrentCultureIgnoreCase)) ?? Rows(Text).FirstOrDefault(r => Matches(r, Text));
            var value = row == null || DataValueField == null ? null : Convert.ToString(DataBinder.Eval(row, DataValueField));
            Search?.Invoke(this, new SearchBoxEventArgs(Text, value, row));
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("list", ClientID + "_list");
            base.AddAttributesToRender(writer);
        }

        /// <summary>
        /// The options are the matches for the text of the last postback, fixed at render time, and
        /// they are listed only when DataSource is set, so a DataSourceID source gives an empty
        /// list. Telerik's search box fetches matching items from the server as the user types.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<datalist id=\"" + ClientID + "_list\">");
            if (DataSource != null && (Text ?? "").Length >= MinFilterLength)
            {
                foreach (var row in Rows(Text ?? "").Where(r => Matches(r, Text ?? "")).Take(MaxResultCount))
                    writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(TextOf(row)) + "\"></option>");
            }
            writer.Write("</datalist>");
        }
    }

    public class SearchBoxEventArgs : EventArgs
    {
        internal SearchBoxEventArgs(string text, string value, object dataItem)
        {
            Text = text;
            Value = value;
            DataItem = dataItem;
        }

        public string Text { get; private set; }
        public string Value { get; private set; }

        /// <summary>The row of the data source that matched the text, or null.</summary>
        public object DataItem { get; private set; }
    }

    public class SearchBoxDataSourceSelectEventArgs : EventArgs
    {
        internal SearchBoxDataSourceSelectEventArgs(IDataSource dataSource, string filterString, SearchContextItem selectedContextItem)
        {
            DataSource = dataSource;
            FilterString = filterString;
            SelectedContextItem = selectedContextItem;
        }

        public IDataSource DataSource { get; private set; }
        public string FilterString { get; private set; }
        public SearchContextItem SelectedContextItem { get; private set; }
    }
}
