/*
 * Shows and edits the pricing of one product as a row: a name label, Calculated and Fixed radio
 * buttons, and spinners for price each, markup and tax rate. The owner fills the row through the
 * Set methods, which leave a spinner unchanged when given null. The Edit button toggles an edit
 * mode: the first click unlocks the inputs and shows a Save icon, and the second sends all values
 * to the web service under ItemGuid and locks the inputs again. The radio handlers show the price
 * each spinner when Fixed is chosen and hide it for Calculated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Dal.Authentication;
using Zalrivex.Skyline.Resources.Common;

namespace Zalrivex.Skyline.CostManager.Controls.Price_Type
{
    public partial class CtrlPriceTypeItem : UserControl
    {
        public CtrlPriceTypeItem()
        {
            InitializeComponent();

            uxSpinTaxRate.SpinElement.EnableMouseWheel = false;
            UxSpinMarkup.SpinElement.EnableMouseWheel = false;
            UxSpinPriceEach.SpinElement.EnableMouseWheel = false;

            CreateUi();
        }

        private void CreateUi()
        {
            UxButtonEdit.Image = Icons16.Edit;

            // The spinners get wide upper bounds here; only markup gets a negative lower bound, so
            // a negative markup can be entered.
            UxSpinPriceEach.Maximum = int.MaxValue;
            UxSpinMarkup.Maximum    = int.MaxValue;
            UxSpinMarkup.Minimum    = -int.MaxValue;
            uxSpinTaxRate.Maximum   = int.MaxValue;

            // Inputs start locked until Edit is clicked.
            DisableControls();
        }

        /// <summary>
        /// Disables the controls. Used for the edit mode switch.
        /// </summary>
        public void DisableControls()
        {
            UxRadioCalculated.Enabled = false;
            UxRadioFixed.Enabled      = false;
            UxRadioPriceList.Enabled  = false;
            UxSpinPriceEach.Enabled   = false;
            UxSpinMarkup.Enabled      = false;
            uxSpinTaxRate.Enabled     = false;
        }

        /// <summary>
        /// Resizes the product to adjust to the width of the parent control.
        /// </summary>
        public void ResizeItem()
        {
            // Needs Parent to be set; leaves a 30-pixel margin, so an 800-pixel parent gives a
            // 770-pixel row.
            Width = Parent.Width - 30;
        }

        /// <summary>
        /// Sets the background colour of the user control.
        /// </summary>
        public void SetBackgroundColour(Color colour)
        {
            BackColor = colour;
        }

        /// <summary>
        /// Sets the name of the product
        /// </summary>
        public void SetProductName(string productName)
        {
            UxLabelProductName.Text = productName;
        }

        /// <summary>
        /// Null is treated like false, selecting Fixed and showing the price each spinner.
        /// </summary>
        public void SetPriceType(bool? calculated)
        {
            if (calculated != null && calculated.Value)
            {
                UxRadioCalculated.IsChecked = true;
                UxRadioFixed.IsChecked      = false;
                UxSpinPriceEach.Visible     = false;
            }
            else
            {
                UxRadioCalculated.IsChecked = false;
                UxRadioFixed.IsChecked      = true;
                UxSpinPriceEach.Visible     = true;
            }
        }

        public void SetPriceEach(decimal? price)
        {
            if (price.HasValue)
            {
                UxSpinPriceEach.Value = Convert.ToDecimal(price);
            }
        }
        /// <summary>
        /// The double is converted to decimal because the spinner holds decimal; null leaves the
        /// current value.
        /// </summary>
        public void SetMarkup(double? markup)
        {
            if (markup.HasValue)
            {
                UxSpinMarkup.Value = Convert.ToDecimal(markup);
            }
        }
        public void SetTaxRate(double? taxRate)
        {
            if (taxRate.HasValue)
            {
                uxSpinTaxRate.Value = Convert.ToDecimal(taxRate);
            }
        }

        private void UxButtonEditClick(object sender, EventArgs e)
        {
            // InEditMode starts false, so the first click unlocks the inputs.
            if (InEditMode == false)
            {
                InEditMode                   = true;
                UxButtonEdit.Image           = Icons16.Save;
                UxRadioCalculated.Enabled    = true;
                UxRadioFixed.Enabled         = true;
                UxRadioPriceList.Enabled     = true;
                UxSpinPriceEach.Enabled      = true;
                UxSpinMarkup.Enabled         = true;
                uxSpinTaxRate.Enabled        = true;
            }
            else
            {
                InEditMode               = false;
                UxButtonEdit.Image       = Icons16.Edit;
                // Sends both radio states and all three numbers, including price each even while
                // it is hidden; markup and tax rate go back as double.
                Program.WebService.UpdatePricingProduct(ItemGuid, UxRadioCalculated.IsChecked, UxRadioFixed.IsChecked,
                                                    Convert.ToDecimal(UxSpinPriceEach.Value), Convert.ToDouble(UxSpinMarkup.Value),
                                                    Convert.ToDouble(uxSpinTaxRate.Value));

                // Locks the inputs again once the save call returns.
                DisableControls();
            }
        }

        /// <summary>
        /// Fixed checked makes all three spinners visible; unchecked hides only price each.
        /// </summary>
        private void UxRadioFixed_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxRadioFixed.IsChecked)
            {
                UxSpinMarkup.Visible  = true;
                uxSpinTaxRate.Visible = true;
                UxSpinPriceEach.Visible = true;
            }
            else
            {
                UxSpinPriceEach.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of the Fixed handler: Calculated checked hides price each, unchecked shows all
        /// three spinners.
        /// </summary>
        private void UxRadioCalculated_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxRadioCalculated.IsChecked)
            {
                UxSpinPriceEach.Visible = false;
            }
            else
            {
               UxSpinMarkup.Visible     = true;
               uxSpinTaxRate.Visible    = true;
               UxSpinPriceEach.Visible  = true;
            }
        }
    }
}
