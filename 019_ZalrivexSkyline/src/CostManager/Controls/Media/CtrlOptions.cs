/*
 * One row of an option list. Callers fill it through the setters before showing it. The edit
 * button switches the price between locked and editable, and saves it through Program.WebService
 * on the second click. The banding button stays hidden unless EnableBandingButton shows it. It
 * opens FrmItemBanding with the row's id, name, value, type and current price, and copies back any
 * price that dialog reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Ui;
using Zalrivex.Skyline.Resources.Common;
using Telerik.WinControls;

namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    /// <summary>
    /// One option price row of the per-document and per-order lists: the option's name and its
    /// price, edited and saved through the pricing service. Custom document options also open
    /// their quantity bands.
    /// </summary>
    public class CtrlOptions : UserControl
    {
        /// <summary>
        /// Stays Guid.Empty until SetElementId is called; both the save and the banding dialog use
        /// whatever is set here.
        /// </summary>
        private Guid ElementId = Guid.Empty;
        private string ElementValue;
        private string ElementType;
        /// <summary>
        /// False: the price box is locked and the button shows the edit icon. True: the box is
        /// unlocked and the button shows the save icon.
        /// </summary>
        private bool InEditMode = false;

        private Telerik.WinControls.UI.RadLabel UxLabelOptionName;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinPrice;
        private Telerik.WinControls.UI.RadButton UxButtonBanding;
        private Telerik.WinControls.UI.RadButton UxButtonEdit;

        public CtrlOptions()
        {
            InitializeComponent();

            // The wheel is turned off so that scrolling over a row does not change its price.
            UxSpinPrice.SpinElement.EnableMouseWheel = false;
            UxSpinPrice.Enabled = false;
            UxButtonEdit.Image = Icons16.Edit;
            UxButtonBanding.Image = Icons16.Plus;
        }

        public void SetOptionName(string name)
        {
            UxLabelOptionName.Text = name;
        }

        public void SetElementId(Guid elementId)
        {
            ElementId = elementId;
        }

        public void SetElementValue(string value)
        {
            ElementValue = value;
        }

        public void SetElementType(string type)
        {
            ElementType = type;
        }

        public void SetPrice(decimal price)
        {
            UxSpinPrice.Value = price;
        }

        public void EnableBandingButton(bool enable)
        {
            UxButtonBanding.Visible = enable;
        }

        /// <summary>
        /// Call only once the row is in a container, since Parent is read without a check.
        /// </summary>
        public void ResizeItem()
        {
            // The row sits 30 px narrower than its parent, as the other rows do.
            Width = Parent.Width - 30;
        }

        public void SetBackgroundColour(Color colour)
        {
            BackColor = colour;
        }

        /// <summary>
        /// The first click unlocks the price, the second saves it and locks it again.
        /// </summary>
        private void UxButtonEditClick(object sender, EventArgs e)
        {
            if (!InEditMode)
            {
                InEditMode = true;
                UxSpinPrice.Enabled = true;
                UxButtonEdit.Image = Icons16.Save;
                return;
            }

            // A refused save shows a message but still locks the row; the box keeps the value that
            // was not saved.
            if (!Program.WebService.UpdateOptionPrice(ElementId, UxSpinPrice.Value))
            {
                RadMessageBox.Show("There was a problem saving this item. Please try again", Translations.Common.Error, MessageBoxButtons.OK, RadMessageIcon.Error);
            }

            InEditMode = false;
            UxSpinPrice.Enabled = false;
            UxButtonEdit.Image = Icons16.Edit;
        }

        private void UxButtonBandingClick(object sender, EventArgs e)
        {
            // The dialog is modal and disposed when it closes; BandingSaved writes its price
            // straight into the box without going through the edit button's save.
            using (var frmItemBanding = new FrmItemBanding(ElementId, UxLabelOptionName.Text, ElementValue, ElementType, UxSpinPrice.Value))
            {
                frmItemBanding.BandingSaved += price => UxSpinPrice.Value = price;
                frmItemBanding.ShowDialog();
            }
        }

        /// <summary>
        /// The price box takes four decimal places up to 2,000,000,000 and has no spin buttons. The
        /// right-anchored controls follow the row's edge when ResizeItem changes its width.
        /// </summary>
        private void InitializeComponent()
        {
            this.UxLabelOptionName = new Telerik.WinControls.UI.RadLabel();
            this.UxSpinPrice = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxButtonBanding = new Telerik.WinControls.UI.RadButton();
            this.UxButtonEdit = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // UxLabelOptionName
            // 
            this.UxLabelOptionName.Location = new System.Drawing.Point(4, 8);
            this.UxLabelOptionName.Name = "UxLabelOptionName";
            this.UxLabelOptionName.Size = new System.Drawing.Size(300, 18);
            this.UxLabelOptionName.TabIndex = 0;
            // 
            // UxSpinPrice
            // 
            this.UxSpinPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinPrice.DecimalPlaces = 4;
            this.UxSpinPrice.Location = new System.Drawing.Point(520, 7);
            this.UxSpinPrice.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinPrice.Name = "UxSpinPrice";
            this.UxSpinPrice.ShowUpDownButtons = false;
            this.UxSpinPrice.Size = new System.Drawing.Size(80, 24);
            this.UxSpinPrice.TabIndex = 1;
            this.UxSpinPrice.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UxButtonBanding
            // 
            this.UxButtonBanding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonBanding.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonBanding.Location = new System.Drawing.Point(610, 5);
            this.UxButtonBanding.Name = "UxButtonBanding";
            this.UxButtonBanding.Size = new System.Drawing.Size(24, 24);
            this.UxButtonBanding.TabIndex = 2;
            this.UxButtonBanding.Visible = false;
            this.UxButtonBanding.Click += new System.EventHandler(this.UxButtonBandingClick);
            // 
            // UxButtonEdit
            // 
            this.UxButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonEdit.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonEdit.Location = new System.Drawing.Point(640, 5);
            this.UxButtonEdit.Name = "UxButtonEdit";
            this.UxButtonEdit.Size = new System.Drawing.Size(24, 24);
            this.UxButtonEdit.TabIndex = 3;
            this.UxButtonEdit.Click += new System.EventHandler(this.UxButtonEditClick);
            // 
            // CtrlOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxLabelOptionName);
            this.Controls.Add(this.UxSpinPrice);
            this.Controls.Add(this.UxButtonBanding);
            this.Controls.Add(this.UxButtonEdit);
            this.Name = "CtrlOptions";
            this.Size = new System.Drawing.Size(670, 34);
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPrice)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
