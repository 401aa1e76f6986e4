public partial class Admin_Chili {
    
    /// <summary>
    /// tree control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TreeView tree;
    
    /// <summary>
    /// UxLabelDocName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label UxLabelDocName;
    
    /// <summary>
    /// ImagePreview control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Image ImagePreview;
    
    /// <summary>
    /// btnEdit control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnEdit;

    /// <summary>
    /// editorView control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl editorView;

    /// <summary>
    /// fileInfo control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl fileInfo;
}
