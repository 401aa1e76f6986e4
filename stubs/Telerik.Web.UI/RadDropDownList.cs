// Stand-in for Telerik.Web.UI's RadDropDownList, DropDownListItem, DropDownListItemCollection and
// their event arguments (Telerik UI for ASP.NET AJAX is not available here). A plain
// DropDownList: Items is a view over the DropDownList's own ListItems, so the entries render as a
// <select> and come back from view state. With an ItemTemplate, binding also builds each item's
// template (rendered after the list), where the page finds the item's controls.
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Items is replaced by the Telerik-style collection, so the markup parser must not look for a
    // default "Items" property (the two would be ambiguous); entries are added from code.
    [ParseChildren(true)]
    public class RadDropDownList : DropDownList
    {
        public new DropDownListItemCollection Items
        {
            get { return new DropDownListItemCollection(this); }
        }

        public new DropDownListItem SelectedItem
        {
            get
            {
                var index = SelectedIndex;
                return index < 0 ? null : Items[index];
            }
        }

        /// <summary>Text of the chosen entry; setting it chooses the entry with that text (null: none).</summary>
        public string SelectedText
        {
            get { return SelectedItem == null ? null : SelectedItem.Text; }
            set
            {
                ClearSelection();
                var item = value == null ? null : FindItemByText(value);
                if (item != null)
                    item.Selected = true;
            }
        }

        /// <summary>Text shown first while nothing is chosen.</summary>
        public string DefaultMessage { get; set; }

        public RenderMode RenderMode { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(DropDownListItemContainer))]
        public ITemplate ItemTemplate { get; set; }

        private readonly System.Collections.Generic.Dictionary<ListItem, DropDownListItemContainer> containers = new System.Collections.Generic.Dictionary<ListItem, DropDownListItemContainer>();

        internal Control FindItemControl(ListItem listItem, string id)
        {
            DropDownListItemContainer container;
            return containers.TryGetValue(listItem, out container) ? container.FindControl(id) : null;
        }

        public DropDownListItem FindItemByText(string text) => Items.FindItemByText(text);

        public DropDownListItem FindItemByValue(string value) => Items.FindItemByValue(value);

        /// <summary>The first entry whose value matches, with or without regard to case.</summary>
        public DropDownListItem FindItemByValue(string value, bool ignoreCase) =>
            ignoreCase ? Items.FirstOrDefault(i => string.Equals(i.Value, value, StringComparison.OrdinalIgnoreCase)) : FindItemByValue(value);

        /// <summary>
        /// Raised on a postback whose posted selection differs from the one rendered.
        /// </summary>
        public event EventHandler<DropDownListEventArgs> ItemSelected;

        public new event EventHandler<DropDownListEventArgs> SelectedIndexChanged;

        public event EventHandler<DropDownListItemEventArgs> ItemDataBound;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ItemSelected?.Invoke(this, new DropDownListEventArgs());
            SelectedIndexChanged?.Invoke(this, new DropDownListEventArgs());
        }

        protected override void PerformDataBinding(System.Collections.IEnumerable dataSource)
        {
            var rows = dataSource == null ? new object[0] : dataSource.Cast<object>().ToArray();
            var first = base.Items.Count;
            base.PerformDataBinding(rows);
            for (var i = first; i < base.Items.Count && i - first < rows.Length; i++)
            {
                var item = Items[i];
                item.DataItem = rows[i - first];
                if (ItemTemplate != null)
                {
                    var container = new DropDownListItemContainer(item.DataItem);
                    ItemTemplate.InstantiateIn(container);
                    Controls.Add(container);
                    container.DataBind();
                    containers[item.ListItem] = container;
                }
                ItemDataBound?.Invoke(this, new DropDownListItemEventArgs(item));
            }
        }

        protected override ControlCollection CreateControlCollection() => new ControlCollection(this);

        public override void RenderControl(HtmlTextWriter writer)
        {
            base.RenderControl(writer);
            foreach (Control container in Controls)
                container.RenderControl(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(DefaultMessage) && SelectedIndex < 0)
            {
                writer.Write("<option value=\"\">" + System.Web.HttpUtility.HtmlEncode(DefaultMessage) + "</option>");
            }
            base.RenderContents(writer);
        }
    }

    public class DropDownListItem : ControlItem
    {
        public DropDownListItem() : base(new ListItem())
        {
        }

        public DropDownListItem(string text) : base(new ListItem(text))
        {
        }

        public DropDownListItem(string text, string value) : base(new ListItem(text, value))
        {
        }

        internal DropDownListItem(ListItem listItem) : base(listItem)
        {
        }

        /// <summary>A control of the item's template.</summary>
        public Control FindControl(string id)
        {
            return ((RadDropDownList)OwnerList).FindItemControl(ListItem, id);
        }

        /// <summary>Only one entry is selected at a time: selecting this one clears the others.</summary>
        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                if (value && OwnerList != null)
                    OwnerList.ClearSelection();
                base.Selected = value;
            }
        }
    }

    public class DropDownListItemContainer : Control, INamingContainer
    {
        internal DropDownListItemContainer(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; private set; }
    }

    public class DropDownListItemCollection : ControlItemCollection<DropDownListItem>
    {
        internal DropDownListItemCollection(RadDropDownList owner) : base(owner, i => new DropDownListItem(i))
        {
        }

        /// <summary>Adds an item whose text is also its value.</summary>
        public void Add(string text) => Add(new DropDownListItem(text));
    }

    /// <summary>
    /// The arguments of the list's selection events; the handlers read the list's SelectedItem.
    /// </summary>
    public class DropDownListEventArgs : EventArgs
    {
    }

    public class DropDownListItemEventArgs : EventArgs
    {
        internal DropDownListItemEventArgs(DropDownListItem item)
        {
            Item = item;
        }

        public DropDownListItem Item { get; private set; }
    }
}
