// Stand-in for the element tree of Telerik UI for WinForms (Telerik.WinControls.dll), which is not
// available here. The controls of the stand-in are plain Windows Forms controls; their elements
// keep the settings the designer code writes and hand on the few that matter to the control.
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility
    {
        Visible,
        Collapsed
    }

    public enum RadAutoSizeMode
    {
        WrapAroundChildren
    }

    public class RadElement
    {
        public virtual ElementVisibility Visibility { get; set; }
    }

    /// <summary>A control's root element: its Enabled is the control's own.</summary>
    public class RootRadElement : RadElement
    {
        private readonly Control owner;

        public RootRadElement(Control owner)
        {
            this.owner = owner;
        }

        public bool Enabled
        {
            get { return owner.Enabled; }
            set { owner.Enabled = value; }
        }

        public RadAutoSizeMode AutoSizeMode { get; set; }

        public bool StretchHorizontally { get; set; }

        public bool StretchVertically { get; set; }

        public Rectangle ControlBounds { get; set; }
    }
}
