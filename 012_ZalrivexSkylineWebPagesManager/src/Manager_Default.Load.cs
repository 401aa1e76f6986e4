using System;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>The Manager home's headings and link captions (Translate).</summary>
    public partial class Manager_Default
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
        }
    }
}
