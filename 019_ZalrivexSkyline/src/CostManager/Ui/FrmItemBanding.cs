/*
 * Edits an option's quantity price bands as a stack of CtrlItemBanding rows in a flow panel. The
 * constructor loads the bands from Program.WebService. If there are none, it shows one band from 1
 * to the open-ended value at the price passed in. Adding or deleting a band reads every row back
 * into OptionCost values and rebuilds all rows, so typed values survive a rebuild only through
 * ReadBands. Saving calls DeleteItems for the element, adds one banding item per row and raises
 * BandingSaved before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Controls.Media;
using Zalrivex.Skyline.CostManager.PricingService;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Ui
{
    /// <summary>
    /// The quantity bands of an option's price (CtrlOptions' banding button): each band a row from
    /// a quantity to a quantity, the last one open-ended. Saving replaces the option's bands
    /// through the pricing service and hands the first band's price back to the row.
    /// </summary>
    public class FrmItemBanding : RadForm
    {
        public delegate void BandingSavedEventHandler(decimal price);

        public event BandingSavedEventHandler BandingSaved;

        /// <summary>
        /// Stands for no upper quantity: a newly added last band ends here, and so does the band
        /// left last after a delete.
        /// </summary>
        private const int OpenEnded = 2000000000;

        private readonly Guid ElementId;
        private readonly string OptionName;
        private readonly string OptionValue;
        private readonly string OptionType;

        private FlowLayoutPanel UxFlowBands;
        private RadButton UxButtonSave;
        private RadButton UxButtonCancel;

        public FrmItemBanding(Guid elementId, string name, string value, string type, decimal price)
        {
            InitializeComponent();

            ElementId = elementId;
            OptionName = name;
            OptionValue = value;
            OptionType = type;
            Text = Translations.CostManager.Banding + " - " + name;
            UxButtonSave.Text = Translations.Common.Save;
            UxButtonCancel.Text = Translations.Common.Cancel;

            var bands = Program.WebService.GetOptionItems(elementId, Program.PortalId).ToList();
            if (bands.Count == 0)
            {
                // With no stored bands the form still shows one row, so bands[0] in the save
                // handler always exists, and a lone row never gets an enabled delete button.
                bands.Add(new OptionCost { QtyFrom = 1, QtyTo = OpenEnded, Price = price });
            }
            ShowBands(bands);
        }

        private void ShowBands(List<OptionCost> bands)
        {
            UxFlowBands.SuspendLayout();
            UxFlowBands.Controls.Clear();
            for (var i = 0; i < bands.Count; i++)
            {
                var row = new CtrlItemBanding();
                row.PortalId = Program.PortalId;
                row.OptionName = OptionName;
                row.OptionValue = OptionValue;
                row.OptionType = OptionType;
                // Makes the band's start the lowest end this row accepts; a null start is treated
                // as 1.
                row.SetQtyToMinimum(bands[i].QtyFrom ?? 1);
                row.QtyFrom = bands[i].QtyFrom;
                row.QtyTo = bands[i].QtyTo;
                row.Price = bands[i].Price;

                // Only the last band is added to or taken away; the others keep their range.
                var last = i == bands.Count - 1;
                row.EnableDeleteButton(last && bands.Count > 1);
                row.EnableAddButton(last);
                row.AddNewRow += AddBand;
                row.DeleteRow += DeleteLastBand;
                UxFlowBands.Controls.Add(row);
            }
            UxFlowBands.ResumeLayout();
        }

        private List<OptionCost> ReadBands()
        {
            // Panel order is band order, so the list index matches the positions AddBand and
            // DeleteLastBand work on.
            return UxFlowBands.Controls.Cast<CtrlItemBanding>().Select(row => new OptionCost { QtyFrom = row.QtyFrom, QtyTo = row.QtyTo, Price = row.Price }).ToList();
        }

        private void AddBand(int from)
        {
            var bands = ReadBands();
            // The new band runs from the quantity the row's AddNewRow event passes up to the
            // open-ended value, priced like the current last band.
            bands.Add(new OptionCost { QtyFrom = from, QtyTo = OpenEnded, Price = bands[bands.Count - 1].Price });
            ShowBands(bands);
        }

        private void DeleteLastBand()
        {
            var bands = ReadBands();
            bands.RemoveAt(bands.Count - 1);
            // The band before the removed one takes over the open end; a band is always left here
            // because delete is only enabled when two or more rows show.
            bands[bands.Count - 1].QtyTo = OpenEnded;
            ShowBands(bands);
        }

        /// <summary>
        /// The new bands take the order of the ones they replace.
        /// </summary>
        private void UxButtonSaveClick(object sender, EventArgs e)
        {
            var bands = UxFlowBands.Controls.Cast<CtrlItemBanding>().ToList();
            // The value DeleteItems returns, raised to 0 if negative, is passed as the order of
            // every band added below.
            var order = Math.Max(Program.WebService.DeleteItems(ElementId), 0);
            foreach (var row in bands)
            {
                Program.WebService.AddBandingItem(ElementId, row.PortalId, row.OptionName, row.OptionValue, row.OptionType, row.Price, order, row.QtyFrom, row.QtyTo);
            }

            if (BandingSaved != null)
            {
                // Hands back the first band's price: with bands 1–99 at 5 and 100 upward at 4, it
                // sends 5.
                BandingSaved(bands[0].Price);
            }
            Close();
        }

        private void UxButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.UxFlowBands = new System.Windows.Forms.FlowLayoutPanel();
            this.UxButtonSave = new Telerik.WinControls.UI.RadButton();
            this.UxButtonCancel = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // 
            // UxFlowBands
            // 
            this.UxFlowBands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxFlowBands.AutoScroll = true;
            this.UxFlowBands.BackColor = System.Drawing.Color.White;
            this.UxFlowBands.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.UxFlowBands.Location = new System.Drawing.Point(12, 12);
            this.UxFlowBands.Name = "UxFlowBands";
            this.UxFlowBands.Size = new System.Drawing.Size(460, 300);
            this.UxFlowBands.TabIndex = 0;
            this.UxFlowBands.WrapContents = false;
            // 
            // UxButtonSave
            // 
            this.UxButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonSave.Location = new System.Drawing.Point(266, 324);
            this.UxButtonSave.Name = "UxButtonSave";
            this.UxButtonSave.Size = new System.Drawing.Size(100, 26);
            this.UxButtonSave.TabIndex = 1;
            this.UxButtonSave.Click += new System.EventHandler(this.UxButtonSaveClick);
            // 
            // UxButtonCancel
            // 
            this.UxButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonCancel.Location = new System.Drawing.Point(372, 324);
            this.UxButtonCancel.Name = "UxButtonCancel";
            this.UxButtonCancel.Size = new System.Drawing.Size(100, 26);
            this.UxButtonCancel.TabIndex = 2;
            this.UxButtonCancel.Click += new System.EventHandler(this.UxButtonCancelClick);
            // 
            // FrmItemBanding
            // 
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.Controls.Add(this.UxFlowBands);
            this.Controls.Add(this.UxButtonSave);
            this.Controls.Add(this.UxButtonCancel);
            this.Name = "FrmItemBanding";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
