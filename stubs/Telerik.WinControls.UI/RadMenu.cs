// Stand-in for Telerik UI for WinForms' menu and status strip (Telerik.WinControls.UI.dll), not
// available here: the framework's MenuStrip, ToolStripMenuItem and StatusStrip.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadMenu : MenuStrip
    {
    }

    public class RadMenuItem : ToolStripMenuItem
    {
    }

    public class RadStatusStrip : StatusStrip
    {
    }
}
