/*
 * Declares the page's markup controls as fields, so the code-behind can reach the form id,
 * placeholder, buttons and message boxes.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

public partial class Forms {
    
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    
    /// <summary>
    /// Holds the raw formid written in Page_Init; the submit handler and back button read it on
    /// postback.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hidFormId;
    
    protected global::System.Web.UI.WebControls.HiddenField hidEmailAddress;
    
    protected Telerik.Web.UI.RadAjaxLoadingPanel LoadingPanel;
    
    protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
    
    protected global::System.Web.UI.WebControls.Label UxLabelAdminHeader;
    
    protected Telerik.Web.UI.RadButton UxButtonBack;
    
    protected global::System.Web.UI.WebControls.Panel PreviewPanel;
    
    /// <summary>
    /// CreateFormFields builds every field control in here; the readers search it by ID.
    /// </summary>
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceholderFormFields;
    
    protected Telerik.Web.UI.RadButton uxButtonSubmit;
    
    protected Telerik.Web.UI.RadButton uxButtonClose;
    
    protected Telerik.Web.UI.RadTextBox UxTextBoxError;
    
    protected Telerik.Web.UI.RadLabel UxLabelConfirmation;
    
    protected global::System.Web.UI.WebControls.Panel UxPanelConfirmation;
    
    protected Telerik.Web.UI.RadTextBox UxTextboxXml;
}
