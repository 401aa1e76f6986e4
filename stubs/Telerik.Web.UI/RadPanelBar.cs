// Stand-in for Telerik.Web.UI's RadPanelBar, RadPanelItem and RadPanelBarEventArgs (Telerik UI
// for ASP.NET AJAX is not available here). The panel bar renders its items as nested lists whose
// texts post back (ItemClick; the item expands); binding builds the items from DataSource by
// DataFieldID/DataFieldParentID and raises ItemDataBound. Items are kept in view state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadPanelBar : WebControl, IPostBackEventHandler
    {
        public RadPanelBar() : base(HtmlTextWriterTag.Div)
        {
        }

        public List<RadPanelItem> Items { get; } = new List<RadPanelItem>();

        public object DataSource { get; set; }
        public string DataFieldID { get; set; }
        public string DataFieldParentID { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        public event EventHandler<RadPanelBarEventArgs> ItemClick;
        public event EventHandler<RadPanelBarEventArgs> ItemDataBound;

        private IEnumerable<RadPanelItem> All(IEnumerable<RadPanelItem> level) => level.SelectMany(i => new[] { i }.Concat(All(i.Items)));

        public void CollapseAllItems()
        {
            foreach (var item in All(Items))
                item.Expanded = false;
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            if (DataSource == null)
                return;
            Items.Clear();
            var rows = ((IEnumerable)(DataSource is System.ComponentModel.IListSource ? ((System.ComponentModel.IListSource)DataSource).GetList() : DataSource)).Cast<object>().ToList();
            var made = rows.Select(r => new RadPanelItem { Text = Convert.ToString(DataBinder.Eval(r, DataTextField)), Value = DataValueField == null ? null : Convert.ToString(DataBinder.Eval(r, DataValueField)), DataItem = r }).ToList();
            var byId = DataFieldID == null ? new Dictionary<string, RadPanelItem>() : made.GroupBy(i => Convert.ToString(DataBinder.Eval(i.DataItem, DataFieldID))).ToDictionary(g => g.Key, g => g.First());
            foreach (var item in made)
            {
                var parentId = DataFieldParentID == null ? null : Convert.ToString(DataBinder.Eval(item.DataItem, DataFieldParentID));
                RadPanelItem parent;
                if (!string.IsNullOrEmpty(parentId) && byId.TryGetValue(parentId, out parent) && parent != item)
                    parent.Items.Add(item);
                else
                    Items.Add(item);
            }
            foreach (var item in made)
                ItemDataBound?.Invoke(this, new RadPanelBarEventArgs(item));
        }

        /// <summary>
        /// A click posts back and toggles Expanded on the server, whereas Telerik's panel bar
        /// expands and collapses items in the browser.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            RadPanelItem item = null;
            foreach (var index in eventArgument.Split('_').Select(int.Parse))
                item = (item == null ? Items : item.Items)[index];
            item.Expanded = !item.Expanded;
            ItemClick?.Invoke(this, new RadPanelBarEventArgs(item));
        }

        private static object[] Save(RadPanelItem item) => new object[] { item.Text, item.Value, item.Expanded, item.Items.Select(Save).ToArray() };

        private static RadPanelItem Load(object[] state)
        {
            var item = new RadPanelItem { Text = (string)state[0], Value = (string)state[1], Expanded = (bool)state[2] };
            item.Items.AddRange(((object[])state[3]).Cast<object[]>().Select(Load));
            return item;
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            Items.Clear();
            Items.AddRange(((object[])pair.Second).Cast<object[]>().Select(Load));
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), Items.Select(Save).ToArray());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items, "");
        }

        private void RenderItems(HtmlTextWriter writer, List<RadPanelItem> level, string path)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (var i = 0; i < level.Count; i++)
            {
                var itemPath = path + i;
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.Write("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, itemPath, true)) + "\">" + HttpUtility.HtmlEncode(level[i].Text) + "</a>");
                // Only the children of expanded items are written, so a collapsed branch is absent
                // from the page. Telerik's panel bar writes every level and hides collapsed items
                // on the client.
                if (level[i].Expanded && level[i].Items.Count > 0)
                    RenderItems(writer, level[i].Items, itemPath + "_");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class RadPanelItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Expanded { get; set; }
        public List<RadPanelItem> Items { get; } = new List<RadPanelItem>();

        /// <summary>The row the item was bound from.</summary>
        public object DataItem { get; internal set; }
    }

    public class RadPanelBarEventArgs : EventArgs
    {
        internal RadPanelBarEventArgs(RadPanelItem item)
        {
            Item = item;
        }

        public RadPanelItem Item { get; private set; }
    }
}
