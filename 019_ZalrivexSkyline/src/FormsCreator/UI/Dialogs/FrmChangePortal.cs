/*
 * Lets the user test and store the address of the Skyline portal, along with optional proxy
 * settings. The constructor fills the controls from saved proxy settings and from Global. A
 * Connect click or the Enter key strips any typed scheme and starts a BackgroundWorker. The worker
 * calls the portal's PricingService and leaves its results in the shared fields err_msg,
 * serverVersion and appVersion. The completion handler reads those fields back on the form's side.
 * On a matching version it enables Ok and saves the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using Telerik.WinControls;
using TelerikTranslations = Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.CostManager.Classes;
using Zalrivex.Skyline.CostManager.Classes.ObjectHelper;

namespace Zalrivex.Skyline.FormsCreator.UI.Dialogs
{
    public partial class FrmChangePortal : Form
    {
        /// <summary>
        /// Static and shared by every instance. Connect resets it to "" before each attempt, and a
        /// non-empty value after the worker finishes means the attempt threw.
        /// </summary>
        private static string err_msg = "";
        /// <summary>
        /// Written by the worker only when the service call succeeds, then compared with appVersion
        /// as plain strings in the completion handler.
        /// </summary>
        string serverVersion;
        /// <summary>
        /// Created once per dialog; Connect starts it only when it is not already running.
        /// </summary>
        BackgroundWorker bw;
        string appVersion;

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because it creates the controls and wires their
        /// events. Setting the check boxes in LoadProxyDetails then raises the toggle handlers,
        /// which enable the proxy fields and set the scheme label.
        /// </summary>
        public FrmChangePortal()
        {
            this.InitializeComponent();            
            this.CreateUI();            
            this.uxLabelVersion.Text = "Version: " + Application.ProductVersion;

            LoadProxyDetails();

            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Restores the proxy fields from stored settings, and the portal address and HTTPS flag
        /// from Global.
        /// </summary>
        private void LoadProxyDetails()
        {
            Proxy objProxy = SettingsHelper.GetProxyDetails();

            this.CheckBoxUseProxy.Checked = objProxy.UseProxy;
            this.TextBoxProxyAddress.Text = objProxy.ProxyAddress;
            this.SpinPort.Value = objProxy.ProxyPort;
            this.TextBoxUsername.Text = objProxy.ProxyUsername;
            this.TextBoxPassword.Text = objProxy.ProxyPassword;
            this.TextBoxDomain.Text = objProxy.ProxyDomain;

            this.TextBoxPortalUrl.Text = Global.PortalName;
            this.UxCheckBoxHttps.Checked = Global.UseHttps.GetValueOrDefault();
        }

        private void CreateUI()
        {
            this.CheckBoxUseProxy.Text = TelerikTranslations.Common.UseProxyServer;
            this.LabelProxyAddress.Text = TelerikTranslations.Common.ProxyAddress;
            this.LabelProxyPort.Text = TelerikTranslations.Common.ProxyPort;
            this.LabelUsername.Text = TelerikTranslations.Common.Username;
            this.LabelPassword.Text = TelerikTranslations.Common.Password;
            this.LabelDomain.Text = TelerikTranslations.Common.ProxyDomain;

            this.btnTry.Text = TelerikTranslations.Common.Connect;
            this.ButtonCancel.Text = TelerikTranslations.Common.Cancel;
            this.UxGroupBoxDetails.Text = TelerikTranslations.Common.ProxyDetails;
            this.groupBox1.Text = TelerikTranslations.Common.ConnectToPortal;
            this.ButtonOk.Text = TelerikTranslations.Common.Ok;
        }

        /// <summary>
        /// Runs on the worker thread and reports back only through fields. Every exception is
        /// caught and kept as err_msg, so the completion handler never needs e.Error.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string portalUrl = this.UxLabelHttps.Text + this.TextBoxPortalUrl.Text;

                bool useProxy = this.CheckBoxUseProxy.Checked;
                string domain;
                string username;
                string password;
                string proxyAddress;
                int port;
                WebProxy proxy = null;

                if (useProxy)
                {
                    domain = this.TextBoxDomain.Text;
                    username = this.TextBoxUsername.Text;
                    password = this.TextBoxPassword.Text;
                    proxyAddress = this.TextBoxProxyAddress.Text;
                    port = Convert.ToInt32(this.SpinPort.Value);

                    // Global is updated before the call and whatever its outcome. When the proxy
                    // is off, only UseProxy is cleared and the other Global proxy values keep
                    // their old contents.
                    Global.UseProxy = true;
                    Global.ProxyServer = proxyAddress;
                    Global.ProxyUsername = username;
                    Global.ProxyPassword = password;
                    Global.ProxyPort = port;
                    Global.ProxyDomain = domain;
                }
                else
                {
                    domain = String.Empty;
                    username = String.Empty;
                    password = String.Empty;
                    proxyAddress = String.Empty;
                    port = 0;

                    Global.UseProxy = false;
                }

                if (useProxy)
                {
                    ICredentials credentials;

                    // An empty domain yields a credential built from just the username and
                    // password.
                    if (!String.IsNullOrEmpty(domain))
                    {
                        credentials = new NetworkCredential(username, password, domain);
                    }
                    else
                    {
                        credentials = new NetworkCredential(username, password);
                    }

                    // Stays null when the proxy is off, and that null is what gets assigned to the
                    // service's Proxy.
                    proxy = new WebProxy(proxyAddress, port);
                    proxy.Credentials = credentials;
                }

                var webService = new CostManager.PricingService.PricingService();
                webService.Url = portalUrl + "/PricingService.asmx";
                webService.Proxy = proxy;
                serverVersion = webService.GetAssemblyVersion();
                // The version of the running assembly, compared with the one the server reports.
                appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex)
            {

                err_msg = ex.Message;
            }
        }

        /// <summary>
        /// Clears the busy state first, then takes one of three paths: the call failed, the
        /// versions differ, or the portal was found.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.imgLoading.Visible = false;
            this.btnTry.Enabled = true;

            if (err_msg != "")
            {

                this.LabelError.Text = err_msg;
                MessageBox.Show(err_msg);
                this.LabelError.ForeColor = Color.Red;
                this.LabelError.Visible = true;
            }
            else
            {
                if (serverVersion != appVersion)
                {
                    MessageBox.Show("Skyline Server version " + serverVersion + " is not compatible with this ProductManager");
                    this.LabelError.Text = "Skyline Server version " + serverVersion + " is not compatible with this ProductManager";
                    this.LabelError.Visible = true;
                }
                else
                {

                    // The only place Ok is enabled; the designer starts it disabled.
                    this.ButtonOk.Enabled = true;
                    Global.PortalName = this.UxLabelHttps.Text + this.TextBoxPortalUrl.Text;

                    this.LabelError.ForeColor = Color.Black;
                    this.LabelError.Text = "Skyline portal found OK";
                    this.LabelError.Visible = true;
                    SaveProxySettings();
                }



            }

        }

        /// <summary>
        /// Builds the stored proxy record from blanks and fills it only when the proxy is checked,
        /// so unchecking the proxy wipes the saved values. It also records the portal address and
        /// HTTPS flag in Global.
        /// </summary>
        private void SaveProxySettings()
        {
            Proxy objProxy = new Proxy();
            objProxy.UseProxy = this.CheckBoxUseProxy.Checked;
            objProxy.ProxyAddress = String.Empty;
            objProxy.ProxyPort = 0;
            objProxy.ProxyUsername = String.Empty;
            objProxy.ProxyPassword = String.Empty;
            objProxy.ProxyDomain = String.Empty;
            Global.PortalName = this.UxLabelHttps.Text + this.TextBoxPortalUrl.Text;
            Global.UseHttps = this.UxCheckBoxHttps.Checked;

            if (this.CheckBoxUseProxy.Checked)
            {
                objProxy.ProxyAddress = this.TextBoxProxyAddress.Text;
                objProxy.ProxyPort = (int)this.SpinPort.Value;
                objProxy.ProxyUsername = this.TextBoxUsername.Text;
                objProxy.ProxyPassword = this.TextBoxPassword.Text;
                objProxy.ProxyDomain = this.TextBoxDomain.Text;
            }

            // On a failed save, answering Yes deletes the settings file and returns with Ok still
            // enabled. Answering No disables Ok.
            if (!SettingsHelper.UpdateProxyDetails(objProxy))
            {
                if (RadMessageBox.Show("Error saving settings to " + Global.SettingsPath + "\n\nDo you want to try again?",
                                                    TelerikTranslations.PrintStation.Error, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    SettingsHelper.DeleteSettingsFile();
                    return;
                }

                this.ButtonOk.Enabled = false;
            }

        }

        private void btnTry_Click(object sender, EventArgs e)
        {
            // Removes a typed scheme so the HTTPS check box alone decides it. DoEvents lets the
            // cleaned text repaint before the search starts.
            this.TextBoxPortalUrl.Text = this.TextBoxPortalUrl.Text.Replace("http://", "").Replace("https://", "");
            Application.DoEvents();
            Connect();
        }

        private void Connect()
        {
            imgLoading.Visible = true;


            this.LabelError.ForeColor = Color.Black;
            this.LabelError.Text = "Looking for portal. Please wait...";
            this.LabelError.Visible = true;
            this.btnTry.Enabled = false;
            err_msg = "";

            // A click that arrives while a search is still running only resets the label and
            // err_msg; no second run starts.
            if (!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter does the same stripping and search as the Connect button, without the DoEvents
        /// step.
        /// </summary>
        private void TextBoxPortalUrl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.TextBoxPortalUrl.Text = this.TextBoxPortalUrl.Text.Replace("http://", "").Replace("https://", "");
                Connect();
            }
        }

        /// <summary>
        /// Keeps every proxy input in step with the check box, which starts unchecked with the
        /// inputs disabled.
        /// </summary>
        private void CheckBoxUseProxy_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            TextBoxProxyAddress.Enabled = CheckBoxUseProxy.Checked;
            SpinPort.Enabled = CheckBoxUseProxy.Checked;
            TextBoxUsername.Enabled = CheckBoxUseProxy.Checked;
            TextBoxPassword.Enabled = CheckBoxUseProxy.Checked;
            TextBoxDomain.Enabled = CheckBoxUseProxy.Checked;
        }

        #endregion

        /// <summary>
        /// Only closes the form; the portal and proxy values were already stored when the
        /// connection succeeded.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormChangePortal_Load(object sender, EventArgs e)
        {

        }

        private void TextBoxProxyAddress_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The label text becomes the scheme prefix for both the service URL and the stored
        /// PortalName.
        /// </summary>
        private void UxCheckBoxHttps_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if(UxCheckBoxHttps.Checked)
            {
                UxLabelHttps.Text = "https://";
            }
            else
            {
                UxLabelHttps.Text = "http://";
            }
        }

    }
}
