namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    partial class CtrlItemBanding
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UxSpinPrice = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinQtyTo = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinQtyFrom = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxButtonDelete = new Telerik.WinControls.UI.RadButton();
            this.UxButtonAdd = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // UxSpinPrice
            // 
            this.UxSpinPrice.DecimalPlaces = 4;
            this.UxSpinPrice.InterceptArrowKeys = false;
            this.UxSpinPrice.Location = new System.Drawing.Point(180, 3);
            this.UxSpinPrice.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.UxSpinPrice.Name = "UxSpinPrice";
            // 
            // 
            // 
            this.UxSpinPrice.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinPrice.ShowUpDownButtons = false;
            this.UxSpinPrice.Size = new System.Drawing.Size(72, 24);
            this.UxSpinPrice.TabIndex = 2;
            this.UxSpinPrice.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinPrice_KeyUp);
            // 
            // UxSpinQtyTo
            // 
            this.UxSpinQtyTo.InterceptArrowKeys = false;
            this.UxSpinQtyTo.Location = new System.Drawing.Point(81, 3);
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
            // 
            // 
            // 
            this.UxSpinQtyTo.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinQtyTo.ShowUpDownButtons = false;
            this.UxSpinQtyTo.Size = new System.Drawing.Size(72, 24);
            this.UxSpinQtyTo.TabIndex = 1;
            this.UxSpinQtyTo.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinQtyTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UxSpinQtyTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinQtyTo_KeyUp);
            // 
            // UxSpinQtyFrom
            // 
            this.UxSpinQtyFrom.Enabled = false;
            this.UxSpinQtyFrom.InterceptArrowKeys = false;
            this.UxSpinQtyFrom.Location = new System.Drawing.Point(3, 3);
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
            // 
            // 
            // 
            this.UxSpinQtyFrom.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinQtyFrom.ShowUpDownButtons = false;
            this.UxSpinQtyFrom.Size = new System.Drawing.Size(72, 24);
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
            this.UxButtonDelete.Location = new System.Drawing.Point(373, 4);
            this.UxButtonDelete.Name = "UxButtonDelete";
            this.UxButtonDelete.Size = new System.Drawing.Size(24, 24);
            this.UxButtonDelete.TabIndex = 3;
            this.UxButtonDelete.Visible = false;
            this.UxButtonDelete.Click += new System.EventHandler(this.UxButtonDelete_Click);
            // 
            // UxButtonAdd
            // 
            this.UxButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonAdd.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonAdd.Location = new System.Drawing.Point(403, 3);
            this.UxButtonAdd.Name = "UxButtonAdd";
            this.UxButtonAdd.Size = new System.Drawing.Size(24, 24);
            this.UxButtonAdd.TabIndex = 4;
            this.UxButtonAdd.Click += new System.EventHandler(this.UxButtonAdd_Click);
            // 
            // CtrlItemBanding
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxButtonDelete);
            this.Controls.Add(this.UxButtonAdd);
            this.Controls.Add(this.UxSpinPrice);
            this.Controls.Add(this.UxSpinQtyTo);
            this.Controls.Add(this.UxSpinQtyFrom);
            this.Name = "CtrlItemBanding";
            this.Size = new System.Drawing.Size(430, 31);
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinQtyFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private bool AddRow;
        private bool RemoveRow;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinPrice;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinQtyTo;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinQtyFrom;
        private Telerik.WinControls.UI.RadButton UxButtonDelete;
        private Telerik.WinControls.UI.RadButton UxButtonAdd;
    }
}
