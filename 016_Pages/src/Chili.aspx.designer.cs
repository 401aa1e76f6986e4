//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class Chili
{
    protected global::Telerik.Web.UI.RadPanelBar RadPanelBar1;
    protected global::System.Web.UI.WebControls.DataList RepeaterFolder;
    protected global::System.Web.UI.WebControls.DataList UxDataListDocs;
    protected global::System.Web.UI.WebControls.Label UxLabelError;
    protected global::System.Web.UI.WebControls.HiddenField hfEnviro;
}
