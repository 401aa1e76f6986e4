// Stand-in for Telerik.Web.UI's RadListView, RadListViewDataItem and RadListViewItemEventArgs,
// and RadRotator (Telerik UI for ASP.NET AJAX is not available here). Both repeat their
// ItemTemplate once per row of DataSource, as plain data-bound controls; the list view raises
// ItemDataBound per item, and Rebind binds it again to its current DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadListView : CompositeDataBoundControl
    {
        private readonly List<RadListViewDataItem> items = new List<RadListViewDataItem>();

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadListViewDataItem))]
        public ITemplate ItemTemplate { get; set; }

        public IList<RadListViewDataItem> Items
        {
            get
            {
                EnsureChildControls();
                return items;
            }
        }

        public event EventHandler<RadListViewItemEventArgs> ItemDataBound;

        /// <summary>
        /// Rebind here only calls DataBind on the current DataSource; Telerik's Rebind raises
        /// NeedDataSource first to fetch the data, and this stub has no such event.
        /// </summary>
        public void Rebind()
        {
            DataBind();
        }

        /// <summary>
        /// Each item is added directly as a child of the list view; Telerik's RadListView puts
        /// items at the ItemPlaceholderID placeholder inside its LayoutTemplate, which this stub
        /// does not have.
        /// </summary>
        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            items.Clear();
            var index = 0;
            foreach (var row in dataSource)
            {
                var item = new RadListViewDataItem(row); index++;
                ItemTemplate?.InstantiateIn(item);
                Controls.Add(item);
                items.Add(item);
                if (dataBinding)
                {
                    item.DataBind();
                    ItemDataBound?.Invoke(this, new RadListViewItemEventArgs(item));
                }
            }
            return index;
        }
    }

    public class RadListViewDataItem : Control, INamingContainer
    {
        internal RadListViewDataItem(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; private set; }
    }

    public class RadListViewItemEventArgs : EventArgs
    {
        internal RadListViewItemEventArgs(RadListViewDataItem item)
        {
            Item = item;
        }

        public RadListViewDataItem Item { get; private set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadRotator : CompositeDataBoundControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadListViewDataItem))]
        public ITemplate ItemTemplate { get; set; }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            var index = 0;
            foreach (var row in dataSource)
            {
                var item = new RadListViewDataItem(row); index++;
                ItemTemplate?.InstantiateIn(item);
                Controls.Add(item);
                if (dataBinding)
                    item.DataBind();
            }
            return index;
        }
    }
}
