namespace Zalrivex.Skyline.Web.Pages {
  public partial class PaperCopies {
    protected global::System.Web.UI.WebControls.Label PaperCopiesNotAllowedLabel;
    protected global::System.Web.UI.WebControls.Label DocumentNamLabel;
    protected global::Telerik.Web.UI.RadTextBox DocumentNameTextbox;
    protected global::System.Web.UI.WebControls.Label NumberOfPageLabel;
    protected global::eWorld.UI.NumericBox NumberOfPagesTextbox;
    protected global::System.Web.UI.WebControls.LinkButton PaperOriginalsSubmitButton;
    protected global::System.Web.UI.WebControls.ImageButton NextImageButton;
    protected global::System.Web.UI.WebControls.Label documentNameErrorLabel;
    protected global::System.Web.UI.WebControls.Panel wrapper;
  }
}
