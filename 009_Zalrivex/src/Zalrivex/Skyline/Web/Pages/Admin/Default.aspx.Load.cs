using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the admin home: fills the menu texts and shows the folder permission errors,
    /// if any of the document, error and upload folders fails its probe.
    /// </summary>
    public partial class Admin_Default
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            CreateUi();

            // An empty result means all three checks passed.
            string errors = GetPermissionsErrors();
            PermissionsErrors.Text = errors;
            PermissionsErrorHeader.Visible = errors.Length > 0;
            PermissionsErrors.Visible = errors.Length > 0;
        }
    }
}
