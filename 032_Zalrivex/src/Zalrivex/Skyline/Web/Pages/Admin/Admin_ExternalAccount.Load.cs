using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the external account page: the footer's submit tests and saves the account,
    /// the texts are translated, and the first request shows the account whose id the query
    /// gives (ExternalAccounts.aspx links ExternalAccount.aspx?id=; none to add one).
    /// </summary>
    public partial class Admin_ExternalAccount
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;
            Translate();

            if (!IsPostBack)
            {
                hidId.Value = Request.QueryString["id"] ?? string.Empty;

                if (hidId.Value != string.Empty)
                {
                    BindDetails();
                }
            }
        }
    }
}
