// Stand-in for Telerik.Web.UI's RadListBox, RadListBoxItem, RadListBoxItemCollection and their
// event arguments (Telerik UI for ASP.NET AJAX is not available here). A plain ListBox: Items is
// a view over the ListBox's own items, so added items render as the options of a <select> and
// come back from view state; with CheckBoxes, the checked items are the selected ones. With
// AllowReorder or TransferToID it renders buttons that post back to move the selected items up
// or down, or over to the other list box, and then raises Reordered or Transferred.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true)]
    public class RadListBox : ListBox, INamingContainer, IPostBackEventHandler
    {
        public RadListBox()
        {
            SelectionMode = ListSelectionMode.Multiple;
        }

        public new RadListBoxItemCollection Items
        {
            get { return new RadListBoxItemCollection(this); }
        }

        public new RadListBoxItem SelectedItem
        {
            get { return SelectedItems.FirstOrDefault(); }
        }

        public IList<RadListBoxItem> SelectedItems
        {
            get { return ((IEnumerable<RadListBoxItem>)Items).Where(i => i.Selected).ToList(); }
        }

        public IList<RadListBoxItem> CheckedItems
        {
            get { return ((IEnumerable<RadListBoxItem>)Items).Where(i => i.Checked).ToList(); }
        }

        public RadListBoxItem FindItemByText(string text) => Items.FindItemByText(text);

        public RadListBoxItem FindItemByValue(string value) => Items.FindItemByValue(value);

        public int FindItemIndexByValue(string value) => base.Items.IndexOf(base.Items.FindByValue(value));

        public bool CheckBoxes { get; set; }
        public bool ShowCheckAll { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowReorder { get; set; }
        public string TransferToID { get; set; }
        /// <summary>The data field of the items' keys (the values come from DataValueField).</summary>
        public string DataKeyField { get; set; }
        public RenderMode RenderMode { get; set; }
        /// <summary>Text shown when the list is empty (kept, not shown).</summary>
        public string EmptyMessage { get; set; }

        public RadListBoxSort Sort
        {
            get { return (RadListBoxSort?)ViewState["Sort"] ?? RadListBoxSort.None; }
            set { ViewState["Sort"] = value; }
        }

        /// <summary>Template shown under the list; the page finds its controls through Footer.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadListBox))]
        public ITemplate FooterTemplate { get; set; }

        private Panel footer;
        public Control Footer
        {
            get
            {
                EnsureChildControls();
                return footer;
            }
        }

        /// <summary>Template shown above the list; the page finds its controls through Header.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadListBox))]
        public ITemplate HeaderTemplate { get; set; }

        private Panel header;
        public Control Header
        {
            get
            {
                EnsureChildControls();
                return header;
            }
        }

        protected override void CreateChildControls()
        {
            header = new Panel { ID = "Header" };
            HeaderTemplate?.InstantiateIn(header);
            Controls.Add(header);
            footer = new Panel { ID = "Footer" };
            FooterTemplate?.InstantiateIn(footer);
            Controls.Add(footer);
        }

        public event EventHandler<RadListBoxTransferredEventArgs> Transferred;
        public event EventHandler<RadListBoxEventArgs> Reordered;

        /// <summary>Puts the items in the order of Sort now.</summary>
        public void SortItems()
        {
            if (Sort != RadListBoxSort.None)
                Items.Sort();
            if (Sort == RadListBoxSort.Descending)
            {
                var items = base.Items.Cast<ListItem>().Reverse().ToArray();
                base.Items.Clear();
                base.Items.AddRange(items);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (Sort != RadListBoxSort.None)
                Items.Sort();
            if (Sort == RadListBoxSort.Descending)
            {
                var items = base.Items.Cast<ListItem>().Reverse().ToArray();
                base.Items.Clear();
                base.Items.AddRange(items);
            }
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            header?.RenderControl(writer);
            base.Render(writer);
            var commands = new List<string>();
            if (AllowReorder)
                commands.AddRange(new[] { "up", "down" });
            if (!string.IsNullOrEmpty(TransferToID))
                commands.Add("transfer");
            foreach (var command in commands)
            {
                writer.Write("<input type=\"button\" value=\"" + command + "\" onclick=\"" + Page.ClientScript.GetPostBackEventReference(this, command, true) + "\" />");
            }
            footer?.RenderControl(writer);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            var items = base.Items;
            var selected = items.Cast<ListItem>().Where(i => i.Selected).ToList();
            if (eventArgument == "transfer")
            {
                var destination = (RadListBox)NamingContainer.FindControl(TransferToID);
                foreach (var item in selected)
                {
                    items.Remove(item);
                    destination.Items.Add(new RadListBoxItem(item));
                }
                Transferred?.Invoke(this, new RadListBoxTransferredEventArgs());
                return;
            }
            if (eventArgument != "up" && eventArgument != "down")
                return;
            var step = eventArgument == "up" ? -1 : 1;
            foreach (var item in step < 0 ? selected : Enumerable.Reverse(selected))
            {
                var index = items.IndexOf(item);
                if (index + step < 0 || index + step >= items.Count)
                    continue;
                items.RemoveAt(index);
                items.Insert(index + step, item);
            }
            Reordered?.Invoke(this, new RadListBoxEventArgs());
        }
    }

    public class RadListBoxItem : ControlItem
    {
        public RadListBoxItem() : base(new ListItem())
        {
        }

        public RadListBoxItem(string text) : base(new ListItem(text))
        {
        }

        public RadListBoxItem(string text, string value) : base(new ListItem(text, value))
        {
        }

        internal RadListBoxItem(ListItem listItem) : base(listItem)
        {
        }

        /// <summary>With check boxes shown, a checked item is a selected option.</summary>
        public bool Checked
        {
            get { return Selected; }
            set { Selected = value; }
        }
    }

    public class RadListBoxItemCollection : ControlItemCollection<RadListBoxItem>
    {
        internal RadListBoxItemCollection(RadListBox owner) : base(owner, i => new RadListBoxItem(i))
        {
        }

        /// <summary>foreach over a list box's items sees the items (the pages read Value, Text, Index).</summary>
        public new IEnumerator<RadListBoxItem> GetEnumerator()
        {
            return ((IEnumerable<RadListBoxItem>)this).GetEnumerator();
        }
    }

    public enum RadListBoxSort
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>The arguments of Reordered; the handlers read the list's items.</summary>
    public class RadListBoxEventArgs : EventArgs
    {
    }

    /// <summary>The arguments of Transferred; the handlers read the two lists.</summary>
    public class RadListBoxTransferredEventArgs : RadListBoxEventArgs
    {
    }
}
