using System;

/// <summary>
/// The load of the prices page: the price lists are offered on the first request (the grid asks
/// for its rows itself).
/// </summary>
public partial class Admin_Prices
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            PopulateDropdownPriceLists();
        }
    }
}
