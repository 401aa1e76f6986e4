// Stand-in for Telerik UI for WinForms' RadForm (Telerik.WinControls.UI.dll), not available here:
// a plain Form.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form
    {
    }
}
