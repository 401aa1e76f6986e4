/*
 * Shows a fixed-size About dialog whose single label lists the product name, the running
 * assembly's version and Program.PortalUrl, and which closes from its OK button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Ui
{
    /// <summary>
    /// The tool's name and version, and the portal it is signed in to.
    /// </summary>
    public class frmAbout : RadForm
    {
        private RadLabel UxLabelAbout;
        private RadButton UxButtonOk;

        public frmAbout()
        {
            InitializeComponent();

            Text = Translations.Common.About;
            UxButtonOk.Text = Translations.Common.Ok;
            // GetExecutingAssembly is the assembly that holds this form, so the version shown is
            // the one that assembly was built with.
            UxLabelAbout.Text = "Skyline CostManager" + Environment.NewLine
                + "Version " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine
                + Program.PortalUrl;
        }

        private void UxButtonOkClick(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.UxLabelAbout = new Telerik.WinControls.UI.RadLabel();
            this.UxButtonOk = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // 
            // UxLabelAbout
            // 
            this.UxLabelAbout.Location = new System.Drawing.Point(20, 20);
            this.UxLabelAbout.Name = "UxLabelAbout";
            this.UxLabelAbout.Size = new System.Drawing.Size(300, 60);
            // 
            // UxButtonOk
            // 
            this.UxButtonOk.Location = new System.Drawing.Point(220, 92);
            this.UxButtonOk.Name = "UxButtonOk";
            this.UxButtonOk.Size = new System.Drawing.Size(100, 26);
            this.UxButtonOk.TabIndex = 0;
            this.UxButtonOk.Click += new System.EventHandler(this.UxButtonOkClick);
            // 
            // frmAbout
            // 
            this.ClientSize = new System.Drawing.Size(340, 132);
            this.Controls.Add(this.UxLabelAbout);
            this.Controls.Add(this.UxButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
