using System;
using System.IO;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the themes page: the theme folder (~/App_Themes) and the folder zips are
    /// written to and uploaded into (~/Temp) are set, the texts translated, and the first request
    /// lists the themes.
    /// </summary>
    public partial class Admin_Themes
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            themesDir = ThemeManager.ThemesDirectory + Path.DirectorySeparatorChar;
            downloadDir = Server.MapPath("~/Temp/");
            uploadDir = downloadDir;

            Translate();

            if (!IsPostBack)
            {
                BindThemes();
            }
        }
    }
}
