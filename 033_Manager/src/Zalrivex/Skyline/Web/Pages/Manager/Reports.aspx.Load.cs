using System;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>The captions of the saved reports' grid (CreateUi).</summary>
    public partial class Manager_Reports
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            CreateUi();
        }
    }
}
