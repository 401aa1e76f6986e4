using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the default configuration page: the texts are translated; the grid fills
    /// itself through its NeedDataSource.
    /// </summary>
    public partial class Admin_Configuration
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();
        }
    }
}
