using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portal external account page: the footer's submit saves the chosen account,
    /// and the first request lists the accounts of the selected portal.
    /// </summary>
    public partial class Admin_PortalExternalAccounts
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += SavePortalExternalAccount;

            if (!IsPostBack)
            {
                BindGrid();
            }
        }
    }
}
