using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Wires the footer's submit button to AdminFooter1_submit, which the page's own file declares
    /// but never attaches.
    /// </summary>
    public partial class Admin_EditThemeAdv
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.AdminFooter1.submit += this.AdminFooter1_submit;
        }
    }
}
