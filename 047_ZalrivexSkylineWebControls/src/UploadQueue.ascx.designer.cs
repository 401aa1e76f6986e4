namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_UploadQueue
    {
        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.WebControls.Label ConversionLegendHeader;

        protected global::System.Web.UI.WebControls.Label ConversionLegendMessage;

        protected global::System.Web.UI.WebControls.Label ConversionStages;

        protected global::System.Web.UI.WebControls.Label UxLabelConverting;

        protected global::Telerik.Web.UI.RadGrid UploadRadGrid;
    }
}
