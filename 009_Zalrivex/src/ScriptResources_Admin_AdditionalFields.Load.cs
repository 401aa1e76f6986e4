using System;

/// <summary>
/// The load of the additional fields page: the product filter and the portal's fields are listed
/// on the first request, as the portal selector lists them (the tabs, lists and buttons do the rest).
/// </summary>
public partial class Admin_AdditionalFields
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            Translate();
            LoadProductFilterList();
            LoadAddtionalFields(-1);
        }
    }
}
