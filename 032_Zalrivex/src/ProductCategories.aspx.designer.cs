/// <summary>The controls of the product categories page (Admin/ProductCategories.aspx).</summary>
public partial class Admin_ProductCategories
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::System.Web.UI.WebControls.HiddenField TabStyle;
    protected global::Telerik.Web.UI.RadTabStrip UxTabStrip;
    protected global::Telerik.Web.UI.RadListBox UxListCategories;
    protected global::Telerik.Web.UI.RadListBox UxListUnallocated;
    protected global::Telerik.Web.UI.RadListBox UxListAllocated;
}
