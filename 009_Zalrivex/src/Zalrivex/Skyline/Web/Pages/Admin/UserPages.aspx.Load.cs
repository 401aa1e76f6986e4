using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the custom pages list: the texts are translated and the first request lists the
    /// pages of the selected portal.
    /// </summary>
    public partial class Admin_UserPages
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();

            if (!IsPostBack)
            {
                BindPages();
            }
        }
    }
}
