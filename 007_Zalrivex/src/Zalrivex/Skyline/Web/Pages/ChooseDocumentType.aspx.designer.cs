// Designer fields of the product choice for a document (the controls ChooseDocumentType.aspx.cs uses; markup web/ChooseDocumentType.aspx).
namespace Zalrivex.Skyline.Web.Pages {

    public partial class ChooseDocumentType {

        protected global::Zalrivex.Skyline.Web.Controls.AddToBasketHeader addToBasketHeader;
        protected global::System.Web.UI.WebControls.HiddenField hidID;
        protected global::System.Web.UI.WebControls.HiddenField hidName;
        protected global::System.Web.UI.WebControls.HiddenField hidPages;
        protected global::System.Web.UI.WebControls.HiddenField hidZipFile;
        protected global::System.Web.UI.WebControls.Panel SystemNotSetUpMessage;
        protected global::System.Web.UI.WebControls.Panel UxSimplePreview;
        protected global::System.Web.UI.WebControls.Image thumbNail;
        protected global::System.Web.UI.WebControls.Panel UxRotatorPreview;
        protected global::Telerik.Web.UI.RadRotator RadRotator1;
        protected global::System.Web.UI.WebControls.Label uxLabelDocName;
        protected global::System.Web.UI.WebControls.Label SelectedDocumentName;
        protected global::System.Web.UI.WebControls.Label UxLabelDocPages;
        protected global::System.Web.UI.WebControls.Label UxLabelPages;
        protected global::Telerik.Web.UI.RadNumericTextBox UxTextBoxPages;
        protected global::System.Web.UI.WebControls.CustomValidator PagesValidator;
        protected global::System.Web.UI.WebControls.Button UxPagesSave;
        protected global::System.Web.UI.WebControls.Panel ColourAnalysis;
        protected global::System.Web.UI.WebControls.Label UxLabelColourPagesTitle;
        protected global::System.Web.UI.WebControls.Label UxLabelColourPages;
        protected global::System.Web.UI.WebControls.Label UxLabelMonoPagesTitle;
        protected global::System.Web.UI.WebControls.Label UxLabelMonoPages;
        protected global::Telerik.Web.UI.RadTabStrip UxTabStrip;
        protected global::Zalrivex.Skyline.Web.Controls.Products Products1;

        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
