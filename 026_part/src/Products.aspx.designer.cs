//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class Admin_Chili_Products
{
    protected global::Telerik.Web.UI.RadAjaxPanel UxDocPanel;
    protected global::System.Web.UI.WebControls.Panel UxContainerPanel;
    protected global::System.Web.UI.WebControls.Label UxLabelAdminHeading;
    protected global::System.Web.UI.WebControls.Label UxLabelError;
    protected global::Telerik.Web.UI.RadTreeView UxTree;
    protected global::Telerik.Web.UI.RadPersistenceManager RadPersistenceManager1;
    protected global::Telerik.Web.UI.RadListBox UxListProduts;
    protected global::Telerik.Web.UI.RadListBox UxListWorkspaces;
    protected global::Telerik.Web.UI.RadListBox UxListBoxView;
    protected global::Telerik.Web.UI.RadListBox UxListBoxPdf;
    protected global::Telerik.Web.UI.RadButton UxButtonSave;
    protected global::Telerik.Web.UI.RadButton UxButtonBack;
    protected global::WebControls_Chili_ChiliDoc ChiliDoc1;
    protected global::System.Web.UI.WebControls.HiddenField hfDocId;
    protected global::System.Web.UI.WebControls.HiddenField hEnvironment;
    protected global::System.Web.UI.WebControls.HiddenField HiddenChiliDocuments;
    protected global::System.Web.UI.WebControls.HiddenField HfDefaultWorkspace;
    protected global::System.Web.UI.WebControls.HiddenField HfDefaultView;
    protected global::System.Web.UI.WebControls.HiddenField HfDefaultPdfExport;
}
