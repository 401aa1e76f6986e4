using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the external accounts list: the texts are translated and the first request
    /// lists the external account connections of the selected portal.
    /// </summary>
    public partial class Admin_ExternalAccounts
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();

            if (!IsPostBack)
            {
                BindGrid();
            }
        }
    }
}
