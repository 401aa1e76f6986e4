public partial class DocumentPreview
{
    protected global::Telerik.Web.UI.RadImageGallery RadImageGallery1;
}
