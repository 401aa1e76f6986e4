// Stand-in for Telerik.Web.UI's RadTabStrip, RadTab, RadTabCollection, RadMultiPage and
// RadPageView (Telerik UI for ASP.NET AJAX is not available here). The tab strip renders its tabs
// as links that post back (TabClick) and selects the clicked tab; with a MultiPageID, the multi
// page shows the page view of the selected tab. Tabs added by code are kept in view state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum TabStripAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    [ParseChildren(true)]
    public class RadTabStrip : WebControl, IPostBackEventHandler
    {
        private readonly RadTabCollection tabs = new RadTabCollection();

        public RadTabStrip() : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTabCollection Tabs
        {
            get { return tabs; }
        }

        public TabStripAlign Align { get; set; }
        public string MultiPageID { get; set; }

        public int SelectedIndex
        {
            get { return tabs.FindIndex(t => t.Selected); }
            set
            {
                for (var i = 0; i < tabs.Count; i++)
                    tabs[i].Selected = i == value;
                SyncMultiPage();
            }
        }

        public RadTab SelectedTab
        {
            get { return tabs.FirstOrDefault(t => t.Selected); }
        }

        public RadTab FindTabByValue(string value) => tabs.FirstOrDefault(t => t.Value == value);

        /// <summary>The rows DataBind makes a tab of each (DataTextField, DataValueField).</summary>
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        /// <summary>Replaces the tabs by one per row of DataSource.</summary>
        public override void DataBind()
        {
            base.DataBind();
            if (DataSource == null)
                return;
            tabs.Clear();
            // Only a source that is itself IEnumerable is read here, so a DataTable, which is only
            // IListSource, fails the cast. Telerik's tab strip also binds DataTable and DataSet
            // sources.
            foreach (var row in (IEnumerable)DataSource)
            {
                tabs.Add(new RadTab(Convert.ToString(DataBinder.Eval(row, DataTextField)), Convert.ToString(DataBinder.Eval(row, DataValueField))));
            }
        }

        public event EventHandler<RadTabStripEventArgs> TabClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            // Every click on an enabled tab posts back and raises TabClick. Telerik's tab strip
            // switches the tab, and the multi page's view, in the browser and raises TabClick only
            // with AutoPostBack set.
            SelectedIndex = int.Parse(eventArgument);
            TabClick?.Invoke(this, new RadTabStripEventArgs(tabs[SelectedIndex]));
        }

        private void SyncMultiPage()
        {
            var multiPage = string.IsNullOrEmpty(MultiPageID) ? null : NamingContainer?.FindControl(MultiPageID) as RadMultiPage;
            if (multiPage != null && SelectedIndex >= 0)
                multiPage.SelectedIndex = SelectedIndex;
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            var saved = (object[][])pair.Second;
            tabs.Clear();
            tabs.AddRange(saved.Select(t => new RadTab((string)t[0], (string)t[1]) { Selected = (bool)t[2], Visible = (bool)t[3], Enabled = (bool)t[4], CssClass = (string)t[5] }));
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), tabs.Select(t => new object[] { t.Text, t.Value, t.Selected, t.Visible, t.Enabled, t.CssClass }).ToArray());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute("text-align", Align.ToString().ToLowerInvariant());
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (var i = 0; i < tabs.Count; i++)
            {
                var tab = tabs[i];
                if (!tab.Visible)
                    continue;
                var css = ((tab.CssClass ?? "") + (tab.Selected ? " selected" : "")).Trim();
                if (css.Length > 0)
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                var text = HttpUtility.HtmlEncode(tab.Text);
                if (tab.Enabled)
                    writer.Write("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, i.ToString(), true)) + "\">" + text + "</a>");
                else
                    writer.Write(text);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class RadTab
    {
        public RadTab()
        {
            Visible = true;
            Enabled = true;
        }

        public RadTab(string text) : this()
        {
            Text = text;
        }

        public RadTab(string text, string value) : this(text)
        {
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public string CssClass { get; set; }
    }

    public class RadTabCollection : List<RadTab>
    {
        public RadTab FindTabByValue(string value) => Find(t => t.Value == value);
    }

    public class RadTabStripEventArgs : EventArgs
    {
        internal RadTabStripEventArgs(RadTab tab)
        {
            Tab = tab;
        }

        public RadTab Tab { get; private set; }
    }

    /// <summary>Holds page views and shows only the selected one.</summary>
    public class RadMultiPage : Panel
    {
        public int SelectedIndex
        {
            get { return (int?)ViewState["Selected"] ?? 0; }
            set { ViewState["Selected"] = value; }
        }

        protected override void RenderChildren(HtmlTextWriter writer)
        {
            var views = Controls.OfType<RadPageView>().ToList();
            foreach (Control child in Controls)
            {
                if (!(child is RadPageView) || views.IndexOf((RadPageView)child) == SelectedIndex)
                    child.RenderControl(writer);
            }
        }
    }

    public class RadPageView : Panel
    {
    }
}
