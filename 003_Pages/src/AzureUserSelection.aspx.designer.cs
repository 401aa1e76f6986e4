public partial class AzureUserSelection
{
    protected global::System.Web.UI.WebControls.Label lblEmail;
    protected global::System.Web.UI.WebControls.Repeater rptUsers;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedUserId;
    protected global::System.Web.UI.WebControls.Label lblError;
}
