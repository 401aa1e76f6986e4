using System;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portals page, which its other pieces rest on: the footer's submit adds a
    /// portal, the texts are translated before the grid appends the licence count to them, and the
    /// clone list is filled on the first request.
    /// </summary>
    public partial class Admin_Portals
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;
            Translate();

            if (!IsPostBack)
            {
                BindPortalsDropDown();
            }
        }

        /// <summary>
        /// Deletes the portal with its records and its membership users (PortalManager.Delete).
        /// </summary>
        private void DeletePortal(SkylineEntities context, Guid portalId, MembershipProvider provider, string membershipConnection)
        {
            PortalManager.Delete(context, portalId, provider, membershipConnection);
        }
    }
}
