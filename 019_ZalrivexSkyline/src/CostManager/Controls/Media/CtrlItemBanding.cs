/*
 * Edits one quantity band of a banded price: a locked From quantity, an editable To quantity, a
 * unit price, and Add and Delete buttons. The owner fills it through the properties, sets button
 * states with the Enable methods, and handles AddNewRow and DeleteRow to build or remove rows.
 * Enter moves focus from From to To to Price to Add, and a click into To or Price selects its
 * whole text.
 */
using System;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Dal.Misc;
using Zalrivex.Skyline.Resources.Common;
using Telerik.WinControls;

namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    public partial class CtrlItemBanding : UserControl
    {
        /// <summary>
        /// The argument is the From quantity for the next band.
        /// </summary>
        public delegate void AddNewRowEventHandler(int from);

        public delegate void DeleteRowEventHandler();

        public CtrlItemBanding()
        {
            InitializeComponent();

            // A click selects the whole text, so typing replaces the old number instead of
            // inserting into it.
            UxSpinPrice.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinPrice_MouseUp;
            UxSpinQtyTo.SpinElement.TextBoxItem.TextBoxControl.MouseUp += UxSpinQtyTo_MouseUp;
            // The wheel is switched off on all three spinners so scrolling over a row does not
            // change its numbers.
            UxSpinPrice.SpinElement.EnableMouseWheel = false;
            UxSpinQtyTo.SpinElement.EnableMouseWheel = false;
            UxSpinQtyFrom.SpinElement.EnableMouseWheel = false;

            CreateUi();
        }

        private void UxSpinPrice_MouseUp(object sender, MouseEventArgs e)
        {
            UxSpinPrice.SpinElement.TextBoxItem.HideSelection = true;
            UxSpinPrice.SpinElement.TextBoxItem.SelectAll();
        }

        private void UxSpinQtyTo_MouseUp(object sender, MouseEventArgs e)
        {
            UxSpinQtyTo.SpinElement.TextBoxItem.HideSelection = true;
            UxSpinQtyTo.SpinElement.TextBoxItem.SelectAll();
        }

        private void CreateUi()
        {
            UxButtonAdd.Image    = Icons16.Plus;
            UxButtonDelete.Image = Icons16.Delete;
        }

        public event AddNewRowEventHandler AddNewRow;
        public event DeleteRowEventHandler DeleteRow;

        /// <summary>
        /// This shows or hides the Delete button; showing it also shows Add, hiding it leaves Add as it is.
        /// </summary>
        public void EnableDeleteButton(bool show)
        {
            UxButtonDelete.Visible = show;
            if (show)
            {
                UxButtonAdd.Visible = true;
            }
        }

        /// <summary>
        /// Add and an editable To go together, because clicking Add locks To as the end of this
        /// band.
        /// </summary>
        public void EnableAddButton(bool show)
        {
            UxButtonAdd.Visible    = show;
            UxSpinQtyTo.Enabled    = show;
        }

        public void SetQtyToMinimum(Int32 val)
        {
            UxSpinQtyTo.Minimum = val;
        }

        public void EnableQtyTo(bool enable)
        {
            UxSpinQtyTo.Enabled = enable;
        }

        #region Properties
        public Int32? QtyFrom
        {
            // Never yields null despite the nullable type; the spinner value is converted to an
            // int.
            get { return Convert.ToInt32(UxSpinQtyFrom.Value); }
            // Null falls back to 1, the spinner minimum.
            set { UxSpinQtyFrom.Value = value ?? 1; }
        }

        public Int32? QtyTo
        {
            get { return Convert.ToInt32(UxSpinQtyTo.Value); }
            // Null falls back to 2000000000, the spinner maximum, which the Add button treats as
            // an open end it will not extend.
            set { UxSpinQtyTo.Value = value ?? 2000000000; }
        }

        public decimal Price
        {
            get { return Convert.ToDecimal(UxSpinPrice.Value); }
            set { UxSpinPrice.Value = value; }
        }

        public Guid PortalId { get; set; }

        public String OptionName
        {
            get;
            set;
        }

        public String OptionValue { get; set; }
        public String OptionType { get; set; }
        #endregion

        #region Events

        private void UxButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void UxButtonAdd_Click(object sender, EventArgs e)
        {
            // A To of 2000000000 has no band after it, so only smaller values can add one.
            if (UxSpinQtyTo.Value != 2000000000)
            {
                // Example: To = 10 raises AddNewRow(11) and locks To; AddRow then stops further
                // clicks from raising the event again for this row.
                if (AddRow == false)
                {
                    UxSpinQtyTo.Enabled = false;
                    AddNewRow((int)UxSpinQtyTo.Value + 1);
                    AddRow = true;
                }
            }
            else
            {
                RadMessageBox.Show("<html>You need to change the value for <b>To</b> to less than <b>2000000000</b> before adding a new band.</html>", Translations.Common.Error, MessageBoxButtons.OK,
                                   RadMessageIcon.Error);
                AddRow = false;
            }
        }

        private void UxSpinQtyFrom_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter steps focus forward; the handlers below continue the chain.
            if (e.KeyCode == Keys.Enter)
            {
                UxSpinQtyTo.Focus();
            }
        }

        private void UxSpinQtyTo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UxSpinPrice.Focus();
            }
        }

        private void UxSpinPrice_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UxButtonAdd.Focus();
            }
        } 
        #endregion
    }
}
