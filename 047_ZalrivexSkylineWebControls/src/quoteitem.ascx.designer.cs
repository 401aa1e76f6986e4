namespace Zalrivex.Skyline.Web.Controls
{
    public partial class QuoteItem
    {
        protected global::System.Web.UI.WebControls.Panel pnlLibraryItem;

        protected global::System.Web.UI.WebControls.HiddenField hidId;

        protected global::System.Web.UI.WebControls.HiddenField hfDocType;

        protected global::System.Web.UI.WebControls.HiddenField HiOrderDetailId;

        protected global::System.Web.UI.WebControls.HiddenField HiPriceQuoteId;

        protected global::System.Web.UI.WebControls.HyperLink ThumbLink1;

        protected global::System.Web.UI.WebControls.Label lblRename;

        protected global::System.Web.UI.WebControls.HyperLink lnkPreview;

        protected global::System.Web.UI.WebControls.HyperLink lnkDownload;

        protected global::System.Web.UI.WebControls.Label lblQuoteComment;

        protected global::System.Web.UI.WebControls.Label lblQuotePrice;

        protected global::System.Web.UI.WebControls.Label description;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CreatedLi;

        protected global::System.Web.UI.WebControls.Label Created;

        protected global::System.Web.UI.WebControls.Panel RightHandButton;

        protected global::System.Web.UI.WebControls.LinkButton AcceptHyperLink;

        protected global::System.Web.UI.WebControls.LinkButton rejectbutton;
    }
}
