using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the template permissions page: its labels, choices and buttons get their texts
    /// on the first request (the portal selector and the buttons do the rest).
    /// </summary>
    public partial class Admin_TemplatePermissions
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                Translate();
            }
        }
    }
}
