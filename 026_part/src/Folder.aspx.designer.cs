//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class Admin_Chili_Folder
{
    protected global::Telerik.Web.UI.RadAsyncUpload RadAsyncUpload;
    protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
    protected global::System.Web.UI.WebControls.Panel UxContainerPanel;
    protected global::System.Web.UI.WebControls.Label UxLabelAdminHeading;
    protected global::System.Web.UI.WebControls.Label UxLabelError;
    protected global::Telerik.Web.UI.RadDropDownList UxDropdownEnvironments;
    protected global::Telerik.Web.UI.RadTreeView UxTreeView;
    protected global::Telerik.Web.UI.RadTreeView RadTreeView2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl frameTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl frameImage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl frameDocument;
    protected global::System.Web.UI.WebControls.Label UxLabelTitle;
    protected global::System.Web.UI.WebControls.TextBox UxFolderTitle;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTitle;
    protected global::System.Web.UI.WebControls.Label UxLabelSubTitle;
    protected global::System.Web.UI.WebControls.TextBox UxSubTitle;
    protected global::System.Web.UI.WebControls.Label UxLabelDescription;
    protected global::System.Web.UI.WebControls.TextBox UxDescription;
    protected global::System.Web.UI.WebControls.Label UxLabelSpecialOffer;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckSpecialOffer;
    protected global::System.Web.UI.WebControls.TextBox UxSpecialOffer;
    protected global::System.Web.UI.WebControls.Label UxLabelBackColour;
    protected global::Telerik.Web.UI.RadColorPicker RadColorPicker1;
    protected global::Telerik.Web.UI.RadColorPicker RadColorPickerTitle;
    protected global::Telerik.Web.UI.RadDropDownList RadDropDownList1;
    protected global::System.Web.UI.WebControls.Label UxLabelPreview;
    protected global::WebControls_ChiliFolder ChiliFolder1;
    protected global::Telerik.Web.UI.RadButton UxButtonSave;
    protected global::Telerik.Web.UI.RadButton btnRadConfirm;
    protected global::Telerik.Web.UI.RadButton UxBack;
    protected global::System.Web.UI.WebControls.HiddenField HfId;
    protected global::System.Web.UI.WebControls.HiddenField hfEnviro;
}
