namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class EditRoles
    {
        protected global::System.Web.UI.WebControls.ListBox ListBoxRoles;
        protected global::System.Web.UI.WebControls.GridView UsersInRoleGrid;
    }
}
