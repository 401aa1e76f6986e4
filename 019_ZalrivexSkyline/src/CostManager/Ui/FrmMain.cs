/*
 * Main window of the cost manager. On load it checks the settings file, fills the content panel
 * with a login control and hides the menu. The login control's Login event runs CtrlLogin, which
 * checks Program.VersionOk, swaps in a fresh layout control and sets the window title from
 * Program's global-products flags. File > Connect drops the layout and shows a new login control.
 * Refresh calls the web service and reruns CtrlLogin. The form reads and writes shared state only
 * through Program's static members.
 */
#region USING DIRECTIVES

using Zalrivex.Skyline.CostManager.Classes;
using Zalrivex.Skyline.CostManager.Controls;
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

#endregion USING DIRECTIVES

namespace Zalrivex.Skyline.CostManager.Ui
{
    /// <summary>
    /// MAIN FORM
    /// </summary>
    public partial class FrmMain : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components;
        private RadStatusStrip UxStatusStrip;
        private RadPanel UxPanelControls;
        private RadMenuItem UxMainMenuFile;
        private RadMenuItem UxMainMenuExit;
        private RadMenuItem UxMainMenuHelp;
        private RadPanel UxPanelTitle;
        private RadMenuItem UxMenuHelpAbout;
        private RadMenuItem UxMenuFileConnect;
        private RadPanel UxPanelLogo;
        private RadMenuItem UxMenuRefresh;
        private RadMenu UxMainMenu;

        /// <summary>
        /// Creates the main form
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // Double buffering paints the form off-screen first, which limits flicker when the
            // stretched panel background is redrawn.
            DoubleBuffered = true;

