// Stand-in for Telerik.Web.UI's RadDropDownList, DropDownListItem, DropDownListItemCollection and
// DropDownListEventArgs (Telerik UI for ASP.NET AJAX is not available here). A plain
// DropDownList: Items is a view over the DropDownList's own ListItems, so the entries render as a
// <select> and come back from view state.
using System;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Items is replaced by the Telerik-style collection, so the markup parser must not look for a
    // default "Items" property (the two would be ambiguous); entries are added from code.
    [System.Web.UI.ParseChildren(true)]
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

        internal ListItemCollection ListItems
        {
            get { return base.Items; }
        }

        /// <summary>
        /// Raised on a postback whose posted selection differs from the one rendered.
        /// </summary>
        public event EventHandler<DropDownListEventArgs> ItemSelected;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var handler = ItemSelected;
            if (handler != null)
            {
                handler(this, new DropDownListEventArgs());
            }
        }
    }

    public class DropDownListItem
    {
        private readonly ListItem listItem;
        private RadDropDownList owner;

        public DropDownListItem()
        {
            listItem = new ListItem();
        }

        internal DropDownListItem(ListItem listItem, RadDropDownList owner)
        {
            this.listItem = listItem;
            this.owner = owner;
        }

        internal ListItem ListItem
        {
            get { return listItem; }
        }

        internal RadDropDownList Owner
        {
            set { owner = value; }
        }

        public string Text
        {
            get { return listItem.Text; }
            set { listItem.Text = value; }
        }

        /// <summary>Only one entry is selected at a time: selecting this one clears the others.</summary>
        public bool Selected
        {
            get { return listItem.Selected; }
            set
            {
                if (value && owner != null)
                    owner.ClearSelection();
                listItem.Selected = value;
            }
        }

        /// <summary>Position in the owner's list, or -1 before the item is added.</summary>
        public int Index
        {
            get { return owner == null ? -1 : owner.ListItems.IndexOf(listItem); }
        }
    }

    public class DropDownListItemCollection
    {
        private readonly RadDropDownList owner;

        internal DropDownListItemCollection(RadDropDownList owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.ListItems.Count; }
        }

        public DropDownListItem this[int index]
        {
            get { return new DropDownListItem(owner.ListItems[index], owner); }
        }

        public void Add(DropDownListItem item)
        {
            item.Owner = owner;
            owner.ListItems.Add(item.ListItem);
        }
    }

    /// <summary>
    /// The arguments of the list's selection events; the handlers read the list's SelectedItem.
    /// </summary>
    public class DropDownListEventArgs : EventArgs
    {
    }
}
