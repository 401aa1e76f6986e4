// Stand-in for Telerik UI for WinForms' simple controls (Telerik.WinControls.UI.dll), not available
// here: RadLabel, RadButton, RadTextBox and RadGroupBox are the framework's Label, Button, TextBox
// and GroupBox; RootElement keeps the designer's element settings.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel()
        {
            RootElement = new RootRadElement(this);
        }

        public RootRadElement RootElement { get; }

        /// <summary>A plain label does not scroll; the setting is kept.</summary>
        public bool AutoScroll { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public RadButton()
        {
            RootElement = new RootRadElement(this);
        }

        public RootRadElement RootElement { get; }

        public ContentAlignment ImageAlignment
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadTextBox()
        {
            RootElement = new RootRadElement(this);
        }

        public RootRadElement RootElement { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public RadGroupBox()
        {
            RootElement = new RootRadElement(this);
        }

        public RootRadElement RootElement { get; }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
