/*
 * Writes the text of an advanced CSS editor into the Advanced.css file of a theme folder named by
 * a hidden field. Hosts and portal admins may use the page. The submit handler resolves the folder
 * under the themes directory, ignores any name that does not land directly inside it, and
 * overwrites the file only if it already exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Translations;
using SD.LLBLGen.Pro.LinqSupportClasses;
using System.Security.Principal;
using Telerik.Web.UI;
using System.Web;
using System.Web.Security;
using System.IO;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Extensions;
using Zalrivex.Skyline.Library.Web;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Payments.Code;
using ClientSearch = Zalrivex.Skyline.Library.Web.ClientSearch;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// 
    /// Class Admin_EditThemeAdv.
    /// 
    public class Admin_EditThemeAdv : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected HiddenField hidThemeID;
        protected System.Web.UI.WebControls.Label advancedCSSPageHeaderLabel;
        protected RadTextBox CSSTextBox;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        #endregion

        #region Properties

        /// 
        /// The Profile object for the current logged-in user.
        /// 
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        /// 
        /// The HttpApplication object for the current page.
        /// 
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.ApplicationInstance;
            }
        }

        /// 
        /// The MasterPage object for the current page, if defined.
        /// 
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }
        #endregion

        #region Events

        /// 
        /// OnInit method.
        /// 
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        /// 
        /// adminfooter_submit
        /// 
        private void AdminFooter1_submit(Object sender, submitEventArgs e)
        {
            // do the update of theme here.
            string themesRoot = Path.GetFullPath(ThemeManager.ThemesDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // GetFullPath collapses ".." segments, so "Blue" resolves to themesRoot\Blue, while
            // "..\Other" resolves to a sibling of the root.
            string themeFolder = Path.GetFullPath(Path.Combine(themesRoot, hidThemeID.Value));
            // Only a folder whose parent is exactly the themes root passes, compared without
            // regard to case; "Blue\Sub" is also refused because its parent is themesRoot\Blue.
            if (!string.Equals(Path.GetDirectoryName(themeFolder), themesRoot, StringComparison.OrdinalIgnoreCase))
                return;
            themeFolder = Path.Combine(themeFolder, "Advanced.css");

            // A missing Advanced.css is never created; in that case the submit writes nothing.
            if (File.Exists(themeFolder))
            {
                // Clears read-only and other attributes so the writer below can open the file.
                File.SetAttributes(themeFolder, FileAttributes.Normal);
                // A StreamWriter built from a path truncates the file, so the textbox text becomes
                // its whole content, written as UTF-8.
                TextWriter tw = new StreamWriter(themeFolder);

                // write the text to the file
                tw.Write(CSSTextBox.Text);

                // close the stream
                tw.Close();

            }
        }
        #endregion

    }
}
