namespace Zalrivex.Skyline.Web.Pages {
  public partial class Upload {
    protected global::Telerik.Web.UI.RadWindow modalPopup;
    protected global::System.Web.UI.WebControls.HyperLink UploadSupportedFilesLink;
    protected global::System.Web.UI.WebControls.Label uxLabelServiceStatus;
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_UploadQueue UploadQueue1;
    protected global::Telerik.Web.UI.RadAsyncUpload multipleUpload;
    protected global::System.Web.UI.WebControls.DataGrid MimeTypesGrid;
    protected global::Telerik.Web.UI.RadGrid FileExtensionsGrid;
    protected global::System.Web.UI.WebControls.HiddenField HiddenFieldLibraryID;
    protected global::System.Web.UI.WebControls.Button UxButtonSave;
  }
}
