using System;
using System.Web.Security;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the edit-roles page: the role list is filled from the role provider (for the
    /// application the base page set) on the first request.
    /// </summary>
    public partial class EditRoles
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                ListBoxRoles.DataSource = Roles.GetAllRoles();
                ListBoxRoles.DataBind();
            }
        }
    }
}
