namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    partial class CtrlMediaItemBanding
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.UxSpinLaminatingCost = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMediaCost = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMonoSingleSided = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMonoDoubleSided = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinColourSingleSided = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinColorDoubleSided = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinQtyTo = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinQtyFrom = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxButtonDelete = new Telerik.WinControls.UI.RadButton();
            this.UxButtonAdd = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinLaminatingCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMediaCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoSingleSided)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoDoubleSided)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourSingleSided)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColorDoubleSided)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // UxSpinLaminatingCost
            // 
            this.UxSpinLaminatingCost.DecimalPlaces = 4;
            this.UxSpinLaminatingCost.InterceptArrowKeys = false;
            this.UxSpinLaminatingCost.Location = new System.Drawing.Point(567, 3);
            this.UxSpinLaminatingCost.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinLaminatingCost.Name = "UxSpinLaminatingCost";
            this.UxSpinLaminatingCost.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinLaminatingCost.ShowUpDownButtons = false;
            this.UxSpinLaminatingCost.Size = new System.Drawing.Size(48, 24);
            this.UxSpinLaminatingCost.TabIndex = 7;
            this.UxSpinLaminatingCost.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinLaminatingCost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinLaminatingCost_KeyUp);
            // 
            // UxSpinMediaCost
            // 
            this.UxSpinMediaCost.DecimalPlaces = 4;
            this.UxSpinMediaCost.InterceptArrowKeys = false;
            this.UxSpinMediaCost.Location = new System.Drawing.Point(508, 4);
            this.UxSpinMediaCost.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinMediaCost.Name = "UxSpinMediaCost";
            this.UxSpinMediaCost.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMediaCost.ShowUpDownButtons = false;
            this.UxSpinMediaCost.Size = new System.Drawing.Size(46, 24);
            this.UxSpinMediaCost.TabIndex = 6;
            this.UxSpinMediaCost.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMediaCost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMediaCost_KeyUp);
            // 
            // UxSpinMonoSingleSided
            // 
            this.UxSpinMonoSingleSided.DecimalPlaces = 4;
            this.UxSpinMonoSingleSided.InterceptArrowKeys = false;
            this.UxSpinMonoSingleSided.Location = new System.Drawing.Point(413, 4);
            this.UxSpinMonoSingleSided.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinMonoSingleSided.Name = "UxSpinMonoSingleSided";
            this.UxSpinMonoSingleSided.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMonoSingleSided.ShowUpDownButtons = false;
            this.UxSpinMonoSingleSided.Size = new System.Drawing.Size(61, 24);
            this.UxSpinMonoSingleSided.TabIndex = 5;
            this.UxSpinMonoSingleSided.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMonoSingleSided.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMonoSingleSided_KeyUp);
            // 
            // UxSpinMonoDoubleSided
            // 
            this.UxSpinMonoDoubleSided.DecimalPlaces = 4;
            this.UxSpinMonoDoubleSided.InterceptArrowKeys = false;
            this.UxSpinMonoDoubleSided.Location = new System.Drawing.Point(321, 4);
            this.UxSpinMonoDoubleSided.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinMonoDoubleSided.Name = "UxSpinMonoDoubleSided";
            this.UxSpinMonoDoubleSided.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMonoDoubleSided.ShowUpDownButtons = false;
            this.UxSpinMonoDoubleSided.Size = new System.Drawing.Size(61, 24);
            this.UxSpinMonoDoubleSided.TabIndex = 4;
            this.UxSpinMonoDoubleSided.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMonoDoubleSided.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMonoDoubleSided_KeyUp);
            // 
            // UxSpinColourSingleSided
            // 
            this.UxSpinColourSingleSided.DecimalPlaces = 4;
            this.UxSpinColourSingleSided.InterceptArrowKeys = false;
            this.UxSpinColourSingleSided.Location = new System.Drawing.Point(228, 4);
            this.UxSpinColourSingleSided.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinColourSingleSided.Name = "UxSpinColourSingleSided";
            this.UxSpinColourSingleSided.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinColourSingleSided.ShowUpDownButtons = false;
            this.UxSpinColourSingleSided.Size = new System.Drawing.Size(61, 24);
            this.UxSpinColourSingleSided.TabIndex = 3;
            this.UxSpinColourSingleSided.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinColourSingleSided.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinColourSingleSided_KeyUp);
            // 
            // UxSpinColorDoubleSided
            // 
            this.UxSpinColorDoubleSided.DecimalPlaces = 4;
            this.UxSpinColorDoubleSided.InterceptArrowKeys = false;
            this.UxSpinColorDoubleSided.Location = new System.Drawing.Point(134, 4);
            this.UxSpinColorDoubleSided.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinColorDoubleSided.Name = "UxSpinColorDoubleSided";
            this.UxSpinColorDoubleSided.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinColorDoubleSided.ShowUpDownButtons = false;
            this.UxSpinColorDoubleSided.Size = new System.Drawing.Size(61, 24);
            this.UxSpinColorDoubleSided.TabIndex = 2;
            this.UxSpinColorDoubleSided.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinColorDoubleSided.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinColorDoubleSided_KeyUp);
            // 
            // UxSpinQtyTo
            // 
            this.UxSpinQtyTo.InterceptArrowKeys = false;
            this.UxSpinQtyTo.Location = new System.Drawing.Point(47, 4);
            this.UxSpinQtyTo.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinQtyTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyTo.Name = "UxSpinQtyTo";
            this.UxSpinQtyTo.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyTo.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinQtyTo.ShowUpDownButtons = false;
            this.UxSpinQtyTo.Size = new System.Drawing.Size(67, 24);
            this.UxSpinQtyTo.TabIndex = 1;
            this.UxSpinQtyTo.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinQtyTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyTo.Click += new System.EventHandler(this.UxSpinQtyTo_Click);
            this.UxSpinQtyTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinQtyTo_KeyUp);
            // 
            // UxSpinQtyFrom
            // 
            this.UxSpinQtyFrom.Enabled = false;
            this.UxSpinQtyFrom.InterceptArrowKeys = false;
            this.UxSpinQtyFrom.Location = new System.Drawing.Point(3, 4);
            this.UxSpinQtyFrom.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinQtyFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyFrom.Name = "UxSpinQtyFrom";
            this.UxSpinQtyFrom.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyFrom.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinQtyFrom.ShowUpDownButtons = false;
            this.UxSpinQtyFrom.Size = new System.Drawing.Size(38, 24);
            this.UxSpinQtyFrom.TabIndex = 0;
            this.UxSpinQtyFrom.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinQtyFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyFrom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinQtyFrom_KeyUp);
            // 
            // UxButtonDelete
            // 
            this.UxButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonDelete.Location = new System.Drawing.Point(659, 1);
            this.UxButtonDelete.Name = "UxButtonDelete";
            this.UxButtonDelete.Size = new System.Drawing.Size(24, 24);
            this.UxButtonDelete.TabIndex = 9;
            this.UxButtonDelete.Visible = false;
            this.UxButtonDelete.Click += new System.EventHandler(this.UxButtonDeleteClick);
            // 
            // UxButtonAdd
            // 
            this.UxButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonAdd.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonAdd.Location = new System.Drawing.Point(625, 1);
            this.UxButtonAdd.Name = "UxButtonAdd";
            this.UxButtonAdd.Size = new System.Drawing.Size(24, 24);
            this.UxButtonAdd.TabIndex = 8;
            this.UxButtonAdd.Click += new System.EventHandler(this.UxButtonAddClick);
            // 
            // CtrlMediaItemBanding
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxButtonDelete);
            this.Controls.Add(this.UxButtonAdd);
            this.Controls.Add(this.UxSpinLaminatingCost);
            this.Controls.Add(this.UxSpinMediaCost);
            this.Controls.Add(this.UxSpinMonoSingleSided);
            this.Controls.Add(this.UxSpinMonoDoubleSided);
            this.Controls.Add(this.UxSpinColourSingleSided);
            this.Controls.Add(this.UxSpinColorDoubleSided);
            this.Controls.Add(this.UxSpinQtyTo);
            this.Controls.Add(this.UxSpinQtyFrom);
            this.Name = "CtrlMediaItemBanding";
            this.Size = new System.Drawing.Size(693, 30);
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinLaminatingCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMediaCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoSingleSided)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoDoubleSided)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourSingleSided)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColorDoubleSided)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadSpinEditor UxSpinLaminatingCost;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMediaCost;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMonoSingleSided;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMonoDoubleSided;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinColourSingleSided;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinColorDoubleSided;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinQtyTo;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinQtyFrom;
        private Telerik.WinControls.UI.RadButton UxButtonDelete;
        private Telerik.WinControls.UI.RadButton UxButtonAdd;
    }
}
