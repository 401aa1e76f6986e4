namespace Zalrivex.Skyline.Web.Controls
{
    public partial class UserSearch
    {
        protected global::System.Web.UI.WebControls.RadioButtonList radType;

        protected global::System.Web.UI.WebControls.TextBox txtSearch;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.ListBox lstResults;

        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
