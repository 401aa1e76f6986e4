/*
 * Edits the stored proxy settings in a dialog. The constructor fills the controls from
 * SettingsHelper.GetProxyDetails, and Save builds a Proxy from the same controls and passes it to
 * SettingsHelper.UpdateProxyDetails. A failed write keeps the dialog open and shows an error
 * naming Global.SettingsPath, while Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Classes;
using Zalrivex.Skyline.CostManager.Classes.ObjectHelper;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Ui
{
    /// <summary>
    /// The proxy through which the tool reaches the portal, kept in the settings file.
    /// </summary>
    public class FrmProxySetup : RadForm
    {
        private RadCheckBox UxCheckBoxUseProxy;
        private RadLabel UxLabelAddress;
        private RadTextBox UxTextBoxAddress;
        private RadLabel UxLabelPort;
        private RadSpinEditor UxSpinPort;
        private RadLabel UxLabelUsername;
        private RadTextBox UxTextBoxUsername;
        private RadLabel UxLabelPassword;
        private RadTextBox UxTextBoxPassword;
        private RadLabel UxLabelDomain;
        private RadTextBox UxTextBoxDomain;
        private RadButton UxButtonSave;
        private RadButton UxButtonCancel;

        public FrmProxySetup()
        {
            // This must run first, because it creates the controls that the captions and loaded
            // settings below are written into.
            InitializeComponent();

            Text = Translations.Common.ProxyDetails;
            UxCheckBoxUseProxy.Text = Translations.Common.UseProxyServer;
            UxLabelAddress.Text = Translations.Common.ProxyAddress;
            UxLabelPort.Text = Translations.Common.ProxyPort;
            UxLabelUsername.Text = Translations.Common.Username;
            UxLabelPassword.Text = Translations.Common.Password;
            UxLabelDomain.Text = Translations.Common.ProxyDomain;
            UxButtonSave.Text = Translations.Common.Save;
            UxButtonCancel.Text = Translations.Common.Cancel;

            var proxy = SettingsHelper.GetProxyDetails();
            UxCheckBoxUseProxy.Checked = proxy.UseProxy;
            UxTextBoxAddress.Text = proxy.ProxyAddress;
            // The spinner allows values up to 65535, the largest TCP port.
            UxSpinPort.Value = proxy.ProxyPort;
            UxTextBoxUsername.Text = proxy.ProxyUsername;
            UxTextBoxPassword.Text = proxy.ProxyPassword;
            UxTextBoxDomain.Text = proxy.ProxyDomain;
        }

        /// <summary>
        /// All six values are stored whatever the check box says, so unchecking it does not clear
        /// the address or the credentials.
        /// </summary>
        private void UxButtonSaveClick(object sender, EventArgs e)
        {
            var proxy = new Proxy
            {
                UseProxy = UxCheckBoxUseProxy.Checked,
                ProxyAddress = UxTextBoxAddress.Text,
                ProxyPort = (int)UxSpinPort.Value,
                ProxyUsername = UxTextBoxUsername.Text,
                ProxyPassword = UxTextBoxPassword.Text,
                ProxyDomain = UxTextBoxDomain.Text
            };

            if (!SettingsHelper.UpdateProxyDetails(proxy))
            {
                // On failure the form stays open, so the entered values are kept for another try
                // or for Cancel.
                RadMessageBox.Show("Error saving settings to " + Global.SettingsPath, Translations.Common.Error, MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // The next sign-in uses the new proxy.
            SettingsHelper.CheckIfSettingsFileExists();
            Close();
        }

        private void UxButtonCancelClick(object sender, EventArgs e)
        {
            // Discards any edits and leaves the settings file as it was.
            Close();
        }

        /// <summary>
        /// Labels sit in a left column at x=20 and inputs at x=140, with rows 32 pixels apart. Tab
        /// order runs from the check box (0) down to Cancel (7).
        /// </summary>
        private void InitializeComponent()
        {
            this.UxCheckBoxUseProxy = new Telerik.WinControls.UI.RadCheckBox();
            this.UxLabelAddress = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxAddress = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelPort = new Telerik.WinControls.UI.RadLabel();
            this.UxSpinPort = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxLabelUsername = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxUsername = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelPassword = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxPassword = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelDomain = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxDomain = new Telerik.WinControls.UI.RadTextBox();
            this.UxButtonSave = new Telerik.WinControls.UI.RadButton();
            this.UxButtonCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPort)).BeginInit();
            this.SuspendLayout();
            // 
            // UxCheckBoxUseProxy
            // 
            this.UxCheckBoxUseProxy.Location = new System.Drawing.Point(20, 16);
            this.UxCheckBoxUseProxy.Name = "UxCheckBoxUseProxy";
            this.UxCheckBoxUseProxy.Size = new System.Drawing.Size(200, 22);
            this.UxCheckBoxUseProxy.TabIndex = 0;
            // 
            // UxLabelAddress
            // 
            this.UxLabelAddress.Location = new System.Drawing.Point(20, 52);
            this.UxLabelAddress.Name = "UxLabelAddress";
            this.UxLabelAddress.Size = new System.Drawing.Size(110, 18);
            // 
            // UxTextBoxAddress
            // 
            this.UxTextBoxAddress.Location = new System.Drawing.Point(140, 50);
            this.UxTextBoxAddress.Name = "UxTextBoxAddress";
            this.UxTextBoxAddress.Size = new System.Drawing.Size(220, 20);
            this.UxTextBoxAddress.TabIndex = 1;
            // 
            // UxLabelPort
            // 
            this.UxLabelPort.Location = new System.Drawing.Point(20, 84);
            this.UxLabelPort.Name = "UxLabelPort";
            this.UxLabelPort.Size = new System.Drawing.Size(110, 18);
            // 
            // UxSpinPort
            // 
            this.UxSpinPort.Location = new System.Drawing.Point(140, 82);
            this.UxSpinPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.UxSpinPort.Name = "UxSpinPort";
            this.UxSpinPort.Size = new System.Drawing.Size(80, 20);
            this.UxSpinPort.TabIndex = 2;
            // 
            // UxLabelUsername
            // 
            this.UxLabelUsername.Location = new System.Drawing.Point(20, 116);
            this.UxLabelUsername.Name = "UxLabelUsername";
            this.UxLabelUsername.Size = new System.Drawing.Size(110, 18);
            // 
            // UxTextBoxUsername
            // 
            this.UxTextBoxUsername.Location = new System.Drawing.Point(140, 114);
            this.UxTextBoxUsername.Name = "UxTextBoxUsername";
            this.UxTextBoxUsername.Size = new System.Drawing.Size(220, 20);
            this.UxTextBoxUsername.TabIndex = 3;
            // 
            // UxLabelPassword
            // 
            this.UxLabelPassword.Location = new System.Drawing.Point(20, 148);
            this.UxLabelPassword.Name = "UxLabelPassword";
            this.UxLabelPassword.Size = new System.Drawing.Size(110, 18);
            // 
            // UxTextBoxPassword
            // 
            this.UxTextBoxPassword.Location = new System.Drawing.Point(140, 146);
            this.UxTextBoxPassword.Name = "UxTextBoxPassword";
            this.UxTextBoxPassword.PasswordChar = '*';
            this.UxTextBoxPassword.Size = new System.Drawing.Size(220, 20);
            this.UxTextBoxPassword.TabIndex = 4;
            // 
            // UxLabelDomain
            // 
            this.UxLabelDomain.Location = new System.Drawing.Point(20, 180);
            this.UxLabelDomain.Name = "UxLabelDomain";
            this.UxLabelDomain.Size = new System.Drawing.Size(110, 18);
            // 
            // UxTextBoxDomain
            // 
            this.UxTextBoxDomain.Location = new System.Drawing.Point(140, 178);
            this.UxTextBoxDomain.Name = "UxTextBoxDomain";
            this.UxTextBoxDomain.Size = new System.Drawing.Size(220, 20);
            this.UxTextBoxDomain.TabIndex = 5;
            // 
            // UxButtonSave
            // 
            this.UxButtonSave.Location = new System.Drawing.Point(154, 220);
            this.UxButtonSave.Name = "UxButtonSave";
            this.UxButtonSave.Size = new System.Drawing.Size(100, 26);
            this.UxButtonSave.TabIndex = 6;
            this.UxButtonSave.Click += new System.EventHandler(this.UxButtonSaveClick);
            // 
            // UxButtonCancel
            // 
            this.UxButtonCancel.Location = new System.Drawing.Point(260, 220);
            this.UxButtonCancel.Name = "UxButtonCancel";
            this.UxButtonCancel.Size = new System.Drawing.Size(100, 26);
            this.UxButtonCancel.TabIndex = 7;
            this.UxButtonCancel.Click += new System.EventHandler(this.UxButtonCancelClick);
            // 
            // FrmProxySetup
            // 
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.Controls.Add(this.UxCheckBoxUseProxy);
            this.Controls.Add(this.UxLabelAddress);
            this.Controls.Add(this.UxTextBoxAddress);
            this.Controls.Add(this.UxLabelPort);
            this.Controls.Add(this.UxSpinPort);
            this.Controls.Add(this.UxLabelUsername);
            this.Controls.Add(this.UxTextBoxUsername);
            this.Controls.Add(this.UxLabelPassword);
            this.Controls.Add(this.UxTextBoxPassword);
            this.Controls.Add(this.UxLabelDomain);
            this.Controls.Add(this.UxTextBoxDomain);
            this.Controls.Add(this.UxButtonSave);
            this.Controls.Add(this.UxButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmProxySetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPort)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
