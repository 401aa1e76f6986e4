using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Net.Api.Webservices;
using Zalrivex.Skyline.CostManager.Ui;
using Zalrivex.Skyline.Resources.Common;

namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    public partial class CtrlMediaItem : UserControl
    {
        #region Internal Variables 
        /// <summary>
        /// The owner sets these, since this control never assigns them. MediaId goes to the pricing
        /// service, while ControlId and PrinterType go only to the banding form.
        /// </summary>
        public Guid MediaId = Guid.Empty;
        public Guid ControlId = Guid.Empty;
        public int PrinterType = 0;
        public bool HasBanding = false;
        /// <summary>
        /// Only UxButtonEditClick toggles this flag, and it picks which branch the next Edit click
        /// takes.
        /// </summary>
        private bool InEditMode = false;
        #endregion

        #region Public Methods
        public void ShowBandingIcon()
        {
            UxButtonBanding.Visible = true;
            // This only shows the icon and sets HasBanding. From then on, Edit skips Save and
            // leaves the price boxes locked.
            HasBanding = true;
        }

        public void ResizeItem()
        {
            // The row needs a parent before this is called. It sits 30 px narrower than the
            // parent, so a 757 px parent gives the designer's 727 px width.
            this.Width = this.Parent.Width - 30;
        }

        public void SetBackgroundColour(Color colour)
        {
            this.BackColor = colour;
        }

        public void SetMediaName(string productName)
        {
            UxLabelProductName.Text = productName;
        }

        public void SetColourDouble(decimal val)
        {
            UxSpinColourDouble.Value = val;
        }

        public void SetColourSingle(decimal val)
        {
            UxSpinColourSingle.Value = val;
        }

        public void SetMonoDouble(decimal val)
        {
            UxSpinMonoDouble.Value = val;
        }


        public void SetMonoSingle(decimal val)
        {
            UxSpinMonoSingle.Value = val;
        }

        public void SetMedia(decimal val)
        {
            UxSpinMediaCost.Value = val;
        }
        
        public void SetLaminating(decimal val)
        {
            UxSpinLaminating.Value = val;
        }
        #endregion

        #region Constructor/Destructor and Setup 
        public CtrlMediaItem()
        {
            InitializeComponent();

            // Put in Selection handler
            UxSpinColourDouble.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinColourSingle.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMonoDouble.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMonoSingle.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMediaCost.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinLaminating.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;

            // Stop the scrollwheel from changing the values.
            UxSpinColourDouble.SpinElement.EnableMouseWheel = false;
            UxSpinColourSingle.SpinElement.EnableMouseWheel = false;
            UxSpinMonoDouble.SpinElement.EnableMouseWheel = false;
            UxSpinMonoSingle.SpinElement.EnableMouseWheel = false;
            UxSpinMediaCost.SpinElement.EnableMouseWheel = false;
            UxSpinLaminating.SpinElement.EnableMouseWheel = false;
            this.DoubleBuffered = true;
            CreateUi();
        }

        /// <summary>
        /// Select text on focus of a textbox.
        /// Taken from: 
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.textbox.hideselection.aspx
        /// </summary>
        void UxSpinControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The sender is always the inner TextBoxControl of one of the six spin editors, hooked
            // up in the constructor. Hooking this handler to anything that is not a TextBoxBase
            // would throw here.
            TextBoxBase control = (TextBoxBase)sender;
            control.HideSelection = true;
            // Selecting on mouse-up runs after the click has placed the caret, so the whole value
            // stays selected for overtyping.
            control.SelectAll();
        }

        private void CreateUi()
        {
            UxButtonEdit.Image = Icons16.Edit;
            UxButtonBanding.Image = Icons16.Plus;

            // Set the value limits.
            UxSpinMonoSingle.Maximum = 2000000000;
            UxSpinMediaCost.Maximum = 2000000000;
            // Only the media cost gets an explicit minimum. The other boxes keep the editor's
            // default.
            UxSpinMediaCost.Minimum = 0;
            UxSpinLaminating.Maximum = 2000000000;

            // Disable all the editable items until 
            // the user requests to edit the item.
            EnableItems(false);

            // Edit button always enabled.
            UxButtonEdit.Enabled = true;
        }

        #endregion


        #region Handlers 
        /// <summary>
        /// Before the dialog opens, the current six prices are sent as a base price for the banding
        /// form to work from. The dialog opens whether or not that call returns true.
        /// </summary>
        private void UxButtonBandingClick(object sender, EventArgs e)
        {
            // Put in a temp bases price for our pricing
            Program.WebService.PricingAddEditSingleMediaItem(MediaId,
                UxSpinColourSingle.Value,
                UxSpinColourDouble.Value,
                UxSpinMonoSingle.Value,
                UxSpinMonoDouble.Value,
                UxSpinMediaCost.Value,
                UxSpinLaminating.Value);

            // The handler is attached before ShowDialog because the dialog is modal and raises
            // BandingSaved while it is still open. The using block disposes the form once it
            // closes.
            using (FrmMediaBanding frmMediaBanding = new FrmMediaBanding(ControlId, UxLabelProductName.Text, PrinterType))
            {
                // Event
                frmMediaBanding.BandingSaved += FrmBandingSaved;
                frmMediaBanding.ShowDialog();
            }
        }

        /// <summary>
        /// Event hook for the back from banding button
        /// </summary>
        private void FrmBandingSaved(decimal colourSingleSided,
            decimal colourDoubleSided,
            decimal monoSingleSided,
            decimal monoDoubleSided,
            decimal mediaCost,
            decimal laminationCost,
            bool showBanding)
        {
            UxSpinColourDouble.Value = colourDoubleSided;
            UxSpinColourSingle.Value = colourSingleSided;
            UxSpinMonoDouble.Value = monoDoubleSided;
            UxSpinMonoSingle.Value = monoSingleSided;
            UxSpinMediaCost.Value = mediaCost;
            UxSpinLaminating.Value = laminationCost;

            EnableItems(false);
            // This must come after EnableItems, which sets the button's visibility from the old
            // HasBanding value. This line then applies the value returned by the dialog.
            UxButtonBanding.Visible = showBanding;
            HasBanding = showBanding;
        }

        /// <summary>
        /// All six prices are sent in one call, and a false return is reported to the user.
        /// </summary>
        private void Save()
        {
            // Save to the database
            if (!Program.WebService.PricingAddEditSingleMediaItem(MediaId, 
                UxSpinColourSingle.Value, 
                UxSpinColourDouble.Value, 
                UxSpinMonoSingle.Value, 
                UxSpinMonoDouble.Value, 
                UxSpinMediaCost.Value,
                UxSpinLaminating.Value))
            {
                MessageBox.Show("The was a problem saving this item. Please try again",
                    "Error Saving", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // The boxes are locked even after a failed save. The typed values stay in place, and
            // the user presses Edit again to retry.
            EnableItems(false);
        }

        private void UxButtonEditClick(object sender, EventArgs e)
        {
            if (InEditMode)
            {
                // A banded row never had its spin boxes enabled, so there are no edited values to
                // send from here.
                if (!HasBanding) { Save(); }
                EnableItems(false);

                // Change to Edit button, as save will be done
                // in tender analyser / product banding.
                UxButtonEdit.Image = Icons16.Edit;
                InEditMode = false;
            }
            else
            {
                InEditMode = true;

                // Enable all the editable items so the user can input values.
                if (!HasBanding) { EnableItems(true); }

                // Change to Save button.
                UxButtonEdit.Image = Icons16.Save;
                // EnableItems(true) is skipped for banded rows, and it would hide this button when
                // HasBanding is false. Setting it here means edit mode always offers banding.
                UxButtonBanding.Enabled = true;
                UxButtonBanding.Visible = true;
            }
        }

        /// <summary>
        /// The banding button's visibility follows HasBanding rather than enable, so a banded row
        /// keeps its icon while locked.
        /// </summary>
        private void EnableItems(bool enable)
        {
            UxSpinColourDouble.Enabled = enable;
            UxSpinColourSingle.Enabled = enable;
            UxSpinLaminating.Enabled = enable;
            UxSpinMediaCost.Enabled = enable;
            UxSpinMonoDouble.Enabled = enable;
            UxSpinMonoSingle.Enabled = enable;

            UxButtonBanding.Enabled = enable;
            UxButtonBanding.Visible = HasBanding;
        }
        #endregion

        private void CtrlMediaItem_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinColourDouble_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinColourSingle.Focus();
            }            
        }

        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinColourSingle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMonoDouble.Focus();
            }
        }

        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinMonoDouble_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMonoSingle.Focus();
            }
        }

        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinMonoSingle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMediaCost.Focus();
            }
        }

        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinMediaCost_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinLaminating.Focus();
            }
        }

        /// <summary>
        /// Put the cursor in the next numeric box when the return key is pressed.
        /// </summary>
        private void UxSpinLaminating_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxButtonEdit.Focus();
            }
        }
    }
}
