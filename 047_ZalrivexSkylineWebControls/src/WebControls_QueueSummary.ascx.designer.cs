namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_QueueSummary
    {
        protected global::System.Web.UI.Timer timer;

        protected global::System.Web.UI.WebControls.HiddenField hidOldCount;

        protected global::System.Web.UI.WebControls.HiddenField hidOldThumbCount;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl QueueSummaryDiv;

        protected global::System.Web.UI.WebControls.Panel pnlQueue;

        protected global::System.Web.UI.WebControls.Label ConversionQueueLabel;

        protected global::System.Web.UI.WebControls.Panel pnlNew;

        protected global::System.Web.UI.WebControls.Label NewDocsAvailabelLabel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl thumbnailsQueueDiv;

        protected global::System.Web.UI.WebControls.Panel pnlThumbQueue;

        protected global::System.Web.UI.WebControls.Label ThumbnailsConversionQueueLabel;

        protected global::System.Web.UI.WebControls.Panel pnlNewThumbnails;

        protected global::System.Web.UI.WebControls.Label NewThumbssAvailabelLabel;
    }
}
