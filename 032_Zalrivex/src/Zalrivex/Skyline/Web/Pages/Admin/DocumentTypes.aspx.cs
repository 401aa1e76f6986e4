/*
 * Lists, adds, edits and deletes document types, each a description plus a file extension, for the
 * portal chosen in PortalSelector1. Grid data comes from NeedDataSource. When the portal has no
 * types of its own, that handler first copies the shared types (portal id null) into the portal,
 * so each portal gets its own editable list the first time it is viewed. UpdateDocumentType is a
 * static upsert used both by that copy and by the grid's edit command. Both the add and edit paths
 * put a leading dot on extensions that lack one.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using Zalrivex.Skyline.EntityFramework;

using Zalrivex.Skyline.Library.Helpers;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class DocumentTypes : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Telerik.Web.UI.RadAjaxPanel pnl;
        protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected Telerik.Web.UI.RadGrid grdDoctype;
        protected System.Web.UI.WebControls.Label DocumentTypeLabel;
        protected Telerik.Web.UI.RadTextBox DocumentTypeTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator DocumentTypeValidator;
        protected System.Web.UI.WebControls.Label ExtensionLabel;
        protected Telerik.Web.UI.RadTextBox ExtensionTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator ExtensionValidator;
        protected System.Web.UI.WebControls.Button addnew;

        protected new global::ProfileCommon Profile
        {
            get { return this.Context.Profile as global::ProfileCommon; }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as global::ASP.global_asax; }
        }

        /// <summary>
        /// Get the MasterPage
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)base.Master); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
            // Both required-field validators take their message from the website translations.
            this.DocumentTypeValidator.ErrorMessage = Translations.Website.Required;
            this.ExtensionValidator.ErrorMessage = Translations.Website.Required;
        }

        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            // Rebind raises NeedDataSource again, which reloads the grid for the newly selected
            // portal.
            this.grdDoctype.Rebind();
        }

        protected void confirmButton_Clicked(object sender, GridCommandEventArgs e)
        {
            // The grid must have DocumentTypeId among its data key names for this lookup to return
            // the row's id.
            Guid id = (Guid)((GridDataItem)e.Item).GetDataKeyValue("DocumentTypeId");
            DocumentTypeHelper.DeleteDocumentType(this.GetEfContext(), id);
            grdDoctype.Rebind();
        }

        protected void grdDoctype_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            string id = PortalSelector1.SelectedPortalId;
            Guid portalId2 = Guid.Empty;
            // An empty or unparseable selector value leaves portalId2 at Guid.Empty.
            Guid.TryParse(id, out portalId2);
            using (SkylineEntities context = new SkylineEntities())
            {
                var docTypes = DocumentTypeHelper.GetDocumentTypes(portalId2, context);


                // An empty result for this portal triggers the copy of the shared types, after
                // which the query runs again.
                if (!docTypes.Any())
                {
                    docTypes = DocumentTypeHelper.GetDocumentTypes(null, context);
                    foreach (var item in docTypes)
                    {
                        // Each shared type is passed under a fresh id, so UpdateDocumentType inserts
                        // a copy for this portal and the shared row stays as it is.
                        UpdateDocumentType(new DocumentType { DocumentTypeId = Guid.NewGuid(), DocumentType1 = item.DocumentType1, Extension = item.Extension, PortalId = portalId2 }, portalId2, context);
                    }
                    docTypes = DocumentTypeHelper.GetDocumentTypes(portalId2, context);
                }
                // docTypes is read again after the copy; the context is disposed here, so the
                // source has to be materialized by the helper.
                grdDoctype.DataSource = docTypes;

            }

        }

        /// <summary>
        /// Updates the row with the given id, or inserts a new one with a fresh id if none exists;
        /// a non-empty portal id overwrites the row's portal id, an empty one uses the item's portal id.
        /// </summary>
        public static void UpdateDocumentType(DocumentType doctype, Guid portalId, SkylineEntities context)
        {
            bool isNew = false;
            var dt =  context.DocumentTypes.Where(x => x.DocumentTypeId == doctype.DocumentTypeId).FirstOrDefault();
            if (dt == null)
            {
                dt = new DocumentType();
                isNew = true;
            }
            
            dt.DocumentType1 = doctype.DocumentType1;
            dt.Extension = doctype.Extension;
            // Guid.Empty falls back to the item's portal id, which grdDoctype_UpdateCommand maps
            // to null on the item it builds.
            dt.PortalId = portalId == Guid.Empty ? doctype.PortalId : portalId;
            if (isNew)
            {
                // A new row gets its own fresh id, so the id on the incoming item is only used for
                // the lookup above.
                dt.DocumentTypeId = Guid.NewGuid();
                context.DocumentTypes.Add(dt);
            }
            // Each call saves its change immediately, so the copy loop in NeedDataSource commits
            // one row at a time.
            context.SaveChanges();
        }

        protected void grdDoctype_UpdateCommand(object source, GridCommandEventArgs e)
        {
            bool hasErrors = false;
            var newItem = new DocumentType();
            GridEditableItem editedItem = (GridEditableItem)e.Item;
            // The row's id is read from the table view's data keys by item index, not from a grid
            // cell.
            newItem.DocumentTypeId = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DocumentTypeId"].ToString());
            newItem.DocumentType1 = ((TextBox)editedItem["DocumentType"].Controls[0]).Text;
         
            string extension = ((TextBox)editedItem["Extension"].Controls[0]).Text;
            // "pdf" becomes ".pdf". The test is Contains, so "tar.gz" is kept as typed, whereas
            // addnew_Click (which uses StartsWith) would store it as ".tar.gz".
            if (!extension.Contains("."))
            {
                extension = "." + extension;
            }
            newItem.Extension = extension;
            Guid portalId = Guid.Empty;
            var id = PortalSelector1.SelectedPortalId;
            Guid.TryParse(id, out portalId);
            // With no portal selected, the item is stored as shared, with a null portal id.
            newItem.PortalId = portalId == Guid.Empty ? (Guid?)null : portalId;
           
            string sStatus = string.Empty;
            // sStatus keeps the message of the last failing check.
            if (newItem.DocumentType1 == String.Empty)
            {
                sStatus = "Please Provide Document Type Description";
                hasErrors = true;
            }
            if (newItem.Extension == String.Empty)
            {
                sStatus = "Please Provide Document Type Extension";
                hasErrors=true;
            }
            if (!hasErrors)
            {
		        using (var context = new SkylineEntities())
		        {
		            // Passing Guid.Empty makes UpdateDocumentType fall back to newItem.PortalId,
		            // which is null here.
		            UpdateDocumentType(newItem, portalId, context);
		            this.grdDoctype.DataBind();
		        }
            }
            else
            {
                pnl.Alert(sStatus);
                // Cancelling the command keeps the row in edit mode after the alert.
                e.Canceled = true;
            }
        }

        protected void addnew_Click(object sender, System.EventArgs e)
        {
            var docType = this.DocumentTypeTextBox.Text;
            var extension = this.ExtensionTextBox.Text;
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }



            // A null selector value creates a shared type. Otherwise the selected value must parse
            // as a GUID.
            DocumentTypeHelper.NewDocumentType(docType, Guid.NewGuid(), extension, this.PortalSelector1.Selected == null ? (Guid?)null : new Guid(this.PortalSelector1.Selected.Value.ToString()), this.GetEfContext());
            // The inputs are cleared before the rebind so the next entry starts empty.
            this.DocumentTypeTextBox.Text = string.Empty;
            this.ExtensionTextBox.Text = string.Empty;
            grdDoctype.Rebind();
        }
    }
}
