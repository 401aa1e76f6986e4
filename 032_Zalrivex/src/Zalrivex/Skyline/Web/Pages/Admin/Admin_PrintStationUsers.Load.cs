namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;

    /// <summary>
    /// The load of the print station users page: the portal list is filled on the first request
    /// (the grid fills the staff user list itself).
    /// </summary>
    public partial class Admin_PrintStationUsers
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                bindDropDowns();
            }
        }
    }
}
