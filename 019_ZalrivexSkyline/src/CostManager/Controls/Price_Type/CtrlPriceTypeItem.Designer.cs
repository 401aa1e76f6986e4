namespace Zalrivex.Skyline.CostManager.Controls.Price_Type
{
    partial class CtrlPriceTypeItem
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
            this.components = new System.ComponentModel.Container();
            this.UxLabelProductName = new Telerik.WinControls.UI.RadLabel();
            this.UxRadioCalculated = new Telerik.WinControls.UI.RadRadioButton();
            this.UxRadioFixed = new Telerik.WinControls.UI.RadRadioButton();
            this.UxButtonEdit = new Telerik.WinControls.UI.RadButton();
            this.UxSpinPriceEach = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxSpinMarkup = new Telerik.WinControls.UI.RadSpinEditor();
            this.uxSpinTaxRate = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.UxRadioPriceList = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioCalculated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioFixed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPriceEach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMarkup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSpinTaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioPriceList)).BeginInit();
            this.SuspendLayout();
            // 
            // UxLabelProductName
            // 
            this.UxLabelProductName.Location = new System.Drawing.Point(2, 9);
            this.UxLabelProductName.Name = "UxLabelProductName";
            this.UxLabelProductName.Size = new System.Drawing.Size(55, 18);
            this.UxLabelProductName.TabIndex = 2;
            this.UxLabelProductName.Text = "radLabel1";
            // 
            // UxRadioCalculated
            // 
            this.UxRadioCalculated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxRadioCalculated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UxRadioCalculated.Enabled = false;
            this.UxRadioCalculated.Location = new System.Drawing.Point(287, 10);
            this.UxRadioCalculated.Name = "UxRadioCalculated";
            this.UxRadioCalculated.Size = new System.Drawing.Size(15, 15);
            this.UxRadioCalculated.TabIndex = 1;
            this.UxRadioCalculated.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.UxRadioCalculated.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxRadioCalculated_ToggleStateChanged);
            // 
            // UxRadioFixed
            // 
            this.UxRadioFixed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxRadioFixed.Enabled = false;
            this.UxRadioFixed.Location = new System.Drawing.Point(351, 10);
            this.UxRadioFixed.Name = "UxRadioFixed";
            this.UxRadioFixed.Size = new System.Drawing.Size(15, 15);
            this.UxRadioFixed.TabIndex = 2;
            this.UxRadioFixed.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxRadioFixed_ToggleStateChanged);
            // 
            // UxButtonEdit
            // 
            this.UxButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonEdit.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.UxButtonEdit.Location = new System.Drawing.Point(700, 5);
            this.UxButtonEdit.Name = "UxButtonEdit";
            this.UxButtonEdit.Size = new System.Drawing.Size(24, 24);
            this.UxButtonEdit.TabIndex = 6;
            this.UxToolTip.SetToolTip(this.UxButtonEdit, "Edit");
            this.UxButtonEdit.Click += new System.EventHandler(this.UxButtonEditClick);
            // 
            // UxSpinPriceEach
            // 
            this.UxSpinPriceEach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinPriceEach.DecimalPlaces = 4;
            this.UxSpinPriceEach.InterceptArrowKeys = false;
            this.UxSpinPriceEach.Location = new System.Drawing.Point(415, 9);
            this.UxSpinPriceEach.Name = "UxSpinPriceEach";
            // 
            // 
            // 
            this.UxSpinPriceEach.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinPriceEach.ShowUpDownButtons = false;
            this.UxSpinPriceEach.Size = new System.Drawing.Size(64, 20);
            this.UxSpinPriceEach.TabIndex = 3;
            this.UxSpinPriceEach.TabStop = false;
            this.UxSpinPriceEach.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UxSpinMarkup
            // 
            this.UxSpinMarkup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxSpinMarkup.DecimalPlaces = 2;
            this.UxSpinMarkup.InterceptArrowKeys = false;
            this.UxSpinMarkup.Location = new System.Drawing.Point(485, 8);
            this.UxSpinMarkup.Name = "UxSpinMarkup";
            // 
            // 
            // 
            this.UxSpinMarkup.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.UxSpinMarkup.ShowUpDownButtons = false;
            this.UxSpinMarkup.Size = new System.Drawing.Size(64, 20);
            this.UxSpinMarkup.TabIndex = 4;
            this.UxSpinMarkup.TabStop = false;
            this.UxSpinMarkup.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uxSpinTaxRate
            // 
            this.uxSpinTaxRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxSpinTaxRate.DecimalPlaces = 2;
            this.uxSpinTaxRate.InterceptArrowKeys = false;
            this.uxSpinTaxRate.Location = new System.Drawing.Point(555, 8);
            this.uxSpinTaxRate.Name = "uxSpinTaxRate";
            // 
            // 
            // 
            this.uxSpinTaxRate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.uxSpinTaxRate.ShowUpDownButtons = false;
            this.uxSpinTaxRate.Size = new System.Drawing.Size(64, 20);
            this.uxSpinTaxRate.TabIndex = 5;
            this.uxSpinTaxRate.TabStop = false;
            this.uxSpinTaxRate.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UxRadioPriceList
            // 
            this.UxRadioPriceList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxRadioPriceList.Enabled = false;
            this.UxRadioPriceList.Location = new System.Drawing.Point(226, 10);
            this.UxRadioPriceList.Name = "UxRadioPriceList";
            this.UxRadioPriceList.Size = new System.Drawing.Size(15, 15);
            this.UxRadioPriceList.TabIndex = 7;
            this.UxRadioPriceList.Visible = false;
            // 
            // CtrlPriceTypeItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxRadioPriceList);
            this.Controls.Add(this.uxSpinTaxRate);
            this.Controls.Add(this.UxSpinMarkup);
            this.Controls.Add(this.UxSpinPriceEach);
            this.Controls.Add(this.UxButtonEdit);
            this.Controls.Add(this.UxRadioFixed);
            this.Controls.Add(this.UxRadioCalculated);
            this.Controls.Add(this.UxLabelProductName);
            this.Name = "CtrlPriceTypeItem";
            this.Size = new System.Drawing.Size(727, 34);
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioCalculated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioFixed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPriceEach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinMarkup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSpinTaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioPriceList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Guid ItemGuid;
        private bool InEditMode;
        private Telerik.WinControls.UI.RadLabel UxLabelProductName;
        private Telerik.WinControls.UI.RadRadioButton UxRadioCalculated;
        private Telerik.WinControls.UI.RadRadioButton UxRadioFixed;
        private Telerik.WinControls.UI.RadButton UxButtonEdit;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinPriceEach;
        private Telerik.WinControls.UI.RadSpinEditor UxSpinMarkup;
        private Telerik.WinControls.UI.RadSpinEditor uxSpinTaxRate;
        private System.Windows.Forms.ToolTip UxToolTip;
        private Telerik.WinControls.UI.RadRadioButton UxRadioPriceList;
    }
}
