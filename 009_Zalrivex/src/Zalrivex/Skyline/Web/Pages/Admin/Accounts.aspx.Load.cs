using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the account codes page: the grid's headers and command texts are set on every
    /// request (from the portal's labels where it has them).
    /// </summary>
    public partial class Admin_Accounts
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            CreateUi();
        }
    }
}
