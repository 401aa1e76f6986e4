// Stand-in for Telerik UI for WinForms' RadSpinEditor (Telerik.WinControls.UI.dll), not available
// here: a NumericUpDown whose text is edited in a HostedTextBoxBase, the box that
// SpinElement.TextBoxItem.TextBoxControl hands to callers (their MouseUp handlers cast the sender
// to it).
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>The text box hosted inside an editor.</summary>
    public class HostedTextBoxBase : TextBox
    {
    }

    public class RadTextBoxItem : RadElement
    {
        public RadTextBoxItem(HostedTextBoxBase textBox)
        {
            TextBoxControl = textBox;
        }

        public HostedTextBoxBase TextBoxControl { get; }

        public bool HideSelection
        {
            get { return TextBoxControl.HideSelection; }
            set { TextBoxControl.HideSelection = value; }
        }

        public void SelectAll()
        {
            TextBoxControl.SelectAll();
        }
    }

    public class RadSpinElement : RadElement
    {
        public RadSpinElement(RadTextBoxItem textBoxItem)
        {
            TextBoxItem = textBoxItem;
            EnableMouseWheel = true;
        }

        public RadTextBoxItem TextBoxItem { get; }

        public bool EnableMouseWheel { get; set; }
    }

    public class RadSpinEditor : NumericUpDown
    {
        private const int WmSetFocus = 0x0007;
        private readonly HostedTextBoxBase textBox = new HostedTextBoxBase();
        private readonly Control upDownButtons;

        public RadSpinEditor()
        {
            RootElement = new RootRadElement(this);
            SpinElement = new RadSpinElement(new RadTextBoxItem(textBox));

            // The framework's own edit box makes way for the hosted one.
            var edit = Controls.OfType<TextBox>().FirstOrDefault();
            upDownButtons = Controls.Cast<Control>().FirstOrDefault(c => c != edit);
            if (edit != null)
                Controls.Remove(edit);
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            textBox.BringToFront();

            textBox.TextChanged += (sender, e) => OnTextBoxTextChanged(sender, e);
            textBox.KeyPress += (sender, e) => OnTextBoxKeyPress(sender, e);
            textBox.KeyDown += (sender, e) => OnTextBoxKeyDown(sender, e);
            textBox.LostFocus += (sender, e) => OnTextBoxLostFocus(sender, e);
            textBox.KeyUp += (sender, e) => OnKeyUp(e);
            textBox.Click += (sender, e) => OnClick(e);
        }

        public RootRadElement RootElement { get; }

        public RadSpinElement SpinElement { get; }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public HorizontalAlignment TextAlignment
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        public bool ShowUpDownButtons
        {
            get { return upDownButtons == null || upDownButtons.Visible; }
            set { if (upDownButtons != null) upDownButtons.Visible = value; }
        }

        public decimal? NullableValue
        {
            get { return Value; }
            // A null value is ignored and the getter never returns null, unlike Telerik's spin
            // editor, whose NullableValue can hold null.
            set { if (value.HasValue) Value = value.Value; }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (SpinElement.EnableMouseWheel)
                base.OnMouseWheel(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Focus goes to the hosted box (the framework would give it to its removed one).
            if (m.Msg == WmSetFocus)
            {
                textBox.Focus();
                return;
            }
            base.WndProc(ref m);
        }
    }
}
