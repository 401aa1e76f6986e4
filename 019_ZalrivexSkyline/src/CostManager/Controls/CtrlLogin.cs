/*
 * Collects a portal address, user name and password and signs in through the pricing web service.
 * SignIn turns the typed address into a full one and builds a service client that uses the proxy
 * from Global's settings. It then asks for the portal's id and checks the user, and only when both
 * pass does it copy the client and the results into Program and Global. The click handler turns
 * refusals and exceptions into the red error label. On success it writes the settings file so the
 * address is reused, raises Login, then removes and disposes the control.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Classes;
using Telerik.WinControls.UI;

namespace Zalrivex.Skyline.CostManager.Controls
{
    /// <summary>
    /// The sign-in to a portal: the portal address (kept in the settings file), user name and
    /// password. A sign-in that succeeds fills Program's session and raises Login.
    /// </summary>
    public class CtrlLogin : UserControl
    {
        /// <summary>
        /// Subscribers get no arguments; by the time it fires, SignIn has already filled Program
        /// and Global.
        /// </summary>
        public delegate void LoginEventHandler();

        public event LoginEventHandler Login;

        private RadPanel UxPanelLogin;
        private RadLabel UxLabelPortal;
        private RadTextBox UxTextBoxPortal;
        private RadLabel UxLabelUsername;
        private RadTextBox UxTextBoxUsername;
        private RadLabel UxLabelPassword;
        private RadTextBox UxTextBoxPassword;
        private RadButton UxButtonLogin;
        private RadLabel UxLabelError;

        public CtrlLogin()
        {
            InitializeComponent();

            UxLabelPortal.Text = Translations.Common.PortalAddress;
            UxLabelUsername.Text = Translations.Common.Username;
            UxLabelPassword.Text = Translations.Common.Password;
            UxButtonLogin.Text = Translations.Common.Login;

            // Prefills the address held in Global, which after a successful sign-in is the full
            // address with its scheme.
            UxTextBoxPortal.Text = Global.PortalName;
        }

        /// <summary>
        /// Signs in to the portal at portalUrl (http:// is added when no scheme is given): finds
        /// the portal, checks the user and the server's version and, when the user may edit
        /// prices, sets Program's session. Returns the reason of a refusal, or null.
        /// </summary>
        public static string SignIn(string portalUrl, string username, string password)
        {
            if (!portalUrl.Contains("://"))
            {
                portalUrl = "http://" + portalUrl;
            }
            portalUrl = portalUrl.TrimEnd('/');

            // A new client is built on each attempt, so a refused sign-in leaves any earlier
            // Program.WebService as it was.
            var webService = new PricingService.PricingService();
            webService.Url = portalUrl + "/PricingService.asmx";
            webService.Proxy = SettingsHelper.GetWebProxy();

            var portalId = webService.GetPortalGuidFromUrl(portalUrl);
            // An empty Guid means the service knows no portal at that address, and the user is not
            // checked at all.
            if (portalId == Guid.Empty)
            {
                return Translations.CostManager.NoPortal;
            }

            bool validUser;
            bool globalUser;
            webService.ValidateUser(username, password, out validUser, out globalUser);
            if (!validUser)
            {
                return Translations.CostManager.LoginFailed;
            }

            // Program's session is written only after both checks pass.
            Program.WebService = webService;
            Program.PortalId = portalId;
            Program.PortalUrl = portalUrl;
            Program.GlobalUser = globalUser;
            Program.GlobalProducts = webService.CheckGloalProducts();
            // VersionOk is true only when the service's version string equals this assembly's
            // exactly; a mismatch does not refuse the sign-in here.
            Program.VersionOk = webService.GetAssemblyVersion() == Assembly.GetExecutingAssembly().GetName().Version.ToString();

            Global.PortalName = portalUrl;
            Global.UseHttps = webService.UseHttps(portalId);
            return null;
        }

        private void UxButtonLoginClick(object sender, EventArgs e)
        {
            string error;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only the address is trimmed; the user name and password are sent exactly as
                // typed.
                error = SignIn(UxTextBoxPortal.Text.Trim(), UxTextBoxUsername.Text, UxTextBoxPassword.Text);
            }
            catch (WebException ex)
            {
                // Unreachable hosts and proxy or HTTP failures arrive here, and their message is
                // shown as is.
                error = ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                // Not a SOAP answer: the address is not a Skyline portal.
                error = Translations.CostManager.NoPortal + " (" + ex.Message + ")";
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (error != null)
            {
                UxLabelError.Text = error;
                UxLabelError.Visible = true;
                return;
            }

            // The portal address signed in to is kept for the next start.
            SettingsHelper.UpdateProxyDetails(SettingsHelper.GetProxyDetails());

            // The form places the price editor over this control; this one is no longer needed.
            var parent = Parent;
            Login();
            // Uses the parent read before Login was raised, so the removal runs even if a handler
            // has changed Parent.
            if (parent != null)
            {
                parent.Controls.Remove(this);
            }
            // After this the control must not be touched again, which is why nothing follows it in
            // the handler.
            Dispose();
        }

        private void UxTextBoxPasswordKeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the password box clicks the login button, so a keyboard sign-in goes
            // through the same handler.
            if (e.KeyCode == Keys.Return)
            {
                UxButtonLogin.PerformClick();
            }
        }

        /// <summary>
        /// Anchor None keeps the white panel at the same relative spot as the control resizes, and
        /// the error label stays hidden until a sign-in fails.
        /// </summary>
        private void InitializeComponent()
        {
            this.UxPanelLogin = new Telerik.WinControls.UI.RadPanel();
            this.UxLabelPortal = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxPortal = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelUsername = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxUsername = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelPassword = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxPassword = new Telerik.WinControls.UI.RadTextBox();
            this.UxButtonLogin = new Telerik.WinControls.UI.RadButton();
            this.UxLabelError = new Telerik.WinControls.UI.RadLabel();
            this.UxPanelLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // UxPanelLogin
            // 
            this.UxPanelLogin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UxPanelLogin.BackColor = System.Drawing.Color.White;
            this.UxPanelLogin.Controls.Add(this.UxLabelPortal);
            this.UxPanelLogin.Controls.Add(this.UxTextBoxPortal);
            this.UxPanelLogin.Controls.Add(this.UxLabelUsername);
            this.UxPanelLogin.Controls.Add(this.UxTextBoxUsername);
            this.UxPanelLogin.Controls.Add(this.UxLabelPassword);
            this.UxPanelLogin.Controls.Add(this.UxTextBoxPassword);
            this.UxPanelLogin.Controls.Add(this.UxButtonLogin);
            this.UxPanelLogin.Controls.Add(this.UxLabelError);
            this.UxPanelLogin.Location = new System.Drawing.Point(288, 180);
            this.UxPanelLogin.Name = "UxPanelLogin";
            this.UxPanelLogin.Size = new System.Drawing.Size(400, 250);
            this.UxPanelLogin.TabIndex = 0;
            // 
            // UxLabelPortal
            // 
            this.UxLabelPortal.Location = new System.Drawing.Point(20, 20);
            this.UxLabelPortal.Name = "UxLabelPortal";
            this.UxLabelPortal.Size = new System.Drawing.Size(110, 18);
            this.UxLabelPortal.Text = "Portal address";
            // 
            // UxTextBoxPortal
            // 
            this.UxTextBoxPortal.Location = new System.Drawing.Point(140, 18);
            this.UxTextBoxPortal.Name = "UxTextBoxPortal";
            this.UxTextBoxPortal.Size = new System.Drawing.Size(240, 20);
            this.UxTextBoxPortal.TabIndex = 1;
            // 
            // UxLabelUsername
            // 
            this.UxLabelUsername.Location = new System.Drawing.Point(20, 60);
            this.UxLabelUsername.Name = "UxLabelUsername";
            this.UxLabelUsername.Size = new System.Drawing.Size(110, 18);
            this.UxLabelUsername.Text = "Username";
            // 
            // UxTextBoxUsername
            // 
            this.UxTextBoxUsername.Location = new System.Drawing.Point(140, 58);
            this.UxTextBoxUsername.Name = "UxTextBoxUsername";
            this.UxTextBoxUsername.Size = new System.Drawing.Size(240, 20);
            this.UxTextBoxUsername.TabIndex = 2;
            // 
            // UxLabelPassword
            // 
            this.UxLabelPassword.Location = new System.Drawing.Point(20, 100);
            this.UxLabelPassword.Name = "UxLabelPassword";
            this.UxLabelPassword.Size = new System.Drawing.Size(110, 18);
            this.UxLabelPassword.Text = "Password";
            // 
            // UxTextBoxPassword
            // 
            this.UxTextBoxPassword.Location = new System.Drawing.Point(140, 98);
            this.UxTextBoxPassword.Name = "UxTextBoxPassword";
            this.UxTextBoxPassword.PasswordChar = '*';
            this.UxTextBoxPassword.Size = new System.Drawing.Size(240, 20);
            this.UxTextBoxPassword.TabIndex = 3;
            this.UxTextBoxPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxPasswordKeyUp);
            // 
            // UxButtonLogin
            // 
            this.UxButtonLogin.Location = new System.Drawing.Point(280, 140);
            this.UxButtonLogin.Name = "UxButtonLogin";
            this.UxButtonLogin.Size = new System.Drawing.Size(100, 26);
            this.UxButtonLogin.TabIndex = 4;
            this.UxButtonLogin.Text = "Login";
            this.UxButtonLogin.Click += new System.EventHandler(this.UxButtonLoginClick);
            // 
            // UxLabelError
            // 
            this.UxLabelError.ForeColor = System.Drawing.Color.Red;
            this.UxLabelError.Location = new System.Drawing.Point(20, 180);
            this.UxLabelError.Name = "UxLabelError";
            this.UxLabelError.Size = new System.Drawing.Size(360, 60);
            this.UxLabelError.Visible = false;
            // 
            // CtrlLogin
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.UxPanelLogin);
            this.Name = "CtrlLogin";
            this.Size = new System.Drawing.Size(977, 610);
            this.UxPanelLogin.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
