namespace Zalrivex.Skyline.CostManager.Controls.Media
{
    partial class CtrlMediaItem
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
            this.UxSpinLaminating = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMediaCost = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMonoSingle = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxButtonEdit = new Telerik.WinControls.UI.RadButton();
            this.UxLabelProductName = new Telerik.WinControls.UI.RadLabel();
            this.UxButtonBanding = new Telerik.WinControls.UI.RadButton();
            this.UxSpinMonoDouble = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinColourSingle = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinColourDouble = new Telerik.WinControls.UI.RadSpinEditor();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinLaminating)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMediaCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonBanding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoDouble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourDouble)).BeginInit();
            this.SuspendLayout();
            // 
            // UxSpinLaminating
            // 
            this.UxSpinLaminating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinLaminating.DecimalPlaces = 4;
            this.UxSpinLaminating.InterceptArrowKeys = false;
            this.UxSpinLaminating.Location = new System.Drawing.Point(580, 7);
            this.UxSpinLaminating.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinLaminating.Name = "UxSpinLaminating";
            this.UxSpinLaminating.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinLaminating.ShowUpDownButtons = false;
            this.UxSpinLaminating.Size = new System.Drawing.Size(64, 24);
            this.UxSpinLaminating.TabIndex = 6;
            this.UxSpinLaminating.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinLaminating.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinLaminating_KeyUp);
            // 
            // UxSpinMediaCost
            // 
            this.UxSpinMediaCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinMediaCost.DecimalPlaces = 4;
            this.UxSpinMediaCost.InterceptArrowKeys = false;
            this.UxSpinMediaCost.Location = new System.Drawing.Point(514, 7);
            this.UxSpinMediaCost.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinMediaCost.Name = "UxSpinMediaCost";
            this.UxSpinMediaCost.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMediaCost.ShowUpDownButtons = false;
            this.UxSpinMediaCost.Size = new System.Drawing.Size(60, 24);
            this.UxSpinMediaCost.TabIndex = 5;
            this.UxSpinMediaCost.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMediaCost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMediaCost_KeyUp);
            // 
            // UxSpinMonoSingle
            // 
            this.UxSpinMonoSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinMonoSingle.DecimalPlaces = 4;
            this.UxSpinMonoSingle.InterceptArrowKeys = false;
            this.UxSpinMonoSingle.Location = new System.Drawing.Point(423, 8);
            this.UxSpinMonoSingle.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinMonoSingle.Name = "UxSpinMonoSingle";
            this.UxSpinMonoSingle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMonoSingle.ShowUpDownButtons = false;
            this.UxSpinMonoSingle.Size = new System.Drawing.Size(64, 24);
            this.UxSpinMonoSingle.TabIndex = 4;
            this.UxSpinMonoSingle.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMonoSingle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMonoSingle_KeyUp);
            // 
            // UxButtonEdit
            // 
            this.UxButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonEdit.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonEdit.Location = new System.Drawing.Point(691, 5);
            this.UxButtonEdit.Name = "UxButtonEdit";
            this.UxButtonEdit.Size = new System.Drawing.Size(24, 24);
            this.UxButtonEdit.TabIndex = 8;
            this.UxButtonEdit.Click += new System.EventHandler(this.UxButtonEditClick);
            // 
            // UxLabelProductName
            // 
            this.UxLabelProductName.Location = new System.Drawing.Point(4, 8);
            this.UxLabelProductName.Name = "UxLabelProductName";
            this.UxLabelProductName.Size = new System.Drawing.Size(55, 18);
            this.UxLabelProductName.TabIndex = 0;
            this.UxLabelProductName.Text = "radLabel1";
            // 
            // UxButtonBanding
            // 
            this.UxButtonBanding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonBanding.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonBanding.Location = new System.Drawing.Point(661, 5);
            this.UxButtonBanding.Name = "UxButtonBanding";
            this.UxButtonBanding.Size = new System.Drawing.Size(24, 24);
            this.UxButtonBanding.TabIndex = 7;
            this.UxButtonBanding.Visible = false;
            this.UxButtonBanding.Click += new System.EventHandler(this.UxButtonBandingClick);
            // 
            // UxSpinMonoDouble
            // 
            this.UxSpinMonoDouble.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinMonoDouble.DecimalPlaces = 4;
            this.UxSpinMonoDouble.InterceptArrowKeys = false;
            this.UxSpinMonoDouble.Location = new System.Drawing.Point(329, 8);
            this.UxSpinMonoDouble.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinMonoDouble.Name = "UxSpinMonoDouble";
            this.UxSpinMonoDouble.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMonoDouble.ShowUpDownButtons = false;
            this.UxSpinMonoDouble.Size = new System.Drawing.Size(64, 24);
            this.UxSpinMonoDouble.TabIndex = 3;
            this.UxSpinMonoDouble.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinMonoDouble.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinMonoDouble_KeyUp);
            // 
            // UxSpinColourSingle
            // 
            this.UxSpinColourSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinColourSingle.DecimalPlaces = 4;
            this.UxSpinColourSingle.InterceptArrowKeys = false;
            this.UxSpinColourSingle.Location = new System.Drawing.Point(241, 8);
            this.UxSpinColourSingle.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinColourSingle.Name = "UxSpinColourSingle";
            this.UxSpinColourSingle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinColourSingle.ShowUpDownButtons = false;
            this.UxSpinColourSingle.Size = new System.Drawing.Size(62, 24);
            this.UxSpinColourSingle.TabIndex = 2;
            this.UxSpinColourSingle.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinColourSingle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinColourSingle_KeyUp);
            // 
            // UxSpinColourDouble
            // 
            this.UxSpinColourDouble.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinColourDouble.DecimalPlaces = 4;
            this.UxSpinColourDouble.InterceptArrowKeys = false;
            this.UxSpinColourDouble.Location = new System.Drawing.Point(148, 9);
            this.UxSpinColourDouble.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.UxSpinColourDouble.Name = "UxSpinColourDouble";
            this.UxSpinColourDouble.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinColourDouble.ShowUpDownButtons = false;
            this.UxSpinColourDouble.Size = new System.Drawing.Size(62, 24);
            this.UxSpinColourDouble.TabIndex = 1;
            this.UxSpinColourDouble.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.UxSpinColourDouble.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxSpinColourDouble_KeyUp);
            // 
            // CtrlMediaItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxSpinMonoDouble);
            this.Controls.Add(this.UxSpinColourSingle);
            this.Controls.Add(this.UxSpinColourDouble);
            this.Controls.Add(this.UxButtonBanding);
            this.Controls.Add(this.UxSpinLaminating);
            this.Controls.Add(this.UxSpinMediaCost);
            this.Controls.Add(this.UxSpinMonoSingle);
            this.Controls.Add(this.UxButtonEdit);
            this.Controls.Add(this.UxLabelProductName);
            this.Name = "CtrlMediaItem";
            this.Size = new System.Drawing.Size(727, 34);
            this.Load += new System.EventHandler(this.CtrlMediaItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinLaminating)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMediaCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonBanding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMonoDouble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinColourDouble)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadSpinEditor UxSpinLaminating;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMediaCost;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMonoSingle;
        private Telerik.WinControls.UI.RadButton UxButtonEdit;
        private Telerik.WinControls.UI.RadLabel UxLabelProductName;
        private Telerik.WinControls.UI.RadButton UxButtonBanding;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMonoDouble;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinColourSingle;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinColourDouble;
    }
}
