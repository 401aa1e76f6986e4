/*
 * Edits one paper's price bands for a single printer type as a stack of CtrlMediaItemBanding rows.
 * Each row carries colour and mono prices for single and double sides, plus media and laminating
 * costs. The constructor loads the bands from Program.WebService into Loaded, or shows one band
 * from 1 to the open-ended value when there are none. Adding or deleting reads every row back
 * through ReadBands and rebuilds all rows. Saving either edits the loaded items in place or
 * replaces them all, then raises BandingSaved with the first band's values.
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
    /// The quantity bands of a paper's prices for one printer type: each band a row from a
    /// quantity to a quantity, the last one open-ended (to 2000000000). Saving stores the bands
    /// through the pricing service and hands the first band's prices back to the row.
    /// </summary>
    public class FrmMediaBanding : RadForm
    {
        /// <summary>
        /// Receives the first band's six prices, in the order the save handler passes them, and
        /// whether that band ends before the open-ended value.
        /// </summary>
        public delegate void BandingSavedEventHandler(decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided, decimal monoDoubleSided,
            decimal mediaCost, decimal laminationCost, bool showBanding);

        public event BandingSavedEventHandler BandingSaved;

        private const int OpenEnded = 2000000000;

        private readonly Guid ControlId;
        private readonly int PrinterType;

        /// <summary>
        /// The bands as the service returned them, so that bands whose ranges are unchanged keep
        /// their rows (and the ids the price list holds).
        /// </summary>
        private readonly PricingMedia[] Loaded;

        private FlowLayoutPanel UxFlowBands;
        private RadButton UxButtonSave;
        private RadButton UxButtonCancel;

        public FrmMediaBanding(Guid controlId, string name, int printerType)
        {
            InitializeComponent();

            ControlId = controlId;
            PrinterType = printerType;
            Text = Translations.CostManager.Banding + " - " + name;
            UxButtonSave.Text = Translations.Common.Save;
            UxButtonCancel.Text = Translations.Common.Cancel;

            Loaded = Program.WebService.GetMediaItem(controlId, printerType);
            var bands = Loaded.ToList();
            if (bands.Count == 0)
            {
                // The default band keeps at least one row, so bands[0] in the save handler exists.
                // It has no id, but Loaded is then empty, so the counts differ and saving takes
                // the replace path.
                bands.Add(new PricingMedia { QtyFrom = 1, QtyTo = OpenEnded });
            }
            ShowBands(bands);
        }

        private void ShowBands(List<PricingMedia> bands)
        {
            UxFlowBands.SuspendLayout();
            UxFlowBands.Controls.Clear();
            for (var i = 0; i < bands.Count; i++)
            {
                var band = bands[i];
                var row = new CtrlMediaItemBanding();
                // The band's start becomes the lowest end this row accepts.
                row.SetQtyToMinimum(band.QtyFrom);
                row.QtyFrom = band.QtyFrom;
                row.QtyTo = band.QtyTo;
                row.ColourSingleSided = band.ColourSingleSided;
                row.ColourDoubleSided = band.ColourDoubleSided;
                row.MonoSingleSided = band.MonoSingleSided;
                row.MonoDoubleSided = band.MonoDoubleSided;
                row.MediaCost = band.MediaCost;
                row.LaminatingCost = band.LaminatingCost;

                // Only the last band is added to or taken away.
                var last = i == bands.Count - 1;
                row.EnableDeleteButton(last && bands.Count > 1);
                row.EnableAddButton(last);
                // Every rebuild makes new rows and hooks each one to the same two handlers.
                row.AddNewRow += AddBand;
                row.DeleteRow += DeleteLastBand;
                UxFlowBands.Controls.Add(row);
            }
            UxFlowBands.ResumeLayout();
        }

        private List<PricingMedia> ReadBands()
        {
            // The copies carry no PricingMediaId; the save handler takes ids from Loaded by
            // position instead.
            return UxFlowBands.Controls.Cast<CtrlMediaItemBanding>().Select(row => new PricingMedia
            {
                QtyFrom = row.QtyFrom,
                QtyTo = row.QtyTo,
                ColourSingleSided = row.ColourSingleSided,
                ColourDoubleSided = row.ColourDoubleSided,
                MonoSingleSided = row.MonoSingleSided,
                MonoDoubleSided = row.MonoDoubleSided,
                MediaCost = row.MediaCost,
                LaminatingCost = row.LaminatingCost
            }).ToList();
        }

        /// <summary>
        /// A new open-ended band from the quantity after the last band's end, at the last band's
        /// prices.
        /// </summary>
        private void AddBand(int from)
        {
            var bands = ReadBands();
            // Prices are copied from the last band as read from the rows, so unsaved edits to it
            // carry into the new band.
            var last = bands[bands.Count - 1];
            bands.Add(new PricingMedia
            {
                QtyFrom = from,
                QtyTo = OpenEnded,
                ColourSingleSided = last.ColourSingleSided,
                ColourDoubleSided = last.ColourDoubleSided,
                MonoSingleSided = last.MonoSingleSided,
                MonoDoubleSided = last.MonoDoubleSided,
                MediaCost = last.MediaCost,
                LaminatingCost = last.LaminatingCost
            });
            ShowBands(bands);
        }

        /// <summary>
        /// Takes the last band away; the band before it becomes open-ended.
        /// </summary>
        private void DeleteLastBand()
        {
            var bands = ReadBands();
            bands.RemoveAt(bands.Count - 1);
            // A band is always left here because delete is only enabled when two or more rows
            // show.
            bands[bands.Count - 1].QtyTo = OpenEnded;
            ShowBands(bands);
        }

        private void UxButtonSaveClick(object sender, EventArgs e)
        {
            var bands = ReadBands();
            // Compares ranges position by position. Loaded bands 1–99 and 100–2000000000, saved
            // with only prices changed, match. Adding a band from 500 gives three bands against
            // two, so they do not.
            var sameRanges = bands.Count == Loaded.Length && bands.Select((b, i) => b.QtyFrom == Loaded[i].QtyFrom && b.QtyTo == Loaded[i].QtyTo).All(same => same);
            if (sameRanges)
            {
                for (var i = 0; i < bands.Count; i++)
                {
                    var b = bands[i];
                    // Ranges are unchanged, so each band's prices are written to the stored item
                    // at the same position, keeping its id.
                    Program.WebService.PricingAddEditSingleMediaItem(Loaded[i].PricingMediaId, b.ColourSingleSided, b.ColourDoubleSided, b.MonoSingleSided, b.MonoDoubleSided, b.MediaCost, b.LaminatingCost);
                }
            }
            else
            {
                // Ranges changed, so every stored band of this control and printer type is deleted
                // first, and each row is then added again as a new item.
                Program.WebService.DeleteMediaItems(ControlId, PrinterType);
                foreach (var b in bands)
                {
                    Program.WebService.AddMediaBandingItem(ControlId, Program.PortalId, b.QtyFrom, b.QtyTo, b.ColourSingleSided, b.ColourDoubleSided,
                        b.MonoSingleSided, b.MonoDoubleSided, b.MediaCost, b.LaminatingCost, PrinterType);
                }
            }

            // bands[0] exists because the form never shows fewer than one row.
            var first = bands[0];
            if (BandingSaved != null)
            {
                // The last argument is true when the first band ends below the open-ended value,
                // and false when that one band covers every quantity.
                BandingSaved(first.ColourSingleSided, first.ColourDoubleSided, first.MonoSingleSided, first.MonoDoubleSided, first.MediaCost, first.LaminatingCost,
                    first.QtyTo != OpenEnded);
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
            this.UxFlowBands.Size = new System.Drawing.Size(720, 300);
            this.UxFlowBands.TabIndex = 0;
            this.UxFlowBands.WrapContents = false;
            // 
            // UxButtonSave
            // 
            this.UxButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonSave.Location = new System.Drawing.Point(526, 324);
            this.UxButtonSave.Name = "UxButtonSave";
            this.UxButtonSave.Size = new System.Drawing.Size(100, 26);
            this.UxButtonSave.TabIndex = 1;
            this.UxButtonSave.Click += new System.EventHandler(this.UxButtonSaveClick);
            // 
            // UxButtonCancel
            // 
            this.UxButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonCancel.Location = new System.Drawing.Point(632, 324);
            this.UxButtonCancel.Name = "UxButtonCancel";
            this.UxButtonCancel.Size = new System.Drawing.Size(100, 26);
            this.UxButtonCancel.TabIndex = 2;
            this.UxButtonCancel.Click += new System.EventHandler(this.UxButtonCancelClick);
            // 
            // FrmMediaBanding
            // 
            this.ClientSize = new System.Drawing.Size(744, 362);
            this.Controls.Add(this.UxFlowBands);
            this.Controls.Add(this.UxButtonSave);
            this.Controls.Add(this.UxButtonCancel);
            this.Name = "FrmMediaBanding";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
