using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the e-mail settings page: texts on every request, the selected portal's settings
    /// on the first; the footer's submit button saves them.
    /// </summary>
    public partial class Admin_EmailSettings
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;
            Translate();
            if (!IsPostBack)
            {
                showemailsettings();
            }
        }
    }
}
