// Stand-in for Telerik UI for WinForms' toggle-state event arguments (Telerik.WinControls.dll), not
// available here. The handlers take them from Telerik.WinControls or from Telerik.WinControls.UI,
// where a derived class of the same name is raised, so both kinds of handler bind.
using System;

namespace Telerik.WinControls
{
    public class StateChangedEventArgs : EventArgs
    {
    }
}
