/*
 * Edits one quantity band of a media item: a From/To quantity range and six costs held in spin
 * editors, with each value passed straight through a property of its own. The host subscribes to
 * AddNewRow and DeleteRow and decides how rows are created or removed; this control only raises
 * the events. Add raises AddNewRow with the next band's start quantity, once per instance, guarded
 * by AddRow. Pressing Return in a field moves focus along the row, ending on the Add button, and a
 * mouse click in a field selects its whole text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalrivex.Skyline.Resources.Common;
using Zalrivex.Skyline.Translations;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    public partial class CtrlMediaItemBanding : UserControl
    {
        /// <summary>
        /// Receives the From value for the next band, one above this band's To.
        /// </summary>
        public delegate void AddNewRowEventHandler(int from);

        public delegate void DeleteRowEventHandler();

        /// <summary>
        /// Set after the first AddNewRow so that later Add clicks on this instance raise nothing;
        /// no shown code clears it.
        /// </summary>
        private bool AddRow;

        /// <summary>
        /// The constructor wires select-all on mouse up to the inner text box of every editable
        /// spin editor (From is disabled in the designer) and turns off mouse-wheel stepping, so
        /// scrolling over a row cannot change its values.
        /// </summary>
        public CtrlMediaItemBanding()
        {
            InitializeComponent();

            UxSpinQtyTo.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinColorDoubleSided.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinColourSingleSided.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMonoDoubleSided.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMonoSingleSided.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinMediaCost.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;
            UxSpinLaminatingCost.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinControl_MouseUp;

            UxSpinQtyTo.SpinElement.EnableMouseWheel = false;
            UxSpinColorDoubleSided.SpinElement.EnableMouseWheel = false;
            UxSpinColourSingleSided.SpinElement.EnableMouseWheel = false;
            UxSpinMonoDoubleSided.SpinElement.EnableMouseWheel = false;
            UxSpinMonoSingleSided.SpinElement.EnableMouseWheel = false;
            UxSpinMediaCost.SpinElement.EnableMouseWheel = false;
            UxSpinLaminatingCost.SpinElement.EnableMouseWheel = false;

            CreateUi();
        }

        /// <summary>
        /// Both quantity editors have no decimal places and a range of 1 to 2000000000, which fits
        /// in an int, so the conversion cannot overflow.
        /// </summary>
        public int QtyFrom
        {
            get { return Convert.ToInt32(UxSpinQtyFrom.Value); }
            set { UxSpinQtyFrom.Value = value; }
        }

        public int QtyTo
        {
            get { return Convert.ToInt32(UxSpinQtyTo.Value); }
            set { UxSpinQtyTo.Value = value; }
        }

        public decimal ColourDoubleSided
        {
            get { return UxSpinColorDoubleSided.Value; }
            set { UxSpinColorDoubleSided.Value = value; }
        }

        public decimal ColourSingleSided
        {
            get { return UxSpinColourSingleSided.Value; }
            set { UxSpinColourSingleSided.Value = value; }
        }

        public decimal MonoDoubleSided
        {
            get { return UxSpinMonoDoubleSided.Value; }
            set { UxSpinMonoDoubleSided.Value = value; }
        }

        public decimal MonoSingleSided
        {
            get { return UxSpinMonoSingleSided.Value; }
            set { UxSpinMonoSingleSided.Value = value; }
        }

        public decimal MediaCost
        {
            get { return UxSpinMediaCost.Value; }
            set { UxSpinMediaCost.Value = value; }
        }

        public decimal LaminatingCost
        {
            get { return UxSpinLaminatingCost.Value; }
            set { UxSpinLaminatingCost.Value = value; }
        }

        public event AddNewRowEventHandler AddNewRow;

        public event DeleteRowEventHandler DeleteRow;

        public void EnableDeleteButton(bool enable)
        {
            // Showing Delete also shows Add; hiding it leaves Add as it is.
            UxButtonDelete.Visible = enable;
            if (enable)
            {
                UxButtonAdd.Visible = true;
            }
        }

        /// <summary>
        /// Shows or hides Add alone; Delete keeps its current visibility.
        /// </summary>
        public void EnableAddButton(bool enable)
        {
            UxButtonAdd.Visible = enable;
        }

        /// <summary>
        /// Sets the lowest value the To editor accepts.
        /// </summary>
        public void SetQtyToMinimum(int val)
        {
            UxSpinQtyTo.Minimum = val;
        }

        /// <summary>
        /// The sender is the hosted text box wired in the constructor. Selecting all on mouse up
        /// means typed input replaces the whole value, and HideSelection hides the highlight once
        /// focus leaves.
        /// </summary>
        private void UxSpinControl_MouseUp(object sender, MouseEventArgs e)
        {
            TextBoxBase thisControl = (HostedTextBoxBase)sender;

            thisControl.HideSelection = true;
            thisControl.SelectAll();
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, which must already have created
        /// both buttons.
        /// </summary>
        private void CreateUi()
        {
            UxButtonAdd.Image = Icons16.Plus;
            UxButtonDelete.Image = Icons16.Delete;
        }

        /// <summary>
        /// 2000000000 is the designer's Maximum for To, so a band ending there leaves no quantity
        /// for a following band. Example: with To at 500, the first click raises AddNewRow(501) and
        /// sets AddRow, so a second click does nothing.
        /// </summary>
        private void UxButtonAddClick(object sender, EventArgs e)
        {
            if (UxSpinQtyTo.Value != 2000000000)
            {
                if (!AddRow)
                {
                    AddNewRow((int)UxSpinQtyTo.Value + 1);
                    AddRow = true;
                }
            }
            else
            {
                RadMessageBox.Show(
                    "<html>You need to change the value for <b>To</b> to less than <b>2000000000</b> before adding a new band.</html>",
                    Common.Error, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
        }

        /// <summary>
        /// Removal is left to the host that handles DeleteRow.
        /// </summary>
        private void UxButtonDeleteClick(object sender, EventArgs e)
        {
            DeleteRow();
        }

        /// <summary>
        /// Clicking the editor's frame moves keyboard focus into its text box.
        /// </summary>
        private void UxSpinQtyTo_Click(object sender, EventArgs e)
        {
            UxSpinQtyTo.Focus();
        }

        /// <summary>
        /// The KeyUp handlers form a Return chain: From, To, colour double, colour single, mono
        /// double, mono single, media cost, laminating cost, then the Add button. This lets a row
        /// be filled in without using Tab.
        /// </summary>
        private void UxSpinQtyFrom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinQtyTo.Focus();
            }
        }

        private void UxSpinQtyTo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinColorDoubleSided.Focus();
            }
        }

        private void UxSpinColorDoubleSided_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinColourSingleSided.Focus();
            }
        }

        private void UxSpinColourSingleSided_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMonoDoubleSided.Focus();
            }
        }

        private void UxSpinMonoDoubleSided_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMonoSingleSided.Focus();
            }
        }

        private void UxSpinMonoSingleSided_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinMediaCost.Focus();
            }
        }

        private void UxSpinMediaCost_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxSpinLaminatingCost.Focus();
            }
        }

        /// <summary>
        /// The last field in the chain passes focus to Add, so the next band can be requested from
        /// the keyboard.
        /// </summary>
        private void UxSpinLaminatingCost_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UxButtonAdd.Focus();
            }
        }
    }
}
