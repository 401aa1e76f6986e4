/*
 * Builds the page that lists supported document types: on each load it sets the header text, can
 * hide the support label, and fills two grids. The MIME grid is bound from a list filled from an
 * in-method array and is hidden when that list has no entries. The extensions grid shows the
 * current portal's document types, or the types fetched with a null portal when the portal has
 * none.
 */
using System;
using System.Collections;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Setup.Presentation;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Controls;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
namespace Zalrivex.Skyline.Web.Pages
{
    public partial class uploadFileTypes : BasePage
    {
        #region Protected Methods

        /// <summary>
        /// Event handler for page request load.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // The label is hidden only when the query string value "id" is exactly "1"; any other
            // value, or no value, leaves it visible.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]) && Request.QueryString["id"] == "1")
            {
                UxLabelSupported.Visible = false;
            }
            uploadFileTypesHeaderLabel.Text = Translations.Website.SupportedDocumentTypes;
            bindFileFormats();
        }

        #endregion

        #region Private Methods
        private SkylineEntities getEfcontext()
        {
            return ContextFactory.GetEfContextPerRequest();
        }

        /// <summary>
        /// Binds the supported file formats and document types to the grids.
        /// </summary>
        private void bindFileFormats()
        {
            string[] imageFormats = { };
            var mimeTypeResult = new ArrayList();

            foreach (var format in imageFormats)
            {
                mimeTypeResult.Add(format);
            }

            // With no entries the grid is hidden instead of being bound, so an empty grid never
            // renders.
            if (mimeTypeResult.Count > 0)
            {
                MimeTypesGrid.DataSource = mimeTypeResult;
                MimeTypesGrid.DataBind();
            }
            else
            {
                MimeTypesGrid.Visible = false;
            }

            // Both lookups go through getEfcontext, so they share the context that ContextFactory
            // supplies.
            var docTypes = DocumentTypeHelper.GetDocumentTypes(PortalId, getEfcontext());
            if (docTypes.Any())
            {
                this.FileExtensionsGrid.DataSource = docTypes;
                this.FileExtensionsGrid.DataBind();
            }
            else
            {
                // This fallback result is bound even when it is also empty.
                this.FileExtensionsGrid.DataSource = DocumentTypeHelper.GetDocumentTypes(null, getEfcontext());
                this.FileExtensionsGrid.DataBind();
            }
        }
        #endregion
    }
}
