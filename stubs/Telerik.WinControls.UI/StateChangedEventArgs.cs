// Stand-in for Telerik UI for WinForms' ToggleStateChanged event (Telerik.WinControls.UI.dll), not
// available here. Raised by RadCheckBox and RadRadioButton when their check state changes.
namespace Telerik.WinControls.UI
{
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class StateChangedEventArgs : Telerik.WinControls.StateChangedEventArgs
    {
    }
}
