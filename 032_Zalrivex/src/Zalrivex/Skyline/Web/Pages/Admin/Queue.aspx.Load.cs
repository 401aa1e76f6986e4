using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the conversion queue page: lists the unfinished documents on each request
    /// (the page's timer posts back to refresh it).
    /// </summary>
    public partial class Admin_Queue
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            BindGrid();
        }
    }
}
