using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the print station page: the texts are translated, and the first request fills
    /// the print station and portal lists (the grid binds itself through NeedDataSource).
    /// </summary>
    public partial class Admin_PrintStation
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();

            if (!IsPostBack)
            {
                bindDropDowns();
            }
        }
    }
}
