using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the languages page: the first request fills the five language lists and shows
    /// the languages of the selected portal (or the global ones).
    /// </summary>
    public partial class Admin_Language
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                bindlanguges();
                bindlanguges2();
                bindlanguges3();
                bindlanguges4();
                bindlanguges5();
                createui();
            }
        }
    }
}