            // Create this UI based on cultures
            CreateUi();
        }

        //////////////////////////

        /// <summary>
        /// Create the UI
        /// </summary>
        private void CreateUi()
        {
            // MENU

            UxMainMenuFile.Text = Translations.Common.File;
            UxMainMenuHelp.Text = Translations.Common.Help;

            UxMainMenuExit.Text = Translations.Common.Exit;
            UxMenuHelpAbout.Text = Translations.Common.About;
            UxMenuFileConnect.Text = Translations.Common.ConnectToPortal;
            UxMenuRefresh.Text = Translations.Common.Refresh;

            // IMAGES

            UxPanelControls.BackgroundImage = Resources.Common.Images.Bg;
            // Stretch scales the background image to the panel's current size, so it follows
            // resizing.
            UxPanelControls.BackgroundImageLayout = ImageLayout.Stretch;

            UxPanelTitle.BackgroundImage = Resources.CostManager.Images.CostManager;

            UxPanelLogo.BackgroundImage = Resources.Common.Images.SkylineLogo;

            // A transparent back colour lets whatever lies behind the title panel show around its
            // image.
            UxPanelTitle.BackColor = System.Drawing.Color.Transparent;
        }

        //////////////////////////

        /// <summary>
        /// Exit application
        /// </summary>
        /// <param name="sender">The sending control</param>
        /// <param name="e">Containing the event arguments</param>
        private void UxMainMenuExitClick(object sender, EventArgs e)
        {
            Close();
        }

        //////////////////////////

        private void FrmMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // In global-products mode with a non-host user, closing goes ahead without a prompt;
            // this covers the Application.Exit call in CtrlLogin.
            if (Program.GlobalProducts && !Program.GlobalUser)
            {
                e.Cancel = false;
                return;
            }

            // The prompt only appears when the version check passed, so the Close in CtrlLogin
            // after a failed check ends the app without asking; answering No cancels the close.
            if (Program.VersionOk && RadMessageBox.Show(Translations.Common.AreYouSureClose, Translations.Common.Exit, MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        //////////////////////////

        private void FrmMainLoad(object sender, EventArgs e)
        {
            // Check settings file
            SettingsHelper.CheckIfSettingsFileExists();

            // Create a instance on Login after menu is done
            var loginctrl = new CtrlLogin();

            // Add the click event for login
            loginctrl.Login += CtrlLogin;

            // Add the login to the form
            loginctrl.Dock = DockStyle.Fill;
            // This login control is never removed by CtrlLogin; the layout is added later and
            // brought in front of it.
            UxPanelControls.Controls.Add(loginctrl);

            // Disale main menu
            UxMainMenuFile.Enabled = false;

            // The menu stays hidden until CtrlLogin shows it after a successful login.
            UxMainMenu.Visible = false;
        }

        private void CtrlLogin()
        {
            if (!Program.VersionOk)
            {
                // The {portalURL} placeholder in the translated text is replaced by the current
                // portal address before the app closes.
                RadMessageBox.Show(Translations.CostManager.NewVersion.Replace("{portalURL}", Program.PortalUrl));
                Close();
                return;
            }

            // Enable menu
            UxMainMenuFile.Enabled = true;

            UxPanelControls.SuspendLayout();

            // The loop runs backwards because disposing a control removes it from the collection,
            // which shifts the indexes of later items. The type must match CtrlLayout exactly, so
            // subclasses are not removed.
            for (int i = UxPanelControls.Controls.Count - 1; i >= 0; i--)
            {
                if (UxPanelControls.Controls[i].GetType() == typeof (CtrlLayout))
                {
                    UxPanelControls.Controls[i].Dispose();
                }
            }

            var main = new CtrlLayout();
            main.Dock = DockStyle.Fill;
            // Bringing the new layout to the front places it above any login controls still in the
            // panel.
            UxPanelControls.Controls.Add(main);

            // Focus the layout
            main.BringToFront();

            UxPanelControls.ResumeLayout();

            if (Program.GlobalProducts)
            {
                if (!Program.GlobalUser)
                {
                    RadMessageBox.Show(Translations.CostManager.MustBeHostUser);
					Application.Exit();
                }
                // The portal id becomes Guid.Empty, so a later Refresh passes an empty id to
                // AddExistingPorducts.
                Program.PortalId = Guid.Empty;
                Text = "Skyline CostManager - " + Translations.CostManager.GlobalProducts;
            }
            else
            {
                // The title is the translated prefix followed directly by the portal URL.
                Text = Translations.CostManager.ConnectedPortal + Program.PortalUrl;
            }

            UxMainMenu.Visible = true;
        }

        private void UxMenuFileConnectClick(object sender, EventArgs e)
        {
            UxPanelControls.SuspendLayout();

            // Remove the main
            for (int i = UxPanelControls.Controls.Count - 1; i >= 0; i--)
            {
                // Matching layouts are only removed here, not disposed. Backward iteration keeps
                // the indexes valid while items are taken out.
                object ctrl = UxPanelControls.Controls[i];
                if (ctrl.GetType() == typeof (CtrlLayout))
                {
                    var main = (CtrlLayout) ctrl;
                    UxPanelControls.Controls.Remove(main);
                }
            }

            // Create a instance on Login after menu is done
            var loginctrl = new CtrlLogin();

            // Add the click event for login
            loginctrl.Login += CtrlLogin;

            // Add the login to the form
            loginctrl.Dock = DockStyle.Fill;
            UxPanelControls.Controls.Add(loginctrl);

            // Disale main menu
            UxMainMenuFile.Enabled = false;

            // The menu stays visible, but File is disabled until the new login control raises
            // Login again.
            UxPanelControls.ResumeLayout();
        }

        private void UxMenuRefresh_Click(object sender, EventArgs e)
        {
            // Products are re-added for the current portal first, because CtrlLogin then rebuilds
            // the layout and reapplies the title from the refreshed GlobalProducts flag.
            Program.WebService.AddExistingPorducts(Program.PortalId);

            // Check if the portal is used for GlobalProducts and add user rights
            Program.GlobalProducts = Program.WebService.CheckGloalProducts();

            CtrlLogin();
        }


        private void UxOptionConnect_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmProxySetup())
            {
                // The using block disposes the proxy dialog once its modal session ends.
                frm.ShowDialog();
            }
        }

        private void UxMenuHelpAbout_Click(object sender, EventArgs e)
        {
            var fAbout = new frmAbout();
            // ShowDialog blocks until the About window is closed.
            fAbout.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only for an explicit Dispose
            // (disposing true), not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
