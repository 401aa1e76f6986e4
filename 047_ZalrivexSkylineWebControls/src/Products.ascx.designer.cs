namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Products
    {
        protected global::System.Web.UI.WebControls.HiddenField hidId;

        protected global::System.Web.UI.WebControls.HiddenField hidCategoryId;

        protected global::System.Web.UI.WebControls.HiddenField HidGlobal;

        protected global::System.Web.UI.WebControls.Label NoProductsAvailableLabel;

        protected global::System.Web.UI.WebControls.Label ProductCannotBeDeletedLabel;

        protected global::System.Web.UI.WebControls.Repeater rptPortalProducts;
    }
}
