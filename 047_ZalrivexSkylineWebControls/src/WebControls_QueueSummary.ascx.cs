/*
 * Shows the current user's document conversion queue and thumbnail queue and notices when items
 * finish. Each load first times out stalled conversions, then counts both queues. The counts from
 * the first, non-postback load are kept in hidden fields, and later loads compare against them, so
 * a drop means new documents or thumbnails are ready. The timer stays enabled only while
 * conversions are pending. When documents finish and DoRefresh is left true, the control redirects
 * to the library page for LibraryId.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;

using App_Code;
using Zalrivex.Skyline.Setup;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_QueueSummary : ControlBase
    {
        Guid libraryid;

        private SkylineEntities dbContext;

        private bool doRefresh = true;

        public bool DoRefresh
        {
            set { doRefresh = value; }
        }

        public Guid LibraryId
        {
            get { return libraryid; }
            set { libraryid = value; }
        }

        public SkylineEntities DBContext
        {
            set { dbContext = value; }
        }
        
        /// <summary>
        /// Stored in a hidden field so it survives postbacks. Int32.Parse throws if the field is
        /// empty, so it is read only after the first load has written it.
        /// </summary>
        private int OldCount
        {
            get { return Int32.Parse(hidOldCount.Value); }
            set { hidOldCount.Value = value.ToString(); }
        }

        private int ThumbnailsOldCount
        {
            get { return Int32.Parse(hidOldThumbCount.Value); }
            set { hidOldThumbCount.Value = value.ToString(); }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
            // A missing timeout setting converts to 0 minutes.
            int timeout = Convert.ToInt32(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.ConversionTimeoutMins", base.PortalId));
            DocumentManager.CheckForTimeouts(base.PortalId, timeout, dbContext);

            int count = QueueCount();

            if (!Page.IsPostBack)
            {
                OldCount = count;
            }

            // Example: the first load counts 3 and stores OldCount 3. A timer postback that then
            // counts 1 shows both pnlQueue and pnlNew, because 1 < 3.
            pnlQueue.Visible = count > 0;
            pnlNew.Visible = count < OldCount;
            timer.Enabled = count > 0;

            if (pnlQueue.Visible != true && pnlNew.Visible != true)
            {
                QueueSummaryDiv.Attributes.Add("style", "display:none;");
            }
            else
                QueueSummaryDiv.Attributes.Add("style", "display:block;");



            // A single document has its own message; 0 and larger counts use the formatted plural
            // text.
            if (count == 1)
                ConversionQueueLabel.Text = Zalrivex.Skyline.Translations.Website.DocumentInConversionQueue;
            else
                ConversionQueueLabel.Text = string.Format(Zalrivex.Skyline.Translations.Website.DocumentsInConversionQueue, count.ToString());

            if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.DisplayGrid", base.PortalId))) ConversionQueueLabel.Visible = false;



            int thumbcount = ThumbnailsQueueCount();
            if (!Page.IsPostBack)
            {
                ThumbnailsOldCount = thumbcount;
            }
            pnlThumbQueue.Visible = thumbcount > 0;
            pnlNewThumbnails.Visible = thumbcount < ThumbnailsOldCount;


            if (pnlThumbQueue.Visible != true && pnlNewThumbnails.Visible != true)
            {
                thumbnailsQueueDiv.Attributes.Add("style", "display:none;");
            }
            else
                thumbnailsQueueDiv.Attributes.Add("style", "display:block;");

            // The format string is the text Translate set at the top of this load, so Translate
            // must run before this line on every load.
            ThumbnailsConversionQueueLabel.Text = string.Format(ThumbnailsConversionQueueLabel.Text, thumbcount.ToString());

            if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.DisplayGrid", base.PortalId))) ThumbnailsConversionQueueLabel.Visible = false;


            // Response.Redirect ends the current response. LibraryId is Guid.Empty unless the host
            // control set it.
            if (pnlNew.Visible && doRefresh)
            {
                Response.Redirect("Libraries.aspx?lid=" + LibraryId.ToString());
            }
        }

        /// <summary>
        /// Both counts are scoped to the signed-in user, not to LibraryId.
        /// </summary>
        private int QueueCount()
        {
            return LibraryManager.QueueCount(base.CurrentUserGuid);
        }

        private int ThumbnailsQueueCount()
        {
            return LibraryManager.ThumbnailsQueueCount(base.CurrentUserGuid);
        }

        protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {

        }

        private void Translate()
        {
            NewDocsAvailabelLabel.Text = Zalrivex.Skyline.Translations.Website.NewDocumentsAvailable;
            ThumbnailsConversionQueueLabel.Text = Zalrivex.Skyline.Translations.Website.ThumbnailsInConversionQueue;
            NewThumbssAvailabelLabel.Text = Zalrivex.Skyline.Translations.Website.NewThumbnailsAvailable;
        }
    }
}
