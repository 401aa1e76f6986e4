public partial class Error_AzureError
{
    protected global::System.Web.UI.WebControls.Label ErrorMsgLabel;
}
