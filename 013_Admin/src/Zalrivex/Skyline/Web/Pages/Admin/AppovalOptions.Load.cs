using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the approval options page: texts on every request; on the first, the dropdowns
    /// are filled and the selected portal's settings shown.
    /// </summary>
    public partial class Admin_AppovalOptions
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();
            if (!IsPostBack)
            {
                PopulateDropdows();
                hidPortalId.Value = SelectedPortalId.ToString();
                LoadSettings();
            }
        }
    }
}
