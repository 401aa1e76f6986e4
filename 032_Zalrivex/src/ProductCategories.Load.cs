using System;

/// <summary>
/// The load of the product categories page: the selected portal's categories, and the products in
/// and out of the first one, are shown on the first request (the buttons and lists rebind them).
/// </summary>
public partial class Admin_ProductCategories
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            LoadProductCategories();
        }
    }
}
