namespace Zalrivex.Skyline.CostManager.Ui
{
    partial class FrmMain
    {
        private Telerik.WinControls.UI.RadMenuItem UxOptionConnect;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UxMainMenu = new Telerik.WinControls.UI.RadMenu();
            this.UxMainMenuFile = new Telerik.WinControls.UI.RadMenuItem();
            this.UxMenuFileConnect = new Telerik.WinControls.UI.RadMenuItem();
            this.UxOptionConnect = new Telerik.WinControls.UI.RadMenuItem();
            this.UxMenuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            this.UxMainMenuExit = new Telerik.WinControls.UI.RadMenuItem();
            this.UxMainMenuHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.UxMenuHelpAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.UxStatusStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.UxPanelTitle = new Telerik.WinControls.UI.RadPanel();
            this.UxPanelLogo = new Telerik.WinControls.UI.RadPanel();
            this.UxPanelControls = new Telerik.WinControls.UI.RadPanel();
            this.UxMainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelTitle)).BeginInit();
            this.UxPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelControls)).BeginInit();
            this.SuspendLayout();
            // 
            // UxMainMenu
            // 
            this.UxMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UxMainMenuFile,
            this.UxMainMenuHelp});
            this.UxMainMenu.Location = new System.Drawing.Point(0, 0);
            this.UxMainMenu.Name = "UxMainMenu";
            this.UxMainMenu.Size = new System.Drawing.Size(977, 24);
            this.UxMainMenu.TabIndex = 0;
            // 
            // UxMainMenuFile
            // 
            this.UxMainMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UxMenuFileConnect,
            this.UxOptionConnect,
            this.UxMenuRefresh,
            this.UxMainMenuExit});
            this.UxMainMenuFile.Name = "UxMainMenuFile";
            this.UxMainMenuFile.Text = "File";
            // 
            // UxMenuFileConnect
            // 
            this.UxMenuFileConnect.Name = "UxMenuFileConnect";
            this.UxMenuFileConnect.Text = "Connect to portal";
            this.UxMenuFileConnect.Click += new System.EventHandler(this.UxMenuFileConnectClick);
            // 
            // UxOptionConnect
            // 
            this.UxOptionConnect.Name = "UxOptionConnect";
            this.UxOptionConnect.Text = "Proxy settings";
            this.UxOptionConnect.Click += new System.EventHandler(this.UxOptionConnect_Click);
            // 
            // UxMenuRefresh
            // 
            this.UxMenuRefresh.Name = "UxMenuRefresh";
            this.UxMenuRefresh.Text = "Refresh";
            this.UxMenuRefresh.Click += new System.EventHandler(this.UxMenuRefresh_Click);
            // 
            // UxMainMenuExit
            // 
            this.UxMainMenuExit.Name = "UxMainMenuExit";
            this.UxMainMenuExit.Text = "Exit";
            this.UxMainMenuExit.Click += new System.EventHandler(this.UxMainMenuExitClick);
            // 
            // UxMainMenuHelp
            // 
            this.UxMainMenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UxMenuHelpAbout});
            this.UxMainMenuHelp.Name = "UxMainMenuHelp";
            this.UxMainMenuHelp.Text = "Help";
            // 
            // UxMenuHelpAbout
            // 
            this.UxMenuHelpAbout.Name = "UxMenuHelpAbout";
            this.UxMenuHelpAbout.Text = "About";
            this.UxMenuHelpAbout.Click += new System.EventHandler(this.UxMenuHelpAbout_Click);
            // 
            // UxStatusStrip
            // 
            this.UxStatusStrip.Location = new System.Drawing.Point(0, 776);
            this.UxStatusStrip.Name = "UxStatusStrip";
            this.UxStatusStrip.Size = new System.Drawing.Size(977, 22);
            this.UxStatusStrip.TabIndex = 3;
            // 
            // UxPanelTitle
            // 
            this.UxPanelTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.UxPanelTitle.Controls.Add(this.UxPanelLogo);
            this.UxPanelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.UxPanelTitle.Location = new System.Drawing.Point(0, 24);
            this.UxPanelTitle.Name = "UxPanelTitle";
            this.UxPanelTitle.Size = new System.Drawing.Size(977, 52);
            this.UxPanelTitle.TabIndex = 1;
            // 
            // UxPanelLogo
            // 
            this.UxPanelLogo.BackColor = System.Drawing.Color.Transparent;
            this.UxPanelLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.UxPanelLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.UxPanelLogo.Location = new System.Drawing.Point(777, 0);
            this.UxPanelLogo.Name = "UxPanelLogo";
            this.UxPanelLogo.Size = new System.Drawing.Size(200, 52);
            this.UxPanelLogo.TabIndex = 0;
            // 
            // UxPanelControls
            // 
            this.UxPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxPanelControls.Location = new System.Drawing.Point(0, 76);
            this.UxPanelControls.Name = "UxPanelControls";
            this.UxPanelControls.Size = new System.Drawing.Size(977, 700);
            this.UxPanelControls.TabIndex = 2;
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(977, 798);
            this.Controls.Add(this.UxPanelControls);
            this.Controls.Add(this.UxPanelTitle);
            this.Controls.Add(this.UxStatusStrip);
            this.Controls.Add(this.UxMainMenu);
            this.MainMenuStrip = this.UxMainMenu;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skyline CostManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainFormClosing);
            this.Load += new System.EventHandler(this.FrmMainLoad);
            this.UxMainMenu.ResumeLayout(false);
            this.UxMainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelTitle)).EndInit();
            this.UxPanelTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxPanelControls)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
