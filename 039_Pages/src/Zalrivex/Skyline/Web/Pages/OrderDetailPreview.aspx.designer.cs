namespace Zalrivex.Skyline.Web.Pages
{
    public partial class OrderDetailPreview
    {
        protected global::Zalrivex.Skyline.Jdf.WebControls.Parts productParts;
        protected global::System.Web.UI.WebControls.Button closeButton;
    }
}
