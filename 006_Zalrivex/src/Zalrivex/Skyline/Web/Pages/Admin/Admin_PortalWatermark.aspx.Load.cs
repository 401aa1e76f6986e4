using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the watermark page: the texts are translated, and the first request fills the
    /// angle, size and opacity lists and shows the selected portal's watermark.
    /// </summary>
    public partial class Admin_PortalWatermark
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();

            if (!IsPostBack)
            {
                InitializeValues();
                BindWatermarks();
            }
        }
    }
}
