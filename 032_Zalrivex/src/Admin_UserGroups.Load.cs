using System;

/// <summary>
/// The load of the user groups page: the selected portal's group tree and user lists are shown
/// on the first request (the selector, the tree and the buttons rebind them).
/// </summary>
public partial class Admin_UserGroups
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            LoadUserGroups(SelectedPortalId);
        }
    }
}
