using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the role-users page: the role comes in the query string ("id", the role name)
    /// and is kept in hidID; the user search's add button adds the found users to it.
    /// </summary>
    public partial class Admin_RoleUsers
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            UserSearch1.AddClicked += UserSearch1_AddClicked;
            UserSearch1.SelectedPortalId = (Guid)PortalSelector1.Selected;
            if (!IsPostBack)
            {
                hidID.Value = Request.QueryString["id"];
                UserHeading.Text = hidID.Value;
            }
        }
    }
}
