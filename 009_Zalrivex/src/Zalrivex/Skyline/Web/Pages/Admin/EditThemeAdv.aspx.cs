/*
 * Writes the page's CSS text box into Advanced.css inside a theme folder named by a hidden field.
 * It does so only when that folder resolves under the themes directory and the file already
 * exists. OnInit lets hosts and portal admins in through flags on the base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Zalrivex.Skyline.Web.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer.Authentication;
using Zalrivex.Skyline.EntityLayer.EventCodes;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using Controls = Zalrivex.Skyline.Web.Controls;
    /// <summary>
    /// Displays the selected theme and allows the user to edit the 
    /// advanced CSS file by be means of a custom code editor.
    /// </summary>
    public partial class Admin_EditThemeAdv : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        private void AdminFooter1_submit(object sender, Controls.submitEventArgs e)
        {
            string themesDirectory = ThemeManager.ThemesDirectory;
            // An empty ThemesDirectory falls back to the current directory.
            string themesRoot = Path.GetFullPath(string.IsNullOrEmpty(themesDirectory) ? "." : themesDirectory);
            // The trailing separator stops a sibling folder such as Themes2 from passing as inside
            // Themes. An empty theme id resolves to the root itself, so it also fails the check.
            string themesRootPrefix = themesRoot.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            string cssFullPath = Path.GetFullPath(Path.Combine(themesRoot, this.hidThemeID.Value ?? string.Empty));
            // Ids that leave the root through ".." or that are absolute paths are dropped
            // silently, without writing.
            if (!cssFullPath.StartsWith(themesRootPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            cssFullPath = Path.Combine(cssFullPath, "Advanced.css");

            if (File.Exists(cssFullPath))
            {
                // Clearing attributes such as read-only lets the StreamWriter overwrite the whole
                // file.
                File.SetAttributes(cssFullPath, FileAttributes.Normal);
                TextWriter tw = new StreamWriter(cssFullPath);
                tw.Write(this.CSSTextBox.Text);
                tw.Close();
            }
        }
    }
}
