// Stand-in for Telerik UI for WinForms' RadCheckBox and RadRadioButton (Telerik.WinControls.UI.dll),
// not available here: the framework's CheckBox and RadioButton, raising ToggleStateChanged when
// their check state changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public RadCheckBox()
        {
            RootElement = new RootRadElement(this);
        }

        public RootRadElement RootElement { get; }

        public event StateChangedEventHandler ToggleStateChanged;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Raised with empty arguments, whereas Telerik's StateChangedEventArgs carries the new
            // ToggleState; handlers here have to read the state from the control itself.
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs());
        }
    }

    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        public event StateChangedEventHandler ToggleStateChanged;

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public bool TextWrap { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs());
        }
    }
}
