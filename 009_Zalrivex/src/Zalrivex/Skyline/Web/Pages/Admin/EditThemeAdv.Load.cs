using System;
using System.IO;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Wires the footer's submit button to AdminFooter1_submit, which the page's own file declares
    /// but never attaches. The theme comes from the themes page's link (?id=, the theme's folder)
    /// into hidThemeID, and its Advanced.css is shown for editing.
    /// </summary>
    public partial class Admin_EditThemeAdv
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.AdminFooter1.submit += this.AdminFooter1_submit;

            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                this.hidThemeID.Value = Path.GetFileName(Request.QueryString["id"]);
                string css = Path.Combine(ThemeManager.ThemesDirectory, this.hidThemeID.Value, "Advanced.css");
                if (File.Exists(css))
                    this.CSSTextBox.Text = File.ReadAllText(css);
            }
        }
    }
}
