/*
 * A panel whose only label fills it and shows the translated loading text, centred in large blue
 * type; it holds no logic.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Controls
{
    /// <summary>
    /// The overlay shown over a list while it is fetched again from the pricing service.
    /// </summary>
    public class CtrlWaiting : UserControl
    {
        private RadLabel UxLabelLoading;

        public CtrlWaiting()
        {
            InitializeComponent();
            UxLabelLoading.Text = Translations.CostManager.Loading;
        }

        private void InitializeComponent()
        {
            this.UxLabelLoading = new Telerik.WinControls.UI.RadLabel();
            this.SuspendLayout();
            // 
            // UxLabelLoading
            // 
            this.UxLabelLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxLabelLoading.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.UxLabelLoading.ForeColor = System.Drawing.Color.Blue;
            this.UxLabelLoading.Name = "UxLabelLoading";
            this.UxLabelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlWaiting
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.UxLabelLoading);
            this.Name = "CtrlWaiting";
            this.Size = new System.Drawing.Size(790, 659);
            this.ResumeLayout(false);
        }
    }
}
