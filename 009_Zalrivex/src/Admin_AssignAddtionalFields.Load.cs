using System;

/// <summary>
/// The load of the assign additional fields page: the portal's products are listed on the first
/// request, as the portal selector lists them (the lists and Save do the rest).
/// </summary>
public partial class Admin_AssignAddtionalFields
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            Translate();
            LoadProducts(0);
        }
    }
}
