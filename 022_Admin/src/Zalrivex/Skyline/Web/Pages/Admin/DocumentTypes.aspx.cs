/*
 * Lets hosts and portal admins list, add, edit and delete document types (a description plus a
 * file extension) for the portal chosen in the selector, shown in a Telerik RadGrid. The grid's
 * NeedDataSource handler loads the selected portal's types and, when it has none, first copies the
 * common types into that portal. Edits go through the static UpdateDocumentType upsert in a fresh
 * SkylineEntities context, while adds and deletes use DocumentTypeHelper with the page's
 * GetEfContext(). Changes and portal switches rebind the grid, which reloads it through
 * NeedDataSource.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Linq;

    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityFramework;

    using Telerik.Web.UI;
    using Zalrivex.Skyline.Web.Controls;
    using Zalrivex.Skyline.Translations;

    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.Web.Pages;

    public class DocumentTypes : AdminBasePage
    {
        protected RadAjaxPanel pnl;
        protected RadAjaxManager RadAjaxManager1;
        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected RadGrid grdDoctype;
        protected System.Web.UI.WebControls.Label DocumentTypeLabel;
        protected RadTextBox DocumentTypeTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator DocumentTypeValidator;
        protected System.Web.UI.WebControls.Label ExtensionLabel;
        protected RadTextBox ExtensionTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator ExtensionValidator;
        protected System.Web.UI.WebControls.Button addnew;

        /// <summary>
        /// Opens the page to both hosts and portal admins and gives both required-field validators
        /// the translated Required message.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;

            DocumentTypeValidator.ErrorMessage = Translations.Website.Required;
            ExtensionValidator.ErrorMessage = Translations.Website.Required;
        }

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.grdDoctype.Rebind();
        }

        protected void confirmButton_Clicked(object sender, GridCommandEventArgs e)
        {
            // Reads the row's key from the grid's data keys; the unboxing cast throws if
            // DocumentTypeId is not one of them.
            Guid id = (Guid)((GridDataItem)e.Item).GetDataKeyValue("DocumentTypeId");

            DocumentTypeHelper.DeleteDocumentType(this.GetEfContext(), id);
            this.grdDoctype.Rebind();
        }

        protected void grdDoctype_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            var portal = this.PortalSelector1.SelectedPortalId;
            Guid portalId = Guid.Empty;
            // If the selector's value is not a GUID, TryParse leaves portalId at Guid.Empty.
            Guid.TryParse(portal, out portalId);

            using (var context = new SkylineEntities())
            {
                var doctypes = DocumentTypeHelper.GetDocumentTypes(portalId, context);

                // A portal with no types of its own is seeded from the common list (portal null).
                // A copy of each common type is passed to UpdateDocumentType under this portal, and
                // the saved rows are bound.
                if (!doctypes.Any())
                {
                    doctypes = DocumentTypeHelper.GetDocumentTypes(null, context);
                    foreach (var doc in doctypes)
                    {
                        // The copy keeps DocumentTypeId at Guid.Empty, so unless a row with that
                        // id exists, UpdateDocumentType inserts it under a new id rather than
                        // changing the common row.
                        var copy = new DocumentType { DocumentType1 = doc.DocumentType1, Extension = doc.Extension };
                        UpdateDocumentType(copy, portalId, context);
                    }
                    doctypes = DocumentTypeHelper.GetDocumentTypes(portalId, context);
                }

                this.grdDoctype.DataSource = doctypes;
            }
            
        }

        /// <summary>
        /// Upserts by DocumentTypeId: copies description and extension onto the stored row with
        /// that id, or onto a new row that gets a fresh Guid and is added to the context, sets
        /// PortalId to portalId (Guid.Empty included, never null) and saves at once, one
        /// SaveChanges per call.
        /// </summary>
        public static void UpdateDocumentType(DocumentType doctype, Guid portalId, SkylineEntities context)
        {
            bool newDocType = false;
            var docType = context.DocumentTypes.Where(dt => dt.DocumentTypeId == doctype.DocumentTypeId).FirstOrDefault();

            if(docType == null)
            {
                docType = new DocumentType();
                newDocType = true;
            }
            docType.DocumentType1 = doctype.DocumentType1;
            docType.Extension = doctype.Extension;
            docType.PortalId = portalId;

            if (newDocType)
            {
                docType.DocumentTypeId = Guid.NewGuid();
                context.DocumentTypes.Add(docType);
            }

            context.SaveChanges();
        }

        protected void grdDoctype_UpdateCommand(object source, GridCommandEventArgs e)
        {
            bool validationFailed = false;
            DocumentType doctype = new DocumentType();

            var userControl = (GridEditableItem)e.Item;
            // Takes the key from the table's DataKeyValues at this item's index and parses its
            // text back into a Guid.
            doctype.DocumentTypeId = new Guid(((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DocumentTypeId"].ToString());
            doctype.DocumentType1 = ((TextBox)userControl["DocumentType"].Controls[0]).Text;

            var ext = ((TextBox)userControl["Extension"].Controls[0]).Text;
            // Prefixes a dot only when none appears anywhere, so 'pdf' becomes '.pdf' while
            // 'tar.gz' stays as typed; the add form checks only the first character.
            if (!ext.Contains("."))
            {
                ext = "." + ext;
            }

            doctype.Extension = ext;

            Guid portalId = Guid.Empty;
            var portal = PortalSelector1.SelectedPortalId; 

            Guid.TryParse(portal, out portalId);

            // Guid.Empty becomes null here; portalId itself is passed to UpdateDocumentType
            // below, and the null portal is set again after that save.
            doctype.PortalId = portalId == Guid.Empty ? null : (Guid?)portalId;

            var s = string.Empty;
            if (doctype.DocumentType1 == string.Empty)
            {
                s = "Please Provide Document Type Description";
                validationFailed = true;
            }

            if (doctype.Extension == string.Empty)
            {
                s = "Please Provide Document Type Extension";
                validationFailed = true;
            }

            if (validationFailed == false)
            {
                using (var context = new SkylineEntities())
                {
                    UpdateDocumentType(doctype, portalId, context);
                    if (doctype.PortalId == null)
                    {
                        context.DocumentTypes.Where(dt => dt.DocumentTypeId == doctype.DocumentTypeId).First().PortalId = null;
                        context.SaveChanges();
                    }
                    // DataBind redraws from the current DataSource, whereas the other handlers
                    // call Rebind, which raises NeedDataSource again.
                    this.grdDoctype.DataBind();
                }
                
            }
            else
            {
                // Shows the last validation message in the ajax panel and sets Canceled so the
                // grid treats the update as not done.
                pnl.Alert(s);
                e.Canceled = true;
            }
        }

        protected void addnew_Click(object sender, EventArgs e)
        {
            string docType = this.DocumentTypeTextBox.Text;
            string extension = this.ExtensionTextBox.Text;

            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }

            // With no portal selected the type is stored as common (null portal); otherwise the
            // selected item's value is parsed as a Guid, which throws if it is not one.
            Guid? portalId = this.PortalSelector1.Selected == null ? null : (Guid?)new Guid(this.PortalSelector1.Selected.Value.ToString());
            DocumentTypeHelper.NewDocumentType(docType, Guid.NewGuid(), extension, portalId, this.GetEfContext());
            this.DocumentTypeTextBox.Text = string.Empty;
            this.ExtensionTextBox.Text = string.Empty;

            this.grdDoctype.Rebind();
        }
    }
} 
