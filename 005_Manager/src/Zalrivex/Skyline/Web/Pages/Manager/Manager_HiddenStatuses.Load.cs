using System;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>The first request of the hidden statuses page fills the statuses to move a line to.</summary>
    public partial class Manager_HiddenStatuses
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            if (!IsPostBack)
            {
                bindDropDown();
            }
        }
    }
}
