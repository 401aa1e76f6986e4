/*
 * Shows the current user's queue of uploaded files being converted and polls it with a timer until
 * it is empty. Each grid refresh runs NeedDataSource, which reads the queue, shows the converting
 * label and keeps the timer on while entries remain. On an empty queue it stops the timer and
 * raises LastConversionComplete. Any other postback, such as an upload, restarts the timer. Rows
 * can be deleted, and TranslateStatus turns stored conversion stage names into translated text.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eShareLib;
using eShareLib.Data;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Base;
using Zalrivex.Skyline.DatabaseLayer.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.Linq;
using Zalrivex.Skyline.DatabaseLayer.RelationClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using log = Zalrivex.Skyline.Web.Admin.ascx.log;

namespace Zalrivex.Skyline.Web.Controls
{
    using Zalrivex.Skyline.BusinessLayer.Enums;
    using Zalrivex.Skyline.BusinessLayer.Managers;

    using SD.LLBLGen.Pro.QuerySpec;

    public partial class WebControls_UploadQueue : ControlBase
    {
        #region Methods

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
            if (!IsPostBack)
            {
                //Setup the grid based on configs portals
                var config = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(PortalId);

                // Whether the grid appears at all is a per-portal upload setting, read once on
                // first load.
                UploadRadGrid.Visible = config.Upload.DisplayGrid;

                //Manage UI
                CreateUi();
            }
            else
            {
                //Timer control
                if (Timer1.Enabled)
                {
                    // Timer ticks arrive as postbacks, and while the timer runs each one refreshes
                    // the grid through NeedDataSource.
                    UploadRadGrid.Rebind();
                }
                else
                {
                    // A postback of the page (an upload) starts the refresh again
                    Timer1.Enabled = true;
                }
            }
        }

        private void Translate()
        {
            ConversionLegendHeader.Text = Zalrivex.Skyline.Translations.Website.ConversionLegendHeader;
            var context = ContextFactory.GetEfContextPerRequest();
            // A portal's custom conversion message replaces the standard legend and empties the
            // stage list text.
            var customMessage = ConfigHelper.GetConfigString("Upload.CustomConversionMessage", this.PortalId, context);

            if (string.IsNullOrEmpty(customMessage))
            {
                ConversionLegendMessage.Text = Zalrivex.Skyline.Translations.Website.ConversionLegendDetails;
                ConversionStages.Text = Zalrivex.Skyline.Translations.Website.ConversionStages;
            }
            else
            {
                ConversionLegendMessage.Text = customMessage;
                ConversionStages.Text = string.Empty;
            }
        }

        #endregion

        #region User Interface

        /// <summary>
        /// CreateUi
        /// </summary>
        private void CreateUi()
        {
            // Columns are addressed by index, so the grid's column order in the markup must keep
            // position at 1 and file name at 2.
            UploadRadGrid.Columns[1].HeaderText = Zalrivex.Skyline.Translations.Common.Position;
            UploadRadGrid.Columns[2].HeaderText = Zalrivex.Skyline.Translations.Common.FileName;
            UploadRadGrid.MasterTableView.NoMasterRecordsText = Zalrivex.Skyline.Translations.Common.NoRecordsToDisplay;
        }

        #endregion

        protected void UploadRadGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            var entities = QueueManager.GetQueue(CurrentUserGuid);
            // An empty queue hides the label, stops polling and raises LastConversionComplete. Any
            // entries keep the label visible and the timer running.
            UxLabelConverting.Visible = entities.Count > 0;
            if (!UxLabelConverting.Visible)
            {
                Timer1.Enabled = false;
                LastConversionComplete(this);
            }
            else
            {
                Timer1.Enabled = true;
            }
            UploadRadGrid.DataSource = entities;
        }

        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            var doc = e.CommandArgument.ToString();

            // The command argument is the document id, and Delete receives the portal's upload and
            // document directories from the global configs.
            DocumentManager.Delete(ConfigHelper.GetConfig(Pages.Global.GlobalConfigs, "Upload.Directory", PortalId), ConfigHelper.GetConfig(Pages.Global.GlobalConfigs, "Document.Directory", PortalId), new Guid(doc));

            var filesToConvert = QueueManager.GetQueue(CurrentUserGuid);
            // Binds the refreshed queue directly instead of going through NeedDataSource, so the
            // timer state is not touched here.
            UploadRadGrid.DataSource = filesToConvert;
            UploadRadGrid.DataBind();
        }

        public delegate void LastConversionCompleteEventHander(object sender);

        public event LastConversionCompleteEventHander LastConversionComplete;

        public string TranslateStatus(string statusName)
        {
            // Matching is case-insensitive, so "PDF" yields the creating-PDF text. Both thumbnail
            // stages share one text, and any unknown name gives an empty string.
            switch (statusName.ToLower())
            {
                
                case "complete":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageComplete;
                case "error":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageError;
                case "queue":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageQueued;
                case "pdf":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageCreatingPdf;
                case "thumbnails":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageCreatingThumbnails;
                case "clusterthumbnails":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageCreatingThumbnails;
                case "finalizing":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageFinalizing;
                case "colouranalysis":
                    return Zalrivex.Skyline.Translations.Website.ConversionStageColourAnalysis;
                default:
                    return "";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            
        }
    }
}
