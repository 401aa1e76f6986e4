// Stand-in for Telerik.Web.UI's RadListBox and RadListBoxItem (Telerik UI for ASP.NET AJAX is not
// available here). A plain ListBox: Items is a view over the ListBox's own items, so added items
// render as the options of a <select> and come back from view state.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true)]
    public class RadListBox : ListBox
    {
        public new RadListBoxItemCollection Items
        {
            get { return new RadListBoxItemCollection(this); }
        }

        internal ListItemCollection BaseItems
        {
            get { return base.Items; }
        }
    }

    public class RadListBoxItem
    {
        public RadListBoxItem(string text)
        {
            ListItem = new ListItem(text);
        }

        internal ListItem ListItem { get; private set; }
    }

    public class RadListBoxItemCollection
    {
        private readonly RadListBox owner;

        internal RadListBoxItemCollection(RadListBox owner)
        {
            this.owner = owner;
        }

        public void Add(RadListBoxItem item)
        {
            owner.BaseItems.Add(item.ListItem);
        }
    }
}
