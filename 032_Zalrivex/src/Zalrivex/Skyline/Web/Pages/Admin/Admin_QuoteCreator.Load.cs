using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the quote creator: the footer's submit button saves the quotes entered for the
    /// order in the query string ("id").
    /// </summary>
    public partial class Admin_QuoteCreator
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;
        }
    }
}
