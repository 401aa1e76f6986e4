namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Pager
    {
        protected global::System.Web.UI.WebControls.LinkButton lnkPrev;

        protected global::System.Web.UI.WebControls.Literal litCurrentPage;

        protected global::System.Web.UI.WebControls.LinkButton lnkNext;

        protected global::System.Web.UI.WebControls.DropDownList drpPageSize;
    }
}
