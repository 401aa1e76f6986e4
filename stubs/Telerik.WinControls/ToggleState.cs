// Stand-in for the toggle states of Telerik UI for WinForms (Telerik.WinControls.dll), not
// available here.
namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On
    }
}
