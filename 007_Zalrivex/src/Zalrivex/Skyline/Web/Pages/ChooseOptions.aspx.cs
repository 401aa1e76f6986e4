/*
 * Lets a user pick print options for a product, either for an uploaded document or for a paper
 * copy described only by a name and page count, and then adds the result to the basket. Page_Init
 * reads the query string. On the first request it loads the product XML into productParts from one
 * of three sources: an existing basket item, a job ticket saved on the document, or the product
 * itself. It also rebuilds the configurable additional-field controls on every request, so their
 * posted values can be read back later. Page_Load fills labels and checks that the product exists.
 * doSubmit validates the input and builds the JDF, and merges attributes from the generated
 * product XML into the chosen options. It then creates or edits basket items, sets their custom
 * document options and stores the additional-field values against both the basket item and the
 * document. _productId, documentId and _additionalFields are set during Init and read again during
 * submit, so Init must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.XPath;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using eWorld.UI;
using System.Globalization;
using System.IO;
using App_Code;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects.Enumerations;
using Permission = Zalrivex.Skyline.Library.Permission;
using Zalrivex.Skyline.EntityFramework;
using System.Data.Entity;
using Zalrivex.Skyline.Library;
using System.Xml.Linq;
using Zalrivex.Skyline.BusinessLayer.PharosFunctions.Portal;
using Zalrivex.Skyline.Pharos;
using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ChooseOptions : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// Parsed from the "did" query value; Guid.Empty means no uploaded document, which the page
        /// treats as a paper copy (paper-stack thumbnail, name and pages taken from "n" and "pg").
        /// </summary>
        private Guid documentId;
        /// <summary>
        /// True only when the "iid" parameter is present, in which case EditingBasketItemId holds
        /// the parsed basket item id and doSubmit edits that item instead of adding a new one.
        /// </summary>
        private bool editingBasketItem;
        private Guid editingBasketItemId;
        /// <summary>
        /// Additional-field definitions assigned to this portal and product, in DisplayOrder.
        /// CreateAdditionalFields replaces the list on every request, and doSubmit,
        /// CheckBoxesChecked and SaveAddtionalFields use each entry's ControlId to find the
        /// matching dynamic control again.
        /// </summary>
        private List<AdditionalFields> _additionalFields = new List<AdditionalFields>();
        
        /// <summary>
        /// Set from "pid" when present, otherwise left at Guid.Empty; the same id is used for the
        /// preset quantity lookup, the product XML, the additional-field assignments and the basket
        /// items.
        /// </summary>
        private Guid _productId;
        private string paperCopyPages;
        private string paperCopyName;
        /// <summary>
        /// When true, Page_Load calls doSubmit straight away and doSubmit skips the quantity
        /// checks.
        /// </summary>
        private bool templateProduct;

        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Zalrivex.Skyline.Web.Controls.AddToBasketHeader addToBasketHeader;

        protected global::System.Web.UI.WebControls.HiddenField hidProduct;
        protected global::System.Web.UI.WebControls.HiddenField hidDocument;
        protected global::System.Web.UI.WebControls.HiddenField hidPages;
        protected global::System.Web.UI.WebControls.HiddenField hidQuantity;
        protected global::System.Web.UI.WebControls.HiddenField hidName;
        /// <summary>
        /// Holds the product XML generated on the first request for a new order, so doSubmit can
        /// reuse it instead of generating it again; it stays empty when the page was opened to edit
        /// a basket item or a job ticket.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hidGeneratedProductXml;
        protected global::System.Web.UI.WebControls.Image thumbNail;
        protected global::System.Web.UI.WebControls.Label uxLabelDocName;

        protected global::System.Web.UI.WebControls.Label SelectedDocumentName;
        protected global::System.Web.UI.WebControls.Label UxLabelDocPages;
        protected global::System.Web.UI.WebControls.Label UxLabelPages;
        protected global::System.Web.UI.WebControls.Label UxLabelColourPagesTitle;
        protected global::System.Web.UI.WebControls.Label UxLabelColourPages;
        protected global::System.Web.UI.WebControls.Label UxLabelMonoPagesTitle;
        protected global::System.Web.UI.WebControls.Label UxLabelMonoPages;
        protected global::System.Web.UI.WebControls.Panel ColourAnalysis;
        protected global::System.Web.UI.WebControls.Panel UxSimplePreview;

        protected Telerik.Web.UI.RadRotator RadRotator1;

        protected global::System.Web.UI.WebControls.Panel UxRotatorPreview;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_Product Product1;
        protected global::Zalrivex.Skyline.Jdf.WebControls.Parts productParts;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceholderAdditionalFields;
        protected global::Telerik.Web.UI.RadButton SaveOptionsButton;
        protected System.Web.UI.WebControls.CheckBox SaveOptionsCheckbox;
        protected global::System.Web.UI.WebControls.Label uxLabelQTY;
        /// <summary>
        /// Only one of NumberOfCopies and UxDropDownQty is visible; Page_Init decides which from
        /// the product's PresetQty, and doSubmit reads the quantity from whichever one is visible.
        /// </summary>
        protected global::eWorld.UI.NumericBox NumberOfCopies;
        protected Telerik.Web.UI.RadDropDownList UxDropDownQty;
        protected global::System.Web.UI.WebControls.Label uxLabelRequired;
        protected global::Telerik.Web.UI.RadButton nextButton;
        protected global::System.Web.UI.WebControls.Panel nextHyperLink;
        protected global::System.Web.UI.WebControls.Panel wrapper;

        private string PaperCopyPages
        {
            get { return paperCopyPages; }
            set { paperCopyPages = value; }
        }

        private bool TemplateProduct
        {
            get { return templateProduct; }
            set { templateProduct = value; }
        }

        private string PaperCopyName
        {
            get { return paperCopyName; }
            set { paperCopyName = value; }
        }

        private Guid DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        private Guid EditingBasketItemId
        {
            get { return editingBasketItemId; }
            set { editingBasketItemId = value; }
        }

        private bool EditingBasketItem
        {
            get { return editingBasketItem; }
            set { editingBasketItem = value; }
        }
        
        /// <summary>
        /// Runs before view state is restored, which is why the dynamic additional fields are
        /// created here and not in Page_Load. A malformed "did", "pid" or "iid" value makes the
        /// Guid constructor throw, and the catch block then logs the raw query values and redirects
        /// to the error page.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // paper copy book request
            PaperCopyPages = Request.QueryString["pg"];
            PaperCopyName = Request.QueryString["n"];
            
            var editJobTicket = false;

            try
            {
                // A missing or empty "did" leaves DocumentId at Guid.Empty, which later selects
                // the paper-copy path in Page_Load, doSubmit and the back link.
                if (string.IsNullOrEmpty(Request.QueryString["did"]))
                {
                    DocumentId = Guid.Empty;
                }
                else
                {
                    DocumentId = new Guid(Request.QueryString["did"]);
                }

                if (!string.IsNullOrEmpty(Request.QueryString["pid"]))
                {
                    _productId = new Guid(Request.QueryString["pid"]);
                }
                
                // Any non-empty "edit" value counts; the flag chooses the job-ticket source for
                // the product XML and changes where saved additional-field values are read from.
                editJobTicket = !string.IsNullOrEmpty(Request.QueryString["edit"]);
                
                // An empty result means a new order; any other value must parse as a Guid and
                // switches the page into basket-item edit mode.
                var editGuid =   GetParm("iid");

                if (editGuid.Equals(""))
                {
                    EditingBasketItem = false;
                }
                else
                {
                    EditingBasketItemId = new Guid(editGuid);
                    EditingBasketItem = true;
                }
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("Error in ChooseOptions.aspx.cs", "Page_Init", "exception = " + ex.Message);
                Logging.ErrorLog("ChooseOptions.aspx.cs", "Page_Init", "Request.QueryString['pid'] = " + Request.QueryString["pid"]);
                Logging.ErrorLog("ChooseOptions.aspx.cs", "Page_Init", "Request.QueryString['did'] = " + Request.QueryString["did"]);
                Logging.ErrorLog("ChooseOptions.aspx.cs", "Page_Init", "Request.QueryString['edit'] = " + Request.QueryString["edit"]);
                Response.Redirect("~/error/error.aspx");           
            }

            // The quantity controls and the product option controls are filled only on the initial
            // request; postbacks keep the values those controls already hold.
            if (!Page.IsPostBack)
            {
                var xmlDoc = new XmlDocument();
                uxLabelDocName.Text = global::Zalrivex.Skyline.Translations.Website.DocumentName + ": ";
                UxLabelDocPages.Text = global::Zalrivex.Skyline.Translations.Website.Pages + ": ";
                
                using (SkylineEntities context = new SkylineEntities())
                {
                    // PresetQty is a comma-separated list of allowed quantities. For example
                    // "50,100,250" gives three drop-down items with exactly those texts, while a
                    // single value such as "100" gives one item; when the list is empty or
                    // missing, the free numeric box is shown instead.
                    var presetQty = (from p in context.Products where p.ProductId == _productId select p.PresetQty)
                        .FirstOrDefault();

                    if (!string.IsNullOrEmpty(presetQty))
                    {
                        if (presetQty.Contains(","))
                        {
                            var parts = presetQty.Split(',');

                            foreach (var part in parts)
                            {
                                var listItem = new DropDownListItem();
                                listItem.Text = part;
                                UxDropDownQty.Items.Add(listItem);
                            }
                        }
                        else
                        {
                            var listItem = new DropDownListItem();
                            listItem.Text = presetQty;
                            UxDropDownQty.Items.Add(listItem);
                        }

                        // Visibility here is the switch that doSubmit later checks to decide
                        // whether the quantity comes from NumberOfCopies.Text or
                        // UxDropDownQty.SelectedText.
                        UxDropDownQty.Visible = true;
                        NumberOfCopies.Visible = false;
                    }
                    else
                    {
                        UxDropDownQty.Visible = false;
                        NumberOfCopies.Visible = true;
                    }
                }

                // The sources are checked in order: editing a basket item comes before editing a
                // job ticket, which comes before a fresh product. With none of them and no product
                // id, xmlDoc stays empty.
                if (EditingBasketItem)
                {

                    // A basket item that can't be found, or that has no product XML, sends the
                    // user back to the basket with the editProblem message; the return stops the
                    // rest of the first-load setup.
                    var basketItem = BasketManager.GetBasketItem(EditingBasketItemId);

                    if (basketItem == null)
                    {
                        Logging.ErrorLog("ChooseOptions.aspx.cs", "Page_Init", "BasketItem is null. EditingBasketItemId = " + EditingBasketItemId);
                        Response.Redirect("~/Basket.aspx?message=editProblem");
                        return;
                    }

                    var productXml = basketItem.ProductXml;

                    if (string.IsNullOrEmpty(productXml))
                    {
                        Logging.ErrorLog("ChooseOptions.aspx.cs", "Page_Init", "ProductXml is null. EditingBasketItemId = " + EditingBasketItemId);
                        Response.Redirect("~/Basket.aspx?message=editProblem");
                        return;
                    }

                    xmlDoc.LoadXml(basketItem.ProductXml);

                    //Remove the delivery until we can use existing higher speed (pod) delivery.....
                    var deliveryNode = XmlHelper.Find(xmlDoc.ChildNodes[0], "//part[@type='Delivery']");
                    if (deliveryNode != null)
                    {
                        xmlDoc.ChildNodes[0].RemoveChild(deliveryNode);
                    }

                    // The DeliveryType part is removed the same way, so the edited item is shown
                    // without either delivery-related part of its stored options.
                    var deliveryTypeNode = XmlHelper.Find(xmlDoc.ChildNodes[0], "//part[@type='DeliveryType']");
                    if (deliveryTypeNode != null)
                    {
                        xmlDoc.ChildNodes[0].RemoveChild(deliveryTypeNode);
                    }

                    // Copies the stored name, page count and quantity into the hidden fields so
                    // the quantity can be preselected below and doSubmit has the paper-copy name
                    // and page count.
                    hidName.Value = basketItem.JdfDocumentName;
                    hidPages.Value = basketItem.JdfNumberOfPages.ToString();
                    hidQuantity.Value = basketItem.JdfDocumentQuantity.ToString();
                }
                else if (editJobTicket)
                {
                    // Reads the product XML saved on the document. If no row matches, productXml
                    // is null and LoadXml throws, which is caught here and sends the user to the
                    // libraries page.
                    try
                    {
                        string productXml;

                        using (SkylineEntities context = new SkylineEntities())
                        {
                            productXml = (from d in context.Documents
                                where d.DocumentId == DocumentId
                                select d.ProductXml).FirstOrDefault();
                        }
                        
                        xmlDoc.LoadXml(productXml);
                    }
                    catch (Exception ex)
                    {
                        Logging.ErrorLog("ChooseOptions", "editJobTicket", "error message = " + ex.Message);
                        Logging.ErrorLog("ChooseOptions", "editJobTicket", "error Source = " + ex.Source);
                        Logging.ErrorLog("ChooseOptions", "editJobTicket", "error StackTrace = " + ex.StackTrace);
                        Response.Redirect("~/Libraries.aspx");
                    }
                }
                else
                {
                    var generatedProductXml = string.Empty;
                    if (_productId != Guid.Empty)
                    {
                        // GenerateProductXmlForPartsControl turns the stored product XML into the
                        // form productParts loads. The result is kept in hidGeneratedProductXml so
                        // doSubmit can merge its element and value2 attributes without
                        // regenerating it.
                        try
                        {
                            var product = ProductManager.Get(_productId, GetEfContext());

                            if (product != null)
                            {
                                var productXml = product.ProductXml;
                                generatedProductXml = ProductManager.GenerateProductXmlForPartsControl(productXml, GetEfContext());
                                hidGeneratedProductXml.Value = generatedProductXml;
                                xmlDoc.LoadXml(generatedProductXml);
                            }
                            else
                            {
                                Logging.ErrorLog("ChooseOptions", "ProductManager.Get(ProductId);", "ProductManager.Get(ProductId) == NULL");
                                Response.Redirect("~/Error/Error.aspx?error=There was a problem getting the details for this document");
                                return;
                            }

                        }
                        catch (Exception ex)
                        {
                            Logging.ErrorLog("ChooseOptions", "ProductManager.Get(ProductId);", "generatedProductXml = " + generatedProductXml);
                            Logging.ErrorLog("ChooseOptions", "ProductManager.Get(ProductId);", "error message = " + ex.Message);
                            Logging.ErrorLog("ChooseOptions", "ProductManager.Get(ProductId);", "error Source = " + ex.Source);
                            Logging.ErrorLog("ChooseOptions", "ProductManager.Get(ProductId);", "error StackTrace = " + ex.StackTrace);
                            Response.Redirect("~/Error/Error.aspx?error=There was a problem getting the details for this document");
                            return;
                        }
                    }
                }

                // hidQuantity is only filled in the basket-edit branch, so this restores the
                // earlier quantity. The drop-down is matched by exact text, so a stored "100"
                // selects the item "100" but matches no item written as " 100".
                if (!string.IsNullOrEmpty(hidQuantity.Value))
                {
                    var quantity = hidQuantity.Value;
                    NumberOfCopies.Text = quantity;

                    if (UxDropDownQty.Visible)
                    {
                        var selectedItem = UxDropDownQty.FindItemByText(quantity);
                        if (selectedItem != null)
                        {
                            selectedItem.Selected = true;
                        }
                    }
                }
                
                // The culture is set before LoadXML so the option captions are built in the user's
                // language.
                productParts.Culture = PreferenceHelper.GetUserLanguage();
                productParts.LoadXML(xmlDoc);
            }

            // Called on every request, postbacks included, because dynamically added controls must
            // exist again before posted values are applied; the Get*Value methods depend on
            // finding them by ID when the user submits.
            CreateAdditionalFields(editJobTicket);


            // Queued orders let one set of options be applied to several documents at once. The
            // rotator shows a first-page image for each of the current user's queued documents.
            // Global.QueuedOrders holds orders for every user, so the loop skips entries belonging
            // to anyone else.
            var queuedJobs = Global.UserHasQueuedOrders(Global.UserId());

            if (queuedJobs)
            {
                var orderDocuments = new List<string>();

                var context = GetEfContext();

                // Get the directory
                var documentDirectory = ConfigHelper.GetConfigString("document.directory", null, context);

                // Get a reference to each document...
                foreach (var order in Global.QueuedOrders)
                {
                    if (order.UserId != Global.UserId())
                    {
                        continue;
                    }

                    var ext = (from d in context.Documents
                               where d.DocumentId == order.DocumentId
                               select d.FinalExtension).FirstOrDefault();

                    // Zip uploads have no page images, so a generic zip icon is shown for them.
                    if (ext == ".zip")
                    {
                        orderDocuments.Add("Images/zipbig.gif");
                    }
                    else
                    {
                        // The first page image is expected at Documents/<id>/00001.jpg under the
                        // site root; if the file is missing on disk, a placeholder image is used
                        // so the rotator never points at a broken link.
                        var originalDocumentFile = "Documents/" + order.DocumentId + "/00001.jpg";
                        var documentPath = Server.MapPath("~/" + originalDocumentFile);

                        if (!File.Exists(documentPath))
                        {
                            originalDocumentFile = "Images/document-missing.png";
                        }

                        orderDocuments.Add(originalDocumentFile);
                    }
                }

                RadRotator1.DataSource = orderDocuments;
                RadRotator1.DataBind();
            }

            // Exactly one preview is shown: the rotator when the user has queued orders, otherwise
            // the single thumbnail.
            UxRotatorPreview.Visible = queuedJobs;
            UxSimplePreview.Visible = !queuedJobs;

            if (documentId != Guid.Empty)
            {
                thumbNail.ImageUrl = "/Thumbnail.aspx?docid=" + DocumentId;
                // Clicking the thumbnail calls the client-side ShowPreview function with the
                // document id.
                thumbNail.Attributes.Add("onclick", "ShowPreview('" + DocumentId + "')");
                thumbNail.Attributes["style"] = "cursor: hand;";
            }
            else
            {
                thumbNail.ImageUrl = Page.ResolveClientUrl("~/images/paper-stack.png");
            }
        }

        /// <summary>
        /// Builds the additional-field section only when the portal's AdditionalFields.Visible
        /// setting equals "true" in any letter case. It loads the definitions into
        /// _additionalFields, adds a captioned container to the placeholder, gathers previously
        /// saved values keyed by ControlId, and creates one row per definition through the matching
        /// Add* method. Definitions whose ControlType matches no case get no control.
        /// </summary>
        private void CreateAdditionalFields(bool editJobTicket)
        {
            var showAdditionalFields = ConfigHelper.GetConfigString("AdditionalFields.Visible", PortalId, GetEfContext());
            if (string.IsNullOrEmpty(showAdditionalFields) || showAdditionalFields.ToLower() != "true")
            {
                return;
            }

            _additionalFields.Clear();

            using (var context = new SkylineEntities())
            {
                // The label comes from the assignment and not from the definition, so the same
                // field definition can carry a different caption for each product.
                _additionalFields = (from afa in context.AdditionalFieldAssignments
                        join af in context.AdditionalFields on afa.AdditionalFieldId equals af.AdditionalFieldId
                        where afa.PortalId == PortalId && afa.ProductId == _productId
                        orderby afa.DisplayOrder
                        select new Zalrivex.Skyline.DatabaseLayer.HelperClasses.AdditionalFields()
                               {
                                   AdditionalFieldId = af.AdditionalFieldId,
                                   ControlType = af.ControlType,
                                   ControlId = af.ControlId,
                                   Label = afa.Label,
                                   DefaultText = af.DefaultText,
                                   EmptyMessage = af.EmptyMessage,
                                   IncludeMask = af.IncludeMask,
                                   HideMask = af.HideMask,
                                   Height = af.Height,
                                   Required = af.Required,
                                   ErrorMessage = af.ErrorMessage,
                                   NumberValue = af.NumberValue,
                                   MinValue = af.MinValue,
                                   MaxValue = af.MaxValue,
                                   ShowSpinButtons = af.ShowSpinButtons,
                                   DecimalDigits = af.DecimalDigits,
                                   NumericType = af.NumericType,
                                   Mask = af.Mask,
                                   ValidationExpression = af.ValidationExpression,
                                   Checked = af.Checked,
                                   Style = af.Style,
                                   Enabled = af.Enabled,
                                   Visible = af.Visible,
                                   PortalId = af.PortalId,
                                   StartWithBlankEntry = af.StartWithBlankEntry,
                                   DefaultOption = af.DefaultOption,
                                   CheckBoxCostPerPage = af.CheckBoxCostPerPage,
                                   CheckBoxCostPerDocument = af.CheckBoxCostPerDocument,
                                   CheckBoxCostPerOrder = af.CheckBoxCostPerOrder,
                                   AllowDatesInThePast = af.AllowDatesInThePast,
                                   AllowWeekends = af.AllowWeekends
                               }).ToList();
            }

            // With no assignments nothing is added to the placeholder and _additionalFields stays
            // empty, so submit has no fields to validate or save.
            if (!_additionalFields.Any())
            {
                return;
            }

            var newDiv = new HtmlGenericControl("DIV");
            newDiv.Attributes.Add("class", "jdf-frame");

            var newInnerDiv = new HtmlGenericControl("DIV");
            newInnerDiv.Attributes.Add("class", "additional-fields-caption");
            newDiv.Controls.Add(newInnerDiv);

            // A null setting falls back to the literal caption, while an empty string from the
            // config is used as is and gives a blank heading.
            var caption = ConfigHelper.GetConfigString("AddtionalFieldsHeading", PortalId, GetEfContext()) ?? "Additional Fields";

            var captionLabel = new Label();
            captionLabel.ID = "uxLabelAdditionalFieldsTitle";
            captionLabel.Text = caption;
            captionLabel.CssClass += "caption additional-fields-caption";

            PlaceholderAdditionalFields.Controls.Add(newDiv);
            newInnerDiv.Controls.Add(captionLabel);

            // Place any additional fields for this document in the list.
            var additionalFields = new List<FieldValues>();

            using (var context = new SkylineEntities())
            {
                // Saved values are chosen in three ways. Without "edit" they come from the
                // document's rows (none for a paper copy). With "edit" and a basket item id they
                // come from that basket item's rows. With "edit" and no basket item id they come
                // from the document's rows again.
                if (!editJobTicket)
                {
                    if (documentId != Guid.Empty)
                    {
                        var theseFields = context.DocumentAdditionalFields.Where(daf => daf.DocumentId == documentId);
                        if (theseFields.Any())
                        {
                            foreach (var field in theseFields)
                            {
                                // Rows without a ControlId are skipped, because values are matched
                                // to field definitions only by ControlId.
                                var index = field.ControlId;
                                if (index != null)
                                {
                                    var fields = new FieldValues
                                    {
                                        index = index.Value,
                                        value = field.AdditionalFieldValue
                                    };

                                    additionalFields.Add(fields);
                                }
                            }
                        }
                    }
                }
                else if (EditingBasketItemId != Guid.Empty)
                {
                    if (EditingBasketItemId != Guid.Empty)
                    {
                        var theseFields = context.BasketItemAdditionalFields.Where(biaf => biaf.BasketId == EditingBasketItemId);

                        foreach (var field in theseFields)
                        {
                            var index = field.ControlId;
                            if (index != null)
                            {
                                var fields = new FieldValues
                                {
                                    index = index.Value,
                                    value = field.AdditionalFieldValue
                                };

                                additionalFields.Add(fields);
                            }
                        }
                    }
                }
                else
                {
                    // Get all the additional fields for the document
                    var theseFields = context.DocumentAdditionalFields.Where(daf => daf.DocumentId == documentId);
                    if (theseFields.Any())
                    {
                        foreach (var field in theseFields)
                        {
                            var index = field.ControlId;
                            if (index != null)
                            {
                                var fields = new FieldValues
                                {
                                    index = index.Value,
                                    value = field.AdditionalFieldValue
                                };

                                additionalFields.Add(fields);
                            }
                        }
                    }
                }
            }

            var addFieldsCount = _additionalFields.Count;

            // go through the additionalFields list. This contains the all the possible fields that can be displayed. could be none or hidden
            // If fields do exist go through the additionalFields and populate them using the String from the Document

            foreach (var field in _additionalFields)
            {

                // FirstOrDefault returns null when nothing was saved for this ControlId, which
                // makes the text builders fall back to the definition's DefaultText.
                var additonalFieldText = (from afv in additionalFields where afv.index == field.ControlId select afv.value).FirstOrDefault();
                

                // ControlType is matched exactly and is case-sensitive, for example
                // "MaskedTextBox" against lower-case "textbox". The masked box is the only builder
                // that is not given the saved value, so it always opens without one.
                switch (field.ControlType)
                {
                    case "textbox":
                        {
                            AddTextBox(newDiv, field, additonalFieldText);
                        }
                        break;
                    
                    case "numeric":
                        {
                            AddNumericTextBox(newDiv, field, additonalFieldText);
                        }
                        break;

                    case "MaskedTextBox":
                        {
                            AddMaskedTextBox(newDiv, field);
                        }
                        break;
                    case "checkbox":
                        {
                            AddCheckBox(newDiv, field, additonalFieldText);
                        }
                        break;

                    case "dropdown":
                        {
                            AddDropDown(newDiv, field, additonalFieldText);
                        }
                        break;
                    case "multiline":
                        {
                            AddMultilineTextBox(newDiv, field, additonalFieldText);
                        }
                        break;
                    case "date":
                        {
                            AddDatePicker(newDiv, field, additonalFieldText);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Builds one row of label, date picker and, for required fields, a validator. The picker's
        /// ID "AdditionalField"+ControlId is the name GetDateValue searches for when saving.
        /// </summary>
        private void AddDatePicker(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string additonalFieldText)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.ID = "AdditionalLabel" + field.ControlId;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadDatePicker();


            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.CssClass += "additional-field-textbox";
            additionalField.Width = new Unit(192);
            // Typing is disabled so a date can only be picked from the calendar, which keeps
            // MinDate and the weekend setting in force.
            additionalField.EnableTyping = false;
            additionalField.Skin = "Telerik";
            additionalField.RenderMode = RenderMode.Lightweight;
            // "d" is the short date pattern of the current culture.
            additionalField.DateInput.DateFormat = "d";
            // Past dates are blocked unless AllowDatesInThePast is true; a null setting counts as
            // not allowed.
            if (field.AllowDatesInThePast == false || field.AllowDatesInThePast == null)
            {
                additionalField.MinDate = DateTime.Today;
            }

            // MinValue is a number of days ahead of today and replaces the MinDate set above. When
            // weekends are not allowed, each Saturday or Sunday inside the window pushes it out
            // one day, and because minDay grows inside the loop, weekend days in that extension
            // are counted too. Example: today is Thursday and MinValue is 3, so i=2 is Saturday
            // (4), i=3 is Sunday (5), i=4 is Monday, and MinDate becomes today+5, the next
            // Tuesday.
            if (field.MinValue != null)
            {
                int minDay = Convert.ToInt32(field.MinValue);
                if (field.AllowWeekends == false || field.AllowWeekends == null)
                {
                    for (int i = 0; i < minDay; i++)
                    {

                        var DayIterator = DateTime.Today.AddDays(i).DayOfWeek;

                        if (DayIterator == DayOfWeek.Saturday)
                        {
                            minDay++;
                        }
                        if (DayIterator == DayOfWeek.Sunday)
                        {
                            minDay++;
                        }
                    }
                }
                double minValue = minDay;
                additionalField.MinDate = DateTime.Today.AddDays(minValue);
            }

            // A null AllowWeekends disables weekend days in the calendar, the same default as in
            // the minimum-date calculation above.
            bool weekends = field.AllowWeekends == null ? false : field.AllowWeekends.Value;

            additionalField.Calendar.EnableWeekends = weekends;

            // The saved text is parsed in the current culture; text that doesn't parse leaves the
            // picker empty instead of failing.
            if (!string.IsNullOrEmpty(additonalFieldText))
            {
                DateTime dateTime;
                if (DateTime.TryParse(additonalFieldText, out dateTime))
                {
                    additionalField.SelectedDate = dateTime;
                }
            }

            // The validator is always built but only added when the field is required. An empty
            // ErrorMessage shows as " *". Every additional-field validator uses the valGroup
            // group, so they all fire together for a control that validates that group.
            var requiredFiedldValidator = new RequiredFieldValidator();
            requiredFiedldValidator.ID = "TextBoxRequiredFieldValidator" + field.ControlId;
            requiredFiedldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFiedldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFiedldValidator.CssClass += "additional-fields-validator";
            requiredFiedldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFiedldValidator.ValidationGroup = "valGroup";
            requiredFiedldValidator.EnableClientScript = true;

            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFiedldValidator);
            }
        }

        /// <summary>
        /// Maps the stored NumericType text to the library's enum; only the exact strings
        /// "Currency" and "Percent" are recognised, and anything else, null included, gives a plain
        /// Number.
        /// </summary>
        public NumericType GetNumbericType(string numericType)
        {
            switch (numericType)
            {
                case "Currency":
                    return NumericType.Currency;

                case "Percent":
                    return NumericType.Percent;
            }

            return NumericType.Number;
        }

        /// <summary>
        /// Builds a single-line text row with an optional required validator and an optional regex
        /// validator, both pointing at the ID "AdditionalField"+ControlId that GetTextBoxValue
        /// reads back.
        /// </summary>
        private void AddTextBox(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string addtionalFieldText)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.ID = "AdditionalLabel" + field.ControlId;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadTextBox();

            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.CssClass += "additional-field-textbox";
            additionalField.Width = new Unit(192);
            additionalField.EmptyMessage = field.EmptyMessage;

            // ?? only replaces null, so a saved empty string stays empty and does not bring back
            // DefaultText.
            additionalField.Text = addtionalFieldText ?? field.DefaultText;

            var requiredFiedldValidator = new RequiredFieldValidator();
            requiredFiedldValidator.ID = "TextBoxRequiredFieldValidator" + field.ControlId;
            requiredFiedldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFiedldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFiedldValidator.CssClass += "additional-fields-validator";
            requiredFiedldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFiedldValidator.ValidationGroup = "valGroup";
            requiredFiedldValidator.EnableClientScript = true;

            var regularExpressionValidator = new RegularExpressionValidator();
            regularExpressionValidator.Display = ValidatorDisplay.Dynamic;
            regularExpressionValidator.ErrorMessage = field.ErrorMessage;
            regularExpressionValidator.ControlToValidate = "AdditionalField" + field.ControlId;

            // A RegularExpressionValidator passes empty input, so an empty value is only stopped
            // by the required validator. This regex validator takes ErrorMessage as it is, without
            // the " *" fallback the required validator uses.
            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                regularExpressionValidator.ValidationExpression = field.ValidationExpression;
            }
            regularExpressionValidator.ValidationGroup = "valGroup";
            regularExpressionValidator.CssClass += "additional-fields-validator";
            regularExpressionValidator.EnableClientScript = true;

            // insert the containg div
            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFiedldValidator);
            }

            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                groupDiv.Controls.Add(regularExpressionValidator);
            }
        }

        /// <summary>
        /// Builds a numeric row. A saved value is parsed with double.Parse in the current culture;
        /// with no saved value the definition's NumberValue is used. Unlike the other builders, the
        /// label gets no explicit ID.
        /// </summary>
        private void AddNumericTextBox(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string additonalFieldText)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadNumericTextBox();
            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.RenderMode = RenderMode.Lightweight;
            additionalField.Type = GetNumbericType(field.NumericType);
            // Arrow keys and the mouse wheel are not allowed to change the value, so scrolling
            // over the box can't alter it without the user noticing.
            additionalField.IncrementSettings.InterceptArrowKeys = false;
            additionalField.IncrementSettings.InterceptMouseWheel = false;

            var value = additonalFieldText;

            if (string.IsNullOrEmpty(value))
            {
                additionalField.Value = field.NumberValue;
            }
            else
            {
                additionalField.Value = double.Parse(value);
            }

            // Gives 0 decimal digits when DecimalDigits is null; the check further down sets the
            // same value again when it is present.
            additionalField.NumberFormat.DecimalDigits = field.DecimalDigits ?? 0;

            // Overide if the field is set manually.
            if (field.MinValue != null)
            {
                additionalField.MinValue = (double) field.MinValue;
            }

            if (field.MaxValue != null)
            {
                additionalField.MaxValue = (double) field.MaxValue;
            }

            if (field.DecimalDigits != null)
            {
                additionalField.NumberFormat.DecimalDigits = (int) field.DecimalDigits;
            }

            if (field.ShowSpinButtons != null)
            {
                additionalField.ShowSpinButtons = (bool)field.ShowSpinButtons;
            }

            additionalField.EmptyMessage = field.EmptyMessage;
            additionalField.CssClass += "additional-field-numeric-textbox";
            additionalField.Width = new Unit(192);

            // An empty group separator means no thousands separator is shown, for example 12500
            // and not 12,500.
            additionalField.NumberFormat.GroupSeparator = "";

            var requiredFiedldValidator = new RequiredFieldValidator();
            requiredFiedldValidator.ID = "TextBoxRequiredFieldValidator" + field.ControlId;
            requiredFiedldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFiedldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFiedldValidator.CssClass += "additional-fields-validator";
            requiredFiedldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFiedldValidator.ValidationGroup = "valGroup";
            requiredFiedldValidator.EnableClientScript = true;

            // insert the containg div
            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFiedldValidator);
            }
        }

        /// <summary>
        /// Builds a masked-input row. Whether the mask literals end up in the saved value is
        /// decided later by IncludeMask in GetMaskedTextBoxValue.
        /// </summary>
        private void AddMaskedTextBox(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadMaskedTextBox();
            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.RenderMode = RenderMode.Lightweight;

            if (field.Mask != null)
            {
                additionalField.Mask = field.Mask;
            }

            // When HideMask is true the display mask is a single space, so the empty prompt
            // pattern is not drawn on screen.
            if (field.HideMask == true)
            {
                additionalField.DisplayMask = " ";
            }

            additionalField.EmptyMessage = field.EmptyMessage;
            additionalField.CssClass += "additional-field-masked-textbox ";
            additionalField.Width = new Unit(200);

            var requiredFieldValidator = new RequiredFieldValidator();
            requiredFieldValidator.ID = "TextBoxRequiredFieldValidator" + field.ControlId;
            requiredFieldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFieldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFieldValidator.CssClass += "additional-fields-validator";
            requiredFieldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFieldValidator.ValidationGroup = "valGroup";
            requiredFieldValidator.EnableClientScript = true;

            var regularExpressionValidator = new RegularExpressionValidator();
            regularExpressionValidator.ID = "RegularExpressionValidator" + field.ControlId;
            regularExpressionValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            regularExpressionValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            regularExpressionValidator.Display = ValidatorDisplay.Dynamic;
            regularExpressionValidator.ValidationGroup = "valGroup";
            regularExpressionValidator.EnableClientScript = true;

            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                regularExpressionValidator.ValidationExpression = field.ValidationExpression;
            }

            // insert the containg div
            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFieldValidator);
            }

            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                groupDiv.Controls.Add(regularExpressionValidator);
            }
        }

        /// <summary>
        /// Checkboxes get no ASP.NET validator. Instead a hidden "RequiredLabel"+ControlId label is
        /// added, and CheckBoxChecked shows it during submit when a required box is unchecked.
        /// </summary>
        private void AddCheckBox(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string additonalFieldText)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.ID = "AdditionalLabel" + field.ControlId;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new CheckBox();
            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.AutoPostBack = false;

            additionalField.CssClass += "additional-field-checkbox";

            var value = additonalFieldText;

            // With no saved value the definition's Checked default applies (null means unchecked).
            // A saved value is compared case-insensitively with "true", so "True", as written by
            // GetCheckBoxValue, ticks the box.
            if (string.IsNullOrEmpty(value))
            {
                additionalField.Checked = field.Checked ?? false;
            }
            else
            {
                additionalField.Checked = (value.ToLower() == "true");
            }

            var label = new RadLabel();
            label.Text = "*";
            label.ID = "RequiredLabel" + field.ControlId;
            label.CssClass += "additional-fields-validator";
            label.Visible = false;

            // insert the containg div
            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);
            groupDiv.Controls.Add(label);
        }

        /// <summary>
        /// Loads the portal's items for this ControlId in ItemOrder. When there are none the whole
        /// row is left out, label included, and GetDropDownValue later finds no control and returns
        /// null for the field.
        /// </summary>
        private void AddDropDown(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string additonalFieldText)
        {
            List<AdditionalDropdown> items;

            using (SkylineEntities context = new SkylineEntities()){
                items = context.AdditionalDropdowns.Where(ad => ad.PortalId == PortalId && ad.ControlId == field.ControlId).OrderBy(ad=>ad.ItemOrder).ToList();
            }

            if (!items.Any())
            {
                return;
            }

            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.ID = "AdditionalLabel" + field.ControlId;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadDropDownList();
            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.CssClass += "additional-field-dropdown";
            additionalField.Width = new Unit(200);
            additionalField.DefaultMessage = field.DefaultText;

            // The optional blank first item lets a required drop-down start with nothing chosen,
            // so the required validator can reject it.
            if (field.StartWithBlankEntry == true)
            {
                var emptyItem = new DropDownListItem();
                emptyItem.Text = string.Empty;
                additionalField.Items.Add(emptyItem);
            }
            
            foreach (var item in items)
            {
                var dropDownItem = new DropDownListItem();
                dropDownItem.Text = item.Item;
                additionalField.Items.Add(dropDownItem);
            }

            // Since it's from document, the value has been set so remove anything assigned in the designer
            var presetOptionSet = false;
            // A saved value is matched by item text. For example, items A, B, C and a saved "B"
            // select B. If the saved text matches no item, or nothing was saved, DefaultOption is
            // tried the same way.
            var addText = additonalFieldText;
            if (!string.IsNullOrEmpty(addText))
            {
                var newListItem = additionalField.FindItemByText(addText);
                if (newListItem != null)
                {
                    int index = newListItem.Index;
                    additionalField.Items[index].Selected = true;
                    presetOptionSet = true;
                }
            }

            var defaulttext = field.DefaultOption;
            if (!string.IsNullOrEmpty(defaulttext) && presetOptionSet == false)
            {
                var newListItem = additionalField.FindItemByText(defaulttext);
                if (newListItem != null)
                {
                    int index = newListItem.Index;
                    additionalField.Items[index].Selected = true;
                }
            }

            additionalField.SelectedText = null;

            var requiredFieldValidator = new RequiredFieldValidator();
            requiredFieldValidator.ID = "RequiredFieldValidator" + field.ControlId;
            requiredFieldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFieldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFieldValidator.CssClass += "additional-fields-validator";
            requiredFieldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFieldValidator.ValidationGroup = "valGroup";
            requiredFieldValidator.EnableClientScript = true;

            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFieldValidator);
            }
        }

        /// <summary>
        /// Same as AddTextBox but multi-line. The height is the definition's Height, or 100 when
        /// that is null.
        /// </summary>
        private void AddMultilineTextBox(HtmlGenericControl newDiv, DatabaseLayer.HelperClasses.AdditionalFields field, string additonalFieldText)
        {
            // containing div
            var groupDiv = new HtmlGenericControl("DIV");
            groupDiv.Attributes.Add("class", "additional-field-row");

            var additionalLabel = new RadLabel();

            additionalLabel.Text = field.Label;
            additionalLabel.ID = "AdditionalLabel" + field.ControlId;
            additionalLabel.CssClass += "title additional-field-label ";

            if (field.Required == true)
            {
                additionalLabel.CssClass += "additional-field-required";
            }

            var additionalField = new RadTextBox();

            additionalField.ID = "AdditionalField" + field.ControlId;
            additionalField.TextMode = InputMode.MultiLine;
            additionalField.CssClass += "additional-field-multiline-textbox";
            additionalField.Height = new Unit(field.Height ?? 100);
            additionalField.Width = new Unit(192);
            additionalField.EmptyMessage = field.EmptyMessage;

            additionalField.Text = additonalFieldText ?? field.DefaultText;

            var requiredFielldValidator = new RequiredFieldValidator();
            requiredFielldValidator.ID = "TextBoxRequiredFieldValidator" + field.ControlId;
            requiredFielldValidator.ControlToValidate = "AdditionalField" + field.ControlId;
            requiredFielldValidator.ErrorMessage = string.IsNullOrEmpty(field.ErrorMessage) ? " *" : field.ErrorMessage;
            requiredFielldValidator.CssClass += "additional-fields-validator";
            requiredFielldValidator.Display = ValidatorDisplay.Dynamic;
            requiredFielldValidator.ValidationGroup = "valGroup";
            requiredFielldValidator.EnableClientScript = true;

            var regularExpressionValidator = new RegularExpressionValidator();
            regularExpressionValidator.Display = ValidatorDisplay.Dynamic;
            regularExpressionValidator.ErrorMessage = field.ErrorMessage;
            regularExpressionValidator.ControlToValidate = "AdditionalField" + field.ControlId;

            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                regularExpressionValidator.ValidationExpression = field.ValidationExpression;
            }
            regularExpressionValidator.ValidationGroup = "valGroup";
            regularExpressionValidator.CssClass += "additional-fields-validator";
            regularExpressionValidator.EnableClientScript = true;

            // insert the containg div
            newDiv.Controls.Add(groupDiv);

            groupDiv.Controls.Add(additionalLabel);
            groupDiv.Controls.Add(additionalField);

            if (field.Required == true)
            {
                groupDiv.Controls.Add(requiredFielldValidator);
            }

            if (!string.IsNullOrEmpty(field.ValidationExpression))
            {
                groupDiv.Controls.Add(regularExpressionValidator);
            }
        }

        /// <summary>
        /// Reloads productParts from its current product XML under the new culture, so the captions
        /// change language while the loaded product stays the same. Clear runs first so the reload
        /// starts from an empty control.
        /// </summary>
        protected override void MasterPage_LanguageChanged(object sender, string language)
        {
            var xmlDoc = productParts.Product;

            productParts.Clear();
            productParts.Culture = PreferenceHelper.GetUserLanguage();
            productParts.LoadXML(xmlDoc);

            base.MasterPage_LanguageChanged(sender, language);
        }

        /// <summary>
        /// Runs on every request after Page_Init, so the query values and _additionalFields are
        /// already set when it runs.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // The page instance is new on each request, so this adds one handler per request for
            // the language change.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            nextButton.Text = Zalrivex.Skyline.Translations.Common.Next;
            SaveOptionsButton.Text = Zalrivex.Skyline.Translations.Website.SaveOptionsToProduct;
            SaveOptionsCheckbox.Text = Zalrivex.Skyline.Translations.Website.SaveJobticket;
            uxLabelQTY.Text = Zalrivex.Skyline.Translations.Website.Quantity;
            UxLabelColourPagesTitle.Text = Zalrivex.Skyline.Translations.Website.PagesWithColour;
            UxLabelMonoPagesTitle.Text = Zalrivex.Skyline.Translations.Website.MonochromePages;
            
            // Hosts and admins always see the save-options controls. Other users see them only
            // when the portal allows libraries and the page is not editing a basket item ("iid" is
            // empty).
            if (Global.IsHost() || Global.IsAdmin())
            {
                SaveOptionsButton.Visible = true;
                SaveOptionsCheckbox.Visible = true;
            }
            else
            {
                var library = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.AllowLibraries", PortalId));
                var editJobTicket = !string.IsNullOrEmpty(Request.QueryString["iid"]);

                if (library && !editJobTicket)
                {
                    SaveOptionsButton.Visible = true;
                    SaveOptionsCheckbox.Visible = true;
                }
                else
                {
                    SaveOptionsButton.Visible = false;
                    SaveOptionsCheckbox.Visible = false;
                }
            }

            // The product id from Page_Init must refer to an existing product; otherwise the user
            // goes to the error page before any document data is read.
            if (!ProductManager.DoesProductExsist(_productId, GetEfContext()))
            {
                Response.Redirect("~/Error/Error.aspx?error=The product selected was not found");
            }
            
            // Page_Load runs after Page_Init, so the "pg" query value replaces any page count
            // placed in hidPages from a basket item.
            hidPages.Value = Request.QueryString["pg"];

            // There are three cases. A document id shows that document's file name and page count.
            // With no document id, both "n" and "pg" are needed, or the user goes to the home
            // page. Otherwise the decoded name is shown as a paper copy.
            if (DocumentId != Guid.Empty)
            {
                addToBasketHeader.DocumentId = DocumentId;

                DocumentEntity document = DocumentManager.GetDocument(DocumentId);
                SelectedDocumentName.Text = document.FileName;
                UxLabelPages.Text = document.NumberOfPages.ToString();
            }
            else if (Request.QueryString["n"] == null || Request.QueryString["pg"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }
            else
            {
                hidName.Value = HttpUtility.UrlDecode(Request.QueryString["n"]);
                // The name is HTML-encoded for the Label because Label.Text is written out without
                // encoding, while the hidden field keeps the plain decoded name for the basket
                // item title.
                SelectedDocumentName.Text = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(Request.QueryString["n"]));
                UxLabelPages.Text = hidPages.Value;
            }

            // The colour/mono page counts appear only for a stored document whose ColourAnalysed
            // is true; with Guid.Empty no row matches, and a null flag counts as false.
            using (var context = new SkylineEntities())
            {
                var document = context.Documents.Where(d => d.DocumentId == DocumentId).FirstOrDefault();
                var colourAnalysed = document != null && (document.ColourAnalysed ?? false);

                if (colourAnalysed)
                {
                    ColourAnalysis.Visible = true;
                    UxLabelColourPages.Text = document.ColourPages.ToString();
                    UxLabelMonoPages.Text = document.MonoPages.ToString();
                }
            }

            Product1.PortalId = PortalId;
            Product1.ProductId = _productId;

            if (templateProduct)
            {
                doSubmit();
            }
        }

        protected void submitButton_Click(object sender, EventArgs e)
        {
            doSubmit();
        }

        /// <summary>
        /// Submit pipeline: the required-checkbox check, the quantity check, the JDF build with the
        /// quantity applied, the merge of element/value2 attributes into the chosen options, the
        /// basket add or edit, setting the custom document options on each basket item, and saving
        /// the additional fields. It ends by redirecting to the basket.
        /// </summary>
        private void doSubmit()
        {
            //check that there are no required fields
            if (!CheckBoxesChecked())
            {
                return;
            }

            //Check that the number of copies is set
            if (NumberOfCopies.Visible)
            {
                // Only the free-entry box is checked: the quantity must not be empty or zero
                // unless this is a template product. For example, "0" raises the quantity alert
                // and stops the submit. The preset drop-down always offers a value, so it is not
                // checked.
                if (!(templateProduct) && (NumberOfCopies.Text == string.Empty))
                {
                    var message = Zalrivex.Skyline.Translations.Website.ValidationSummaryHeader + Environment.NewLine + Zalrivex.Skyline.Translations.Website.Quantity;

                    RadAjaxPanel1.Alert(message);
                    uxLabelRequired.Visible = true;
                    return;
                }

                if (!(templateProduct) && (Convert.ToInt32(NumberOfCopies.Text) == 0))
                {
                    var message = Zalrivex.Skyline.Translations.Website.ValidationSummaryHeader + Environment.NewLine + Zalrivex.Skyline.Translations.Website.Quantity;

                    RadAjaxPanel1.Alert(message);
                    uxLabelRequired.Visible = true;
                    return;
                }
            }

            var quantity = string.Empty;

            if (NumberOfCopies.Visible)
            {
                quantity = NumberOfCopies.Text;
            }
            else
            {
                quantity = UxDropDownQty.SelectedText;
            }
            
            uxLabelRequired.Visible = false;

            //Build the JDF. This is the final JDF that is used for creating the work order.

            string template = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId);

            string productXml = productParts.Order.InnerXml;

            string jdf = Jdf.Manager.GetJDF(productXml, template);

            string generatedProductXml = string.Empty;

            var xmldoc = new XmlDocument();
            xmldoc.LoadXml(jdf);

            // Update the quantity if this product has a preset Quantity
            var node = (XmlElement)xmldoc.SelectSingleNode("/JDF/ResourceLinkPool/ComponentLink[@rRef='OutputComponent']");
            if (node != null)
            {
                node.SetAttribute("Amount", quantity);
                jdf = xmldoc.InnerXml.ToString();
            }

            // The hidden generated XML is only filled in the fresh-product branch of Page_Init; in
            // the edit paths it is empty, so it is generated here from the product record.
            if (string.IsNullOrEmpty(hidGeneratedProductXml.Value))
            {
                var job = ProductManager.Get(_productId);

                if (job != null)
                {
                    generatedProductXml = ProductManager.GenerateProductXmlForPartsControl(job.ProductXml, GetEfContext());
                }
                else
                {
                    Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog("ChooseOptons", "doSubmit", "job is NULL for ProductId " + _productId);

                    Response.Redirect("~/Error/Error.aspx");
                    return;
                }
            }
            else
            {
                generatedProductXml = hidGeneratedProductXml.Value;
            }

            string ctlNames = string.Empty;
            string elementNames = string.Empty;
            string optionValue = string.Empty;
            string value2 = string.Empty;
            string updatedProductXml = string.Empty;

            // parse all the product xml to populate
            try
            {
                var productControlsXml = XDocument.Parse(generatedProductXml);
                var orderControlsXml = XDocument.Parse(productXml);

                // Copies metadata that the option controls don't carry back. For each control in
                // the generated product XML that has an element attribute, the same-named control
                // in the order XML gets that attribute, and each of its options whose value
                // matches gets the value2. Example: control "Paper" with element
                // "CustomDocumentOptions1" and option value "A4" carrying value2 "X" gives the
                // order's Paper control element="CustomDocumentOptions1" and its A4 option
                // value2="X".
                var cultureParts = from cultureElements in productControlsXml.Descendants("control") where cultureElements.Attribute("element") != null select new { ctlNames = cultureElements.Attribute("name"), elementNames = cultureElements.Attribute("element")};

                if (cultureParts.Any())
                {
                    foreach (var cultureInfo in cultureParts)
                    {
                        ctlNames = cultureInfo.ctlNames.Value;
                        elementNames = cultureInfo.elementNames.Value;

                        // Controls with an empty element attribute are left as they are in the
                        // order XML.
                        if (!string.IsNullOrEmpty(elementNames))
                        {
                            // get the updatedDocumentProductXml
                            var oldControlElement = orderControlsXml.Descendants("control").Where(p => p.Attribute("name").Value == ctlNames).FirstOrDefault();

                            if (oldControlElement != null)
                            {
                                var elementAttribute = new XAttribute("element", elementNames);
                                oldControlElement.Add(elementAttribute);
                            }

                            var optionElements = productControlsXml.Descendants("control").Where(gp2 => gp2.Attribute("name").Value == ctlNames).FirstOrDefault().Descendants("option");

                            if (optionElements.Any())
                            {
                                foreach (var optionElement in optionElements)
                                {
                                    // get the value we need to find in the updated master product xml
                                    if (optionElement.Attribute("value") != null)
                                    {
                                        optionValue = optionElement.Attribute("value").Value;

                                    }

                                    // if there is a second value then add it to the product xml
                                    if (optionElement.Attribute("value2") != null)
                                    {
                                        if (optionElement.Attribute("value2").Value != null)
                                        {
                                            value2 = optionElement.Attribute("value2").Value;
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(optionValue))
                                    {
                                        var newOption = oldControlElement.Descendants("option").Where(pn => pn.Attribute("value").Value == optionValue).FirstOrDefault();

                                        var newCultureAttribute = new XAttribute("value2", value2);
                                        newOption.Add(newCultureAttribute);

                                    }
                                }
                            }
                        }
                    }

                    // XDocument.ToString writes the document without an XML declaration; this
                    // merged text is what is stored on the basket item and queried below for the
                    // custom document options.
                    updatedProductXml = orderControlsXml.ToString();
                }
                else
                {
                    // When no control is tagged with an element, the order XML is stored
                    // unchanged.
                    updatedProductXml = productXml;
                }

            }
            catch (Exception ex)
            {
                var mex = ex.Message;
                Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog("ChooseOptions.aspx.cs", "doSubmit", "Error = " + mex);
                Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog("ChooseOptions.aspx.cs", "doSubmit", "productXml = " + productXml);
                Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog("ChooseOptions.aspx.cs", "doSubmit", "generatedProductXml = " + generatedProductXml);
                Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog("ChooseOptions.aspx.cs", "doSubmit", "updatedProductXml = " + updatedProductXml);
                Response.Redirect("~/Error/Error.aspx?error=" + global::Zalrivex.Skyline.Translations.Website.ProductOptionsHaveChanged);
            }


            // Add to the basket
            var basketItemIds = new List<Guid>();
            var newBasketId = Guid.Empty;

            // Editing replaces the existing basket item through BasketManager.EditBasketItem, and
            // the id it returns is the one updated below.
            if (EditingBasketItem)
            {
                // EDIT
                newBasketId = BasketManager.EditBasketItem(editingBasketItemId, jdf, updatedProductXml, CurrentUserGuid);

                basketItemIds.Add(newBasketId);
            }
            else
            {

                // Paper copy: the title and page count come from the hidden fields, and int.Parse
                // needs hidPages to hold a number, which Page_Load copies from "pg".
                if (documentId == Guid.Empty)
                {
                    var documentTitle = hidName.Value;
                    var pageCount = int.Parse(hidPages.Value);

                    newBasketId = BasketManager.AddItem(GetEfContext(), CurrentUserGuid, DocumentId, _productId, jdf, updatedProductXml, true, PortalId, documentTitle, pageCount, false);

                    basketItemIds.Add(newBasketId);
                }
                else
                {

                    var document = DocumentManager.GetDocument(documentId);
                    // The document's LibraryId must have a value here, because .Value is read
                    // without a check.
                    var library = LibraryManager.GetLibrary(document.LibraryId.Value);


                    bool libraryBelongsToUser = library.OwnerId == CurrentUserGuid;
                    bool isOnBehalfOfUser = false;

                    if (document.UploadedBy.Equals(CurrentUserGuid) | libraryBelongsToUser | Global.IsHost() | Global.IsAdmin() | Global.IsManager() | Global.IsStaff() && SaveOptionsCheckbox.Checked)
                    {
                        isOnBehalfOfUser = true;
                    }
                    
                    // With queued orders, one basket item is added for each of this user's queued
                    // documents, all with the same JDF and options but with each document's own
                    // page count. The user is then taken off the queue so the same documents
                    // aren't added again.
                    if (Global.UserHasQueuedOrders(Global.UserId()))
                    {
                        foreach (var order in Global.QueuedOrders)
                        {
                            if (order.UserId != Global.UserId())
                            {
                                continue;
                            }

                            var d = DocumentManager.GetDocument(order.DocumentId);

                            newBasketId = BasketManager.AddItem(GetEfContext(), CurrentUserGuid, d.DocumentId, _productId, jdf, updatedProductXml, false, PortalId, String.Empty, d.NumberOfPages.Value, isOnBehalfOfUser);

                            basketItemIds.Add(newBasketId);
                        }

                        Global.RemoveUserFromOrderQueue(Global.UserId());
                    }
                    else
                    {
                        var pageCount = (DocumentManager.GetDocument(DocumentId).NumberOfPages).Value;

                        newBasketId = BasketManager.AddItem(GetEfContext(), CurrentUserGuid, DocumentId, _productId, jdf, updatedProductXml, false, PortalId, String.Empty, pageCount, isOnBehalfOfUser);

                        basketItemIds.Add(newBasketId);
                    }
                }
            }

            Guid? portalId = PortalId;

            // When formscreator.usedefault is "true", the element titles are read with a null
            // portal id instead of the current portal.
            if (ConfigHelper.GetConfig(Global.GlobalConfigs, "formscreator.usedefault", PortalId).ToLower() == "true")
            {
                portalId = null;
            }

            var productControlsElementXml = XDocument.Parse(updatedProductXml);

            var productElementTitles = GetEfContext().ProductElementTitles.Where(pet => pet.PortalId == portalId);

            // This query is deferred, so it runs against the database each time it is used in the
            // loop below.
            var cultureElemements = from cultureElements in productElementTitles
                                    select new { type = cultureElements.ElementType, title = cultureElements.Title };
            // only get the top six levels... Can be changed

            using (var sqlContext = new SkylineEntities())
            {
                var basketItemsLen = basketItemIds.Count();

                foreach (var basketItemId in basketItemIds)
                {

                    var basketItem = sqlContext.BasketItems.Where(bi => bi.ItemId == basketItemId).FirstOrDefault();

                    // For slots 1 to 6, the selected option of the control tagged
                    // "CustomDocumentOptions"+i is copied into the matching CustomDocumentOption
                    // column. Its value2 is used when an option is selected. The column is set to
                    // null when the options element has no selection. It is left untouched when no
                    // such control exists.
                    for (int i = 1; i < 7; i++)
                    {
                        var customDocOption = "CustomDocumentOptions" + i;
                        // The projection returns the type itself, so cdtValue is either
                        // customDocOption (when the portal has a title row of that type) or null,
                        // and null makes the XPath look for element='' .
                        var cdtValue = cultureElemements.Where(cdt => cdt.type == customDocOption).Select(cdt => cdt.type).FirstOrDefault();

                        var targetName = "//control[@element='" + cdtValue + "']/options";

                        var isElement = productControlsElementXml.XPathSelectElement(targetName);

                        if (isElement != null)
                        {
                            var singleOptionValue = string.Empty;

                            if (isElement.Attribute("selected") != null)
                            {
                                singleOptionValue = isElement.Attribute("selected").Value;
                            }

                            if (!string.IsNullOrEmpty(singleOptionValue))
                            {
                                targetName = "//control[@element='" + cdtValue + "']/options/option[@value='" + singleOptionValue + "']";

                                var singleOption = productControlsElementXml.XPathSelectElement(targetName);

                                if (singleOption != null)
                                {
                                    value2 = singleOption.Attribute("value2").Value;

                                    if (basketItem != null)
                                    {
                                        switch (i)
                                        {
                                            case 1:
                                                basketItem.CustomDocumentOption1 = value2;
                                                break;
                                            case 2:
                                                basketItem.CustomDocumentOption2 = value2;
                                                break;
                                            case 3:
                                                basketItem.CustomDocumentOption3 = value2;
                                                break;
                                            case 4:
                                                basketItem.CustomDocumentOption4 = value2;
                                                break;
                                            case 5:
                                                basketItem.CustomDocumentOption5 = value2;
                                                break;
                                            case 6:
                                                basketItem.CustomDocumentOption6 = value2;
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                switch (i)
                                {
                                    case 1:
                                        basketItem.CustomDocumentOption1 = null;
                                        break;
                                    case 2:
                                        basketItem.CustomDocumentOption2 = null;
                                        break;
                                    case 3:
                                        basketItem.CustomDocumentOption3 = null;
                                        break;
                                    case 4:
                                        basketItem.CustomDocumentOption4 = null;
                                        break;
                                    case 5:
                                        basketItem.CustomDocumentOption5 = null;
                                        break;
                                    case 6:
                                        basketItem.CustomDocumentOption6 = null;
                                        break;
                                }
                            }
                        }
                    }


                    // Additional fields are saved once per basket item, in their own context and
                    // with their own SaveChanges, so each queued-order item gets a copy of the
                    // same values.
                    SaveAddtionalFields(basketItemId, _additionalFields);
                }

                // A single SaveChanges writes the custom document option changes for all the
                // basket items updated in the loop.
                sqlContext.SaveChanges();
            }

            Response.Redirect("basket.aspx");
        }

        /// <summary>
        /// Reads each field's current control value and upserts it twice: against the basket item
        /// (matched by BasketId and ControlId) and against the document (matched by ControlId for
        /// DocumentId). Both tables are read into memory first, and the new values are written with
        /// one SaveChanges at the end.
        /// </summary>
        private void SaveAddtionalFields(Guid basketItemId, List<Zalrivex.Skyline.DatabaseLayer.HelperClasses.AdditionalFields> additionalFieldsList)
        {
            using (var context = new SkylineEntities())
            {
                var documentAdditionalFields = context.DocumentAdditionalFields.Where(dafs => dafs.DocumentId == DocumentId).ToList();
                var basketItemAdditionalFields = context.BasketItemAdditionalFields.Where(biafs => biafs.BasketId == basketItemId).ToList();

                var fieldsCount = additionalFieldsList.Count;
                var fieldsCountBasket = basketItemAdditionalFields.Count();

                var autFieldControlIds = new List<int>();

                // generate a list of fields
                foreach (var field in additionalFieldsList)
                {
                    string additionalFieldValue = null;

                    // The same ControlType strings as in CreateAdditionalFields pick the reader.
                    // Textbox and multiline share one because both are RadTextBox controls, and an
                    // unmatched type leaves the value null.
                    switch (field.ControlType)
                    {
                        case "textbox":
                        case "multiline":
                            {
                                additionalFieldValue = GetTextBoxValue(field);
                                break;
                            }
                        
                        case "numeric":
                            {
                                additionalFieldValue = GetNumericTextValue(field);
                                break;
                            }
                        case "MaskedTextBox":
                            {
                                additionalFieldValue = GetMaskedTextBoxValue(field);
                                break;
                            }
                        case "checkbox":
                            {
                                additionalFieldValue = GetCheckBoxValue(field);
                                break;
                            }
                        case "dropdown":
                            {
                                additionalFieldValue = GetDropDownValue(field);
                                break;
                            }

                        case "date":
                            {
                                additionalFieldValue = GetDateValue(field);
                                break;
                            }
                    }

                    if (additionalFieldValue != null)
                    {
                        // Values longer than 1024 characters are cut to 1020 characters plus
                        // "...". For example, a 1500-character note is stored as 1023 characters.
                        if (additionalFieldValue.Length > 1024)
                        {
                            additionalFieldValue = additionalFieldValue.Substring(0, 1020) + "...";
                        }
                    }

                    var additionalFieldName = field.Label;
                    var controlId = field.ControlId;

                    autFieldControlIds.Add(controlId);

                    var aditionalFieldId = field.AdditionalFieldId;
                    bool newField = false;

                    // Update the basketItemAdditionalFields table
                    var biaf = basketItemAdditionalFields.Where(item => item.BasketId == basketItemId && item.ControlId == controlId).FirstOrDefault();
                    if (biaf == null)
                    {
                        biaf = new BasketItemAdditionalField();
                        biaf.ID = Guid.NewGuid();
                        newField = true;
                    }
                    biaf.AdditionalFieldId = aditionalFieldId;
                    biaf.AdditionalFieldName = additionalFieldName;
                    biaf.AdditionalFieldValue = additionalFieldValue;
                    biaf.BasketId = basketItemId;
                    biaf.ControlId = controlId;
                    if (newField)
                    {
                        context.BasketItemAdditionalFields.Add(biaf);
                    }



                    newField = false;

                    //Update the DocumentAdditionalFileds
                    var daf = documentAdditionalFields.Where(item => item.ControlId == controlId).FirstOrDefault();
                    if (daf == null)
                    {
                        daf = new DocumentAdditionalField();
                        daf.ID = Guid.NewGuid();
                        newField = true;
                    }

                    daf.AdditionalFieldName = additionalFieldName;
                    daf.AdditionalFieldValue = additionalFieldValue;
                    daf.AdditionalFieldId = aditionalFieldId;
                    daf.DocumentId = documentId;
                    daf.ControlId = controlId;
                    if (newField)
                    {
                        context.DocumentAdditionalFields.Add(daf);
                    }
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the picker by the ID AddDatePicker gave it and returns the date in the "u" pattern
        /// (yyyy-MM-dd HH:mm:ssZ). The "u" format does not convert the time zone. Null is returned
        /// when the control can't be found or no date is chosen.
        /// </summary>
        private string GetDateValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var additionalField = (RadDatePicker)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    if (additionalField.SelectedDate != null)
                    {
                        DateTime dateTime = (DateTime)additionalField.SelectedDate;
                        string dbDateString = dateTime.ToString("u");
                        return dbDateString;
                    }
                }
            }
            return null;
        }




        /// <summary>
        /// Marks every given basket-item field row for deletion in the caller's context; nothing is
        /// deleted until that context's SaveChanges runs, and an empty list does nothing.
        /// </summary>
        private void ResetBasketAdditionalFields(List<BasketItemAdditionalField> basketItemAdditionalFields, SkylineEntities context)
        {
            if (basketItemAdditionalFields.Any())
            {
                foreach (var baskteItemAdditionalField in basketItemAdditionalFields)
                {
                    context.BasketItemAdditionalFields.Remove(baskteItemAdditionalField);
                }
            }
        }

        /// <summary>
        /// Same as ResetBasketAdditionalFields but for document field rows, with the same rule that
        /// the caller's SaveChanges does the actual delete.
        /// </summary>
        private void ResetDocumentAdditionalFields(List<DocumentAdditionalField> documentAdditionalFields, SkylineEntities context)
        {
            if (documentAdditionalFields.Any())
            {
                foreach (var documentAdditionalField in documentAdditionalFields)
                {
                    context.DocumentAdditionalFields.Remove(documentAdditionalField);
                }
            }
        }

        

        /// <summary>
        /// All the Get*Value readers search from the page for the placeholder and then inside it
        /// for "AdditionalField"+ControlId, the ID the Add* builders set. They return null when
        /// either control is missing.
        /// </summary>
        private string GetTextBoxValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var additionalField = (RadTextBox)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    return additionalField.Text;
                }
            }
            return null;
        }

        private string GetNumericTextValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var additionalField = (RadNumericTextBox)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    return additionalField.Text;
                }
            }
            return null;
        }

        /// <summary>
        /// IncludeMask picks the stored form. For example, with mask "(###) ###" and typed 123456,
        /// Text gives "123456" and TextWithLiterals gives "(123) 456".
        /// </summary>
        private string GetMaskedTextBoxValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var additionalField = (RadMaskedTextBox)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    if (field.IncludeMask == true)
                    {
                        return additionalField.TextWithLiterals;
                    }
                    else
                    {
                        return additionalField.Text;
                    }
                    
                }
            }
            return null;
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", which AddCheckBox turns back into a checked state
        /// on reload.
        /// </summary>
        private string GetCheckBoxValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var additionalField = (CheckBox)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    return additionalField.Checked.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the error text for a required checkbox that is unchecked and shows its
        /// RequiredLabel; it returns an empty string, and hides the label, for a field that is not
        /// required or a box that is ticked. An empty ErrorMessage becomes "*".
        /// </summary>
        private string CheckBoxChecked(DatabaseLayer.HelperClasses.AdditionalFields field)
        {

            // First Cet the label
            var controlName = "RequiredLabel" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);
            if (placeholder != null)
            {
                var label = (RadLabel)placeholder.FindControlRecursive(controlName);

                if (label != null)
                {
                    if (field.Required != true)
                    {
                        label.Visible = false;
                        return string.Empty;
                    }
                }

                controlName = "AdditionalField" + field.ControlId;
                var additionalField = (CheckBox)placeholder.FindControlRecursive(controlName);
                if (additionalField != null)
                {
                    if (!additionalField.Checked)
                    {
                        label.Text = string.IsNullOrEmpty(field.ErrorMessage) ? "*" : field.ErrorMessage;
                        label.Visible = true;
                        return (string.IsNullOrEmpty(field.ErrorMessage) ? "*" : field.ErrorMessage) + Environment.NewLine;
                    }
                    else
                    {
                        label.Visible = false;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only checkboxes are checked here, because the other field types have ASP.NET validators.
        /// All messages are collected into one alert. For example, two unchecked required boxes
        /// with no message give the header followed by "*" on two lines, and the result false stops
        /// doSubmit.
        /// </summary>
        private bool CheckBoxesChecked()
        {
            var errors = string.Empty;
            
            foreach (var field in _additionalFields)
            {
                var controlType = field.ControlType;

                switch (controlType)
                {
                    case "checkbox":
                        {
                            errors += CheckBoxChecked(field);
                            break;
                        }
                }
            }

            //Show Error
            if (!string.IsNullOrEmpty(errors))
            {
                var message = Zalrivex.Skyline.Translations.Website.ValidationSummaryHeader + Environment.NewLine + errors;

                RadAjaxPanel1.Alert(message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the selected item's text, which AddDropDown matches by text on reload; the blank
        /// first item selected gives an empty string.
        /// </summary>
        private string GetDropDownValue(DatabaseLayer.HelperClasses.AdditionalFields field)
        {
            var controlName = "AdditionalField" + field.ControlId;
            var placeholderID = PlaceholderAdditionalFields.ID;
            var placeholder = (PlaceHolder)this.Page.FindControlRecursive(placeholderID);

            if (placeholder != null)
            {
                var additionalField = (RadDropDownList)placeholder.FindControlRecursive(controlName);

                if (additionalField != null)
                {
                    foreach (DropDownListItem item in additionalField.Items)
                    {
                        var text = item.Text;
                        var value = item.Selected;
                    }

                    return additionalField.SelectedText;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the back link with the same query values the page was opened with.
        /// "returnlibrary" chooses libraries.aspx, otherwise ChooseDocumentType.aspx. A document
        /// sends did, pg and iid, for example "?did=&lt;id&gt;&amp;pg=12&amp;iid=", and a paper
        /// copy sends pc=y, pg, n and iid.
        /// </summary>
        protected void backHyperLink_Click(object sender, EventArgs e)
        {
            var editGuid = string.Empty;

            if (Request.QueryString["iid"] != null && Request.QueryString["iid"] != string.Empty)
            {
                editGuid = Request.QueryString["iid"];
            }

            var returnTo = Request.QueryString["returnlibrary"] != null ? "libraries.aspx" : "ChooseDocumentType.aspx";

            // from paper copy
            if (DocumentId != Guid.Empty)
            {
                returnTo += string.Format("?did={0}&pg={1}&iid={2}", DocumentId, PaperCopyPages, editGuid);
            }
            else
            {
                returnTo += "?pc=y";
                returnTo += "&pg=" + PaperCopyPages;
                returnTo += "&n=" + PaperCopyName + "&iid=" + editGuid;
            }

            Response.Redirect(returnTo);
        }

        /// <summary>
        /// When the save checkbox is ticked, the current option selections are saved as the
        /// document's job ticket for this product and the additional-field values are saved with
        /// Guid.Empty as the basket id. The redirect to libraries happens either way.
        /// </summary>
        protected void SaveOptionsButton_Click(object sender, EventArgs e)
        {
            if (SaveOptionsCheckbox.Checked)
            {
                var jobTicketXml = productParts.Order.InnerXml;
                BasketManager.SaveProductXmlWithDocument(documentId, jobTicketXml, _productId);

                SaveAddtionalFields(Guid.Empty, _additionalFields);
            }

            Response.Redirect("libraries.aspx");
        }
        
        #region Properties

        /// <summary>
        /// Typed accessors that cast the context's profile, the application instance and the master
        /// page to this site's types.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return ((ProfileCommon)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        /// <summary>
        /// Page_Load subscribes to LanguageHasChanged through this typed Master.
        /// </summary>
        public new MasterPage Master
        {
            get { return ((MasterPage)(base.Master)); }
        }

        #endregion
    }
}
