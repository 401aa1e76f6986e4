namespace Zalrivex.Skyline.FormsCreator.UI.Dialogs
{
    partial class FrmChangePortal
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangePortal));
            this.ButtonCancel = new Telerik.WinControls.UI.RadButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UxCheckBoxHttps = new Telerik.WinControls.UI.RadCheckBox();
            this.imgLoading = new System.Windows.Forms.PictureBox();
            this.TextBoxPortalUrl = new Telerik.WinControls.UI.RadTextBox();
            this.LabelError = new Telerik.WinControls.UI.RadLabel();
            this.btnTry = new Telerik.WinControls.UI.RadButton();
            this.UxLabelHttps = new Telerik.WinControls.UI.RadLabel();
            this.uxLabelVersion = new System.Windows.Forms.Label();
            this.UxGroupBoxDetails = new Telerik.WinControls.UI.RadGroupBox();
            this.LabelDomain = new Telerik.WinControls.UI.RadLabel();
            this.CheckBoxUseProxy = new Telerik.WinControls.UI.RadCheckBox();
            this.TextBoxDomain = new Telerik.WinControls.UI.RadTextBox();
            this.TextBoxPassword = new Telerik.WinControls.UI.RadTextBox();
            this.TextBoxUsername = new Telerik.WinControls.UI.RadTextBox();
            this.LabelPassword = new Telerik.WinControls.UI.RadLabel();
            this.SpinPort = new Telerik.WinControls.UI.RadSpinEditor();
            this.LabelUsername = new Telerik.WinControls.UI.RadLabel();
            this.LabelProxyPort = new Telerik.WinControls.UI.RadLabel();
            this.TextBoxProxyAddress = new Telerik.WinControls.UI.RadTextBox();
            this.LabelProxyAddress = new Telerik.WinControls.UI.RadLabel();
            this.ButtonOk = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxHttps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxPortalUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelHttps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxGroupBoxDetails)).BeginInit();
            this.UxGroupBoxDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LabelDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckBoxUseProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelProxyPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxProxyAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelProxyAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOk)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(440, 386);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 386, 137, 30);
            this.ButtonCancel.Size = new System.Drawing.Size(100, 28);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UxCheckBoxHttps);
            this.groupBox1.Controls.Add(this.imgLoading);
            this.groupBox1.Controls.Add(this.TextBoxPortalUrl);
            this.groupBox1.Controls.Add(this.LabelError);
            this.groupBox1.Controls.Add(this.btnTry);
            this.groupBox1.Controls.Add(this.UxLabelHttps);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(528, 158);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Set Portal address";
            // 
            // UxCheckBoxHttps
            // 
            this.UxCheckBoxHttps.Location = new System.Drawing.Point(68, 64);
            this.UxCheckBoxHttps.Name = "UxCheckBoxHttps";
            this.UxCheckBoxHttps.Size = new System.Drawing.Size(74, 18);
            this.UxCheckBoxHttps.TabIndex = 12;
            this.UxCheckBoxHttps.Text = "Use HTTPS";
            this.UxCheckBoxHttps.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxCheckBoxHttps_ToggleStateChanged);
            // 
            // imgLoading
            // 
            this.imgLoading.Location = new System.Drawing.Point(414, 93);
            this.imgLoading.Margin = new System.Windows.Forms.Padding(4);
            this.imgLoading.Name = "imgLoading";
            this.imgLoading.Size = new System.Drawing.Size(74, 45);
            this.imgLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLoading.TabIndex = 11;
            this.imgLoading.TabStop = false;
            this.imgLoading.Visible = false;
            // 
            // TextBoxPortalUrl
            // 
            this.TextBoxPortalUrl.Location = new System.Drawing.Point(68, 38);
            this.TextBoxPortalUrl.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxPortalUrl.Name = "TextBoxPortalUrl";
            this.TextBoxPortalUrl.RootElement.ControlBounds = new System.Drawing.Rectangle(68, 38, 125, 25);
            this.TextBoxPortalUrl.RootElement.StretchVertically = true;
            this.TextBoxPortalUrl.Size = new System.Drawing.Size(308, 25);
            this.TextBoxPortalUrl.TabIndex = 9;
            this.TextBoxPortalUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxPortalUrl_KeyUp);
            // 
            // LabelError
            // 
            this.LabelError.AutoScroll = true;
            this.LabelError.AutoSize = false;
            this.LabelError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelError.Location = new System.Drawing.Point(19, 93);
            this.LabelError.Margin = new System.Windows.Forms.Padding(4);
            this.LabelError.Name = "LabelError";
            this.LabelError.RootElement.ControlBounds = new System.Drawing.Rectangle(19, 93, 125, 22);
            this.LabelError.Size = new System.Drawing.Size(383, 57);
            this.LabelError.TabIndex = 9;
            this.LabelError.Visible = false;
            // 
            // btnTry
            // 
            this.btnTry.Location = new System.Drawing.Point(403, 38);
            this.btnTry.Margin = new System.Windows.Forms.Padding(4);
            this.btnTry.Name = "btnTry";
            this.btnTry.RootElement.ControlBounds = new System.Drawing.Rectangle(403, 38, 137, 30);
            this.btnTry.Size = new System.Drawing.Size(100, 25);
            this.btnTry.TabIndex = 10;
            this.btnTry.Text = "Connect";
            this.btnTry.Click += new System.EventHandler(this.btnTry_Click);
            // 
            // UxLabelHttps
            // 
            this.UxLabelHttps.Location = new System.Drawing.Point(19, 38);
            this.UxLabelHttps.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelHttps.Name = "UxLabelHttps";
            this.UxLabelHttps.RootElement.ControlBounds = new System.Drawing.Rectangle(19, 38, 125, 22);
            this.UxLabelHttps.Size = new System.Drawing.Size(38, 18);
            this.UxLabelHttps.TabIndex = 8;
            this.UxLabelHttps.Text = "http://";
            // 
            // uxLabelVersion
            // 
            this.uxLabelVersion.AutoSize = true;
            this.uxLabelVersion.Location = new System.Drawing.Point(16, 390);
            this.uxLabelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uxLabelVersion.Name = "uxLabelVersion";
            this.uxLabelVersion.Size = new System.Drawing.Size(56, 17);
            this.uxLabelVersion.TabIndex = 16;
            this.uxLabelVersion.Text = "Version";
            // 
            // UxGroupBoxDetails
            // 
            this.UxGroupBoxDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.UxGroupBoxDetails.Controls.Add(this.LabelDomain);
            this.UxGroupBoxDetails.Controls.Add(this.CheckBoxUseProxy);
            this.UxGroupBoxDetails.Controls.Add(this.TextBoxDomain);
            this.UxGroupBoxDetails.Controls.Add(this.TextBoxPassword);
            this.UxGroupBoxDetails.Controls.Add(this.TextBoxUsername);
            this.UxGroupBoxDetails.Controls.Add(this.LabelPassword);
            this.UxGroupBoxDetails.Controls.Add(this.SpinPort);
            this.UxGroupBoxDetails.Controls.Add(this.LabelUsername);
            this.UxGroupBoxDetails.Controls.Add(this.LabelProxyPort);
            this.UxGroupBoxDetails.Controls.Add(this.TextBoxProxyAddress);
            this.UxGroupBoxDetails.Controls.Add(this.LabelProxyAddress);
            this.UxGroupBoxDetails.HeaderText = "Proxy details";
            this.UxGroupBoxDetails.Location = new System.Drawing.Point(12, 193);
            this.UxGroupBoxDetails.Margin = new System.Windows.Forms.Padding(4);
            this.UxGroupBoxDetails.Name = "UxGroupBoxDetails";
            this.UxGroupBoxDetails.Padding = new System.Windows.Forms.Padding(13, 25, 13, 12);
            this.UxGroupBoxDetails.RootElement.ControlBounds = new System.Drawing.Rectangle(12, 193, 250, 125);
            this.UxGroupBoxDetails.Size = new System.Drawing.Size(528, 186);
            this.UxGroupBoxDetails.TabIndex = 17;
            this.UxGroupBoxDetails.Text = "Proxy details";
            // 
            // LabelDomain
            // 
            this.LabelDomain.Location = new System.Drawing.Point(365, 118);
            this.LabelDomain.Margin = new System.Windows.Forms.Padding(4);
            this.LabelDomain.Name = "LabelDomain";
            this.LabelDomain.RootElement.ControlBounds = new System.Drawing.Rectangle(365, 118, 125, 22);
            this.LabelDomain.Size = new System.Drawing.Size(99, 18);
            this.LabelDomain.TabIndex = 66;
            this.LabelDomain.Text = "Domain (Optional)";
            // 
            // CheckBoxUseProxy
            // 
            this.CheckBoxUseProxy.Location = new System.Drawing.Point(28, 30);
            this.CheckBoxUseProxy.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxUseProxy.Name = "CheckBoxUseProxy";
            this.CheckBoxUseProxy.RootElement.ControlBounds = new System.Drawing.Rectangle(28, 30, 125, 22);
            this.CheckBoxUseProxy.RootElement.StretchHorizontally = true;
            this.CheckBoxUseProxy.RootElement.StretchVertically = true;
            this.CheckBoxUseProxy.Size = new System.Drawing.Size(139, 22);
            this.CheckBoxUseProxy.TabIndex = 0;
            this.CheckBoxUseProxy.Text = "Use Proxy Server";
            this.CheckBoxUseProxy.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.CheckBoxUseProxy_ToggleStateChanged);
            // 
            // TextBoxDomain
            // 
            this.TextBoxDomain.Enabled = false;
            this.TextBoxDomain.Location = new System.Drawing.Point(365, 145);
            this.TextBoxDomain.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxDomain.Name = "TextBoxDomain";
            this.TextBoxDomain.RootElement.ControlBounds = new System.Drawing.Rectangle(365, 145, 125, 25);
            this.TextBoxDomain.RootElement.Enabled = false;
            this.TextBoxDomain.RootElement.StretchVertically = true;
            this.TextBoxDomain.Size = new System.Drawing.Size(147, 25);
            this.TextBoxDomain.TabIndex = 5;
            // 
            // TextBoxPassword
            // 
            this.TextBoxPassword.Enabled = false;
            this.TextBoxPassword.Location = new System.Drawing.Point(189, 145);
            this.TextBoxPassword.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxPassword.Name = "TextBoxPassword";
            this.TextBoxPassword.PasswordChar = '*';
            this.TextBoxPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(189, 145, 125, 25);
            this.TextBoxPassword.RootElement.Enabled = false;
            this.TextBoxPassword.RootElement.StretchVertically = true;
            this.TextBoxPassword.Size = new System.Drawing.Size(147, 25);
            this.TextBoxPassword.TabIndex = 4;
            // 
            // TextBoxUsername
            // 
            this.TextBoxUsername.Enabled = false;
            this.TextBoxUsername.Location = new System.Drawing.Point(28, 145);
            this.TextBoxUsername.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxUsername.Name = "TextBoxUsername";
            this.TextBoxUsername.RootElement.ControlBounds = new System.Drawing.Rectangle(28, 145, 125, 25);
            this.TextBoxUsername.RootElement.Enabled = false;
            this.TextBoxUsername.RootElement.StretchVertically = true;
            this.TextBoxUsername.Size = new System.Drawing.Size(147, 25);
            this.TextBoxUsername.TabIndex = 3;
            // 
            // LabelPassword
            // 
            this.LabelPassword.Location = new System.Drawing.Point(189, 118);
            this.LabelPassword.Margin = new System.Windows.Forms.Padding(4);
            this.LabelPassword.Name = "LabelPassword";
            this.LabelPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(189, 118, 125, 22);
            this.LabelPassword.Size = new System.Drawing.Size(53, 18);
            this.LabelPassword.TabIndex = 61;
            this.LabelPassword.Text = "Password";
            // 
            // SpinPort
            // 
            this.SpinPort.Enabled = false;
            this.SpinPort.Location = new System.Drawing.Point(365, 86);
            this.SpinPort.Margin = new System.Windows.Forms.Padding(4);
            this.SpinPort.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.SpinPort.Name = "SpinPort";
            this.SpinPort.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.SpinPort.RootElement.ControlBounds = new System.Drawing.Rectangle(365, 86, 125, 25);
            this.SpinPort.RootElement.Enabled = false;
            this.SpinPort.RootElement.StretchVertically = true;
            this.SpinPort.Size = new System.Drawing.Size(77, 25);
            this.SpinPort.TabIndex = 2;
            this.SpinPort.TabStop = false;
            // 
            // LabelUsername
            // 
            this.LabelUsername.Location = new System.Drawing.Point(28, 118);
            this.LabelUsername.Margin = new System.Windows.Forms.Padding(4);
            this.LabelUsername.Name = "LabelUsername";
            this.LabelUsername.RootElement.ControlBounds = new System.Drawing.Rectangle(28, 118, 125, 22);
            this.LabelUsername.Size = new System.Drawing.Size(56, 18);
            this.LabelUsername.TabIndex = 57;
            this.LabelUsername.Text = "Username";
            // 
            // LabelProxyPort
            // 
            this.LabelProxyPort.Location = new System.Drawing.Point(365, 59);
            this.LabelProxyPort.Margin = new System.Windows.Forms.Padding(4);
            this.LabelProxyPort.Name = "LabelProxyPort";
            this.LabelProxyPort.RootElement.ControlBounds = new System.Drawing.Rectangle(365, 59, 125, 22);
            this.LabelProxyPort.Size = new System.Drawing.Size(58, 18);
            this.LabelProxyPort.TabIndex = 58;
            this.LabelProxyPort.Text = "Proxy port";
            // 
            // TextBoxProxyAddress
            // 
            this.TextBoxProxyAddress.Enabled = false;
            this.TextBoxProxyAddress.Location = new System.Drawing.Point(28, 86);
            this.TextBoxProxyAddress.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxProxyAddress.Name = "TextBoxProxyAddress";
            this.TextBoxProxyAddress.RootElement.ControlBounds = new System.Drawing.Rectangle(28, 86, 125, 25);
            this.TextBoxProxyAddress.RootElement.Enabled = false;
            this.TextBoxProxyAddress.RootElement.StretchVertically = true;
            this.TextBoxProxyAddress.Size = new System.Drawing.Size(308, 25);
            this.TextBoxProxyAddress.TabIndex = 1;
            this.TextBoxProxyAddress.TextChanged += new System.EventHandler(this.TextBoxProxyAddress_TextChanged);
            // 
            // LabelProxyAddress
            // 
            this.LabelProxyAddress.Location = new System.Drawing.Point(28, 59);
            this.LabelProxyAddress.Margin = new System.Windows.Forms.Padding(4);
            this.LabelProxyAddress.Name = "LabelProxyAddress";
            this.LabelProxyAddress.RootElement.ControlBounds = new System.Drawing.Rectangle(28, 59, 125, 22);
            this.LabelProxyAddress.Size = new System.Drawing.Size(75, 18);
            this.LabelProxyAddress.TabIndex = 55;
            this.LabelProxyAddress.Text = "Proxy address";
            // 
            // ButtonOk
            // 
            this.ButtonOk.Enabled = false;
            this.ButtonOk.Location = new System.Drawing.Point(332, 386);
            this.ButtonOk.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.RootElement.ControlBounds = new System.Drawing.Rectangle(332, 386, 137, 30);
            this.ButtonOk.RootElement.Enabled = false;
            this.ButtonOk.Size = new System.Drawing.Size(100, 28);
            this.ButtonOk.TabIndex = 6;
            this.ButtonOk.Text = "Ok";
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // FrmChangePortal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(555, 423);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.UxGroupBoxDetails);
            this.Controls.Add(this.uxLabelVersion);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangePortal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Skyline CostManager";
            this.Load += new System.EventHandler(this.FormChangePortal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxHttps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxPortalUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelHttps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxGroupBoxDetails)).EndInit();
            this.UxGroupBoxDetails.ResumeLayout(false);
            this.UxGroupBoxDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LabelDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckBoxUseProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelProxyPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxProxyAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LabelProxyAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton ButtonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private Telerik.WinControls.UI.RadTextBox TextBoxPortalUrl;
        private Telerik.WinControls.UI.RadLabel LabelError;
        private Telerik.WinControls.UI.RadButton btnTry;
        private Telerik.WinControls.UI.RadLabel UxLabelHttps;
        private System.Windows.Forms.PictureBox imgLoading; 
        private System.Windows.Forms.Label uxLabelVersion;
        private Telerik.WinControls.UI.RadGroupBox UxGroupBoxDetails;
        private Telerik.WinControls.UI.RadLabel LabelDomain;
        private Telerik.WinControls.UI.RadCheckBox CheckBoxUseProxy;
        private Telerik.WinControls.UI.RadTextBox TextBoxDomain;
        private Telerik.WinControls.UI.RadTextBox TextBoxPassword;
        private Telerik.WinControls.UI.RadTextBox TextBoxUsername;
        private Telerik.WinControls.UI.RadLabel LabelPassword;
        private Telerik.WinControls.UI.RadSpinEditor SpinPort;
        private Telerik.WinControls.UI.RadLabel LabelUsername;
        private Telerik.WinControls.UI.RadLabel LabelProxyPort;
        private Telerik.WinControls.UI.RadTextBox TextBoxProxyAddress;
        private Telerik.WinControls.UI.RadLabel LabelProxyAddress;
        private Telerik.WinControls.UI.RadButton ButtonOk;
        private Telerik.WinControls.UI.RadCheckBox UxCheckBoxHttps;
    }
}
