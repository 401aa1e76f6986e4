using System;

/// <summary>
/// The load of the account allocation page: the selected portal's users and accounts are listed on
/// the first request (the portal selector, the user list and Save do the rest).
/// </summary>
public partial class Admin_UserAccounts
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            TranslateUi();
            hfPortalid.Value = SelectedPortalId.ToString();
            BindUsers();
            BindAccount();
            EnableGrids(false);
        }
    }
}
