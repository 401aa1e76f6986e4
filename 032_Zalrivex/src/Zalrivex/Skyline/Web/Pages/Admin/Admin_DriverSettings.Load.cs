using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the driver settings page: the footer's submit builds the driver package, and
    /// the first request shows the selected portal's driver settings.
    /// </summary>
    public partial class Admin_DriverSettings
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;

            if (!IsPostBack)
            {
                CreateUi();
                PopulateValues(SelectedPortalId);
            }
        }
    }
}
