// Stand-in for Telerik.Web.UI's ControlItem, the base of the list items (combo box, drop-down
// list, list box), and the RenderMode setting (Telerik UI for ASP.NET AJAX is not available
// here). An item is a view over a ListItem of the framework list control that renders it, so
// the entries render as <option>s and come back from view state; its style goes into the
// option's style attribute.
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum RenderMode
    {
        Classic,
        Lightweight,
        Native,
        Mobile,
        Auto
    }

    public abstract class ControlItem
    {
        private Style style;

        protected ControlItem(ListItem listItem)
        {
            ListItem = listItem;
        }

        internal ListItem ListItem { get; private set; }

        /// <summary>The list control that renders the item; null until the item is added.</summary>
        internal ListControl OwnerList { get; private set; }

        internal void Attach(ListControl owner)
        {
            OwnerList = owner;
            if (style != null)
                owner.PreRender += (s, e) => WriteStyle();
        }

        /// <summary>The row the item was bound from, during data binding.</summary>
        public object DataItem { get; internal set; }

        public string Text
        {
            get { return ListItem.Text; }
            set { ListItem.Text = value; }
        }

        public string Value
        {
            get { return ListItem.Value; }
            set { ListItem.Value = value; }
        }

        public bool Enabled
        {
            get { return ListItem.Enabled; }
            set { ListItem.Enabled = value; }
        }

        public virtual bool Selected
        {
            get { return ListItem.Selected; }
            set { ListItem.Selected = value; }
        }

        public string ToolTip
        {
            get { return ListItem.Attributes["title"]; }
            set { ListItem.Attributes["title"] = value; }
        }

        public string ImageUrl
        {
            get { return ListItem.Attributes["data-image"]; }
            set { ListItem.Attributes["data-image"] = value; }
        }

        public AttributeCollection Attributes
        {
            get { return ListItem.Attributes; }
        }

        public CssStyleCollection Style
        {
            get { return ListItem.Attributes.CssStyle; }
        }

        /// <summary>Colours and font, written into the option's style when the list renders.</summary>
        private Style ItemStyle
        {
            get
            {
                if (style == null)
                {
                    style = new Style();
                    if (OwnerList != null)
                        OwnerList.PreRender += (s, e) => WriteStyle();
                }
                return style;
            }
        }

        public Color ForeColor
        {
            get { return ItemStyle.ForeColor; }
            set { ItemStyle.ForeColor = value; }
        }

        public Color BackColor
        {
            get { return ItemStyle.BackColor; }
            set { ItemStyle.BackColor = value; }
        }

        /// <summary>The item's font; its settings reach the option when the list renders.</summary>
        public FontInfo Font
        {
            get { return ItemStyle.Font; }
        }

        /// <summary>Position in the owner's list, or -1 before the item is added.</summary>
        public int Index
        {
            get { return OwnerList == null ? -1 : OwnerList.Items.IndexOf(ListItem); }
        }

        private void WriteStyle()
        {
            if (style == null)
                return;
            var attributes = style.GetStyleAttributes(null);
            foreach (string key in attributes.Keys)
            {
                Style[key] = attributes[key];
            }
        }
    }
}

namespace Telerik.Web.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The items of a list control, as a view over the ListItems of the framework list control
    /// that renders them.
    /// </summary>
    public abstract class ControlItemCollection<T> : IEnumerable<T> where T : ControlItem
    {
        private readonly ListControl owner;
        private readonly Func<ListItem, T> wrap;

        internal ControlItemCollection(ListControl owner, Func<ListItem, T> wrap)
        {
            this.owner = owner;
            this.wrap = wrap;
        }

        private ListItemCollection ListItems
        {
            get { return owner.Items; }
        }

        public int Count
        {
            get { return ListItems.Count; }
        }

        public T this[int index]
        {
            get { return Wrap(ListItems[index]); }
        }

        public void Add(T item)
        {
            item.Attach(owner);
            ListItems.Add(item.ListItem);
        }

        public void Insert(int index, T item)
        {
            item.Attach(owner);
            ListItems.Insert(index, item.ListItem);
        }

        public void Remove(T item)
        {
            ListItems.Remove(item.ListItem);
        }

        public void RemoveAt(int index)
        {
            ListItems.RemoveAt(index);
        }

        public void Clear()
        {
            ListItems.Clear();
        }

        public T FindItemByValue(string value)
        {
            var item = ListItems.FindByValue(value);
            return item == null ? null : Wrap(item);
        }

        public T FindItemByText(string text)
        {
            var item = ListItems.FindByText(text);
            return item == null ? null : Wrap(item);
        }

        /// <summary>Orders the items by their text.</summary>
        public void Sort()
        {
            var sorted = ListItems.Cast<ListItem>().OrderBy(i => i.Text, StringComparer.CurrentCulture).ToArray();
            ListItems.Clear();
            ListItems.AddRange(sorted);
        }

        private T Wrap(ListItem listItem)
        {
            var item = wrap(listItem);
            item.Attach(owner);
            return item;
        }

        // foreach sees plain objects (callers name the item type they expect); LINQ sees items.
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable<T>)this).GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return ListItems.Cast<ListItem>().Select(Wrap).GetEnumerator();
        }
    }
}
