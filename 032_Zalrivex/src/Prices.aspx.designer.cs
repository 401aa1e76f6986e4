/// <summary>The controls of ~/Admin/Prices.aspx.</summary>
public partial class Admin_Prices
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::Telerik.Web.UI.RadDropDownList UxDropdownPrices;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::Telerik.Web.UI.RadTextBox UxTextBoxColourSS;
}
