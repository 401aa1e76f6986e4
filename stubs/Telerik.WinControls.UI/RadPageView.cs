// Stand-in for Telerik UI for WinForms' RadPageView (Telerik.WinControls.UI.dll), not available
// here: a TabControl whose pages are TabPages. Collapsing a page's Item takes its tab out of the
// strip; the page itself stays.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum StripViewButtons
    {
        All
    }

    public class RadPageViewStripElement : RadElement
    {
        public StripViewButtons StripButtons { get; set; }
    }

    public class RadPageView : TabControl, ISupportInitialize
    {
        private readonly RadPageViewStripElement stripElement = new RadPageViewStripElement();

        public RadPageViewPage SelectedPage
        {
            get { return SelectedTab as RadPageViewPage; }
            set { SelectedTab = value; }
        }

        /// <summary>The view's one child element: its tab strip.</summary>
        public RadElement GetChildAt(int index)
        {
            return stripElement;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RadPageViewPage : TabPage
    {
        public RadPageViewPage()
        {
            Item = new RadPageViewItem(this);
        }

        public RadPageViewItem Item { get; }

        public SizeF ItemSize { get; set; }
    }

    /// <summary>The page's tab in the strip.</summary>
    public class RadPageViewItem : RadElement
    {
        private readonly TabPage page;
        private TabControl owner;
        private int index;
        private ElementVisibility visibility;

        public RadPageViewItem(TabPage page)
        {
            this.page = page;
        }

        public override ElementVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (value == visibility)
                    return;
                visibility = value;
                if (value == ElementVisibility.Collapsed)
                {
                    owner = page.Parent as TabControl;
                    if (owner == null)
                        return;
                    index = owner.TabPages.IndexOf(page);
                    owner.TabPages.Remove(page);
                }
                else if (owner != null)
                {
                    owner.TabPages.Insert(System.Math.Min(index, owner.TabPages.Count), page);
                    owner = null;
                }
            }
        }
    }
}
