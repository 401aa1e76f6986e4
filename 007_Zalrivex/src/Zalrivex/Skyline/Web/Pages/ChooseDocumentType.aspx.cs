/*
 * Lets the user pick a product for a document before choosing its options. On the first load it
 * applies the basket rule, checks delivery setup and shows previews of the user's queued orders.
 * It then takes one of two entry paths: an uploaded document named by "did", or a library item
 * described by "pc", "n" and "pg"; any other request goes back to the home page. The chosen path
 * fills hidden fields (hidID, hidName, hidPages, hidZipFile) that survive postbacks and later
 * decide which ChooseOptions URL is built. Product categories fill a tab strip whose selection
 * filters Products1, and a single product with no categories skips the choice entirely.
 */
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.PdfHelper;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using eWorld.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ChooseDocumentType : BasePage
    {

        /// <summary>
        /// Runs setup in a set order: the basket rule can redirect before anything else, event
        /// wiring happens on every request, and all display setup runs only on the first GET.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {

            base.Page_Load(sender, e);

            // When the basket already holds a blocking item, the user is sent to the basket;
            // Response.Redirect ends the request here, so nothing below runs.
            if (CheckOneDocumentOnly(GetEfContext()))
            {
                Response.Redirect("~/Basket.aspx?message=Please complete this order before ordering another document");
            }

            int numberOfCategories = 0;

            // Handlers attached in code are not kept between requests, so this must run on
            // postbacks too, or the product control's proceed event would find no listener.
            Products1.ProdProceed += new Products.OnProdProceed(Products1_ProdProceed);

            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            // Postbacks skip this block and rely on view state and the hidden fields written here.
            if (!Page.IsPostBack)
            {

                uxLabelDocName.Text = Website.DocumentName + ": ";
                UxLabelDocPages.Text = Website.Pages + ": ";

                PagesValidator.ErrorMessage = Translations.Common.NotValidNumberOfPages;

                UxLabelColourPagesTitle.Text = Website.PagesWithColour;
                UxLabelMonoPagesTitle.Text = Website.MonochromePages;

                string documentDirectory = ConfigHelper.GetConfigString("document.directory", null, GetEfContext());

                DeliveryTemplateEntity selectedDeliveryTemplateEntity = DeliveryTemplateManager.Selected(PortalId);
                DeliveryTypeEntity selectedDeliveryTypeEntity = DeliveryTypeManager.Selected(PortalId);

                // && binds tighter than ||, so this reads: no delivery template, or no delivery
                // type while CheckOut.ShowDeliveryTypePage is on. For example a saved template and
                // a missing type with the setting false lets the page continue.
                if (selectedDeliveryTemplateEntity.IsNew || selectedDeliveryTypeEntity.IsNew && Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.ShowDeliveryTypePage", PortalId)))
                {
                    Products1.Visible = false;
                    SystemNotSetUpMessage.Visible = true;
                    return;
                }
                SystemNotSetUpMessage.Visible = false;
                Products1.Visible = true;

                // Sets the PDF helper's DLL folder to the mapped ~/Lib path before the document
                // work below.
                PdfHelper.Common.DllDirectory(Server.MapPath("~/Lib"));

                bool userHasQueuedOrders = Global.UserHasQueuedOrders(Global.UserId());

                if (userHasQueuedOrders)
                {
                    List<string> queuedOrderFileNames = new List<string>();

                    SkylineEntities efContext = GetEfContext();
                    // Entries are filtered to the current user's id, and each match adds one image
                    // path to the rotator list in queue order.
                    foreach (Zalrivex.Skyline.Objects.Order queue in Global.QueuedOrders)
                    {
                        if (queue.UserId == Global.UserId())
                        {
                            var document = efContext.Documents.Where(d => d.DocumentId == queue.DocumentId).FirstOrDefault();

                            var lowerExtension = document.FinalExtension;
                            var docId = document.DocumentId.ToString();
                            var pgs = document.NumberOfPages ?? 0;

                            string imageLocation;
                            // Zip uploads get a fixed icon; any other document shows its first
                            // page image, Documents/{id}/00001.jpg, or a placeholder when that
                            // file is missing on disk.
                            if (lowerExtension == ".zip")
                            {
                                imageLocation = @"Images/zipbig.gif";
                            }
                            else
                            {
                                string userDocumentLocation = "Documents/" + queue.DocumentId.ToString() + "/00001.jpg";

                                string doc0001 = Server.MapPath("~/" + userDocumentLocation);
                                if (!File.Exists(doc0001))
                                {
                                    userDocumentLocation = "Images/document-missing.png";
                                }

                                imageLocation = userDocumentLocation;

                                // The source PDF is looked for at
                                // {document.directory}/{id}/{id}.pdf, so for id g under folder X
                                // the path is X/g/g.pdf.
                                var docFolder = Path.Combine(documentDirectory, queue.DocumentId.ToString());
                                var origPdf = Path.Combine(docFolder, queue.DocumentId.ToString() + ".pdf");
                                try
                                {
                                    DocumentManager.GetColourAnalysis(origPdf, docId, PortalId);
                                }
                                catch (Exception ex)
                                {
                                    // Four log lines record the exception and its inputs before
                                    // the redirect, which ends the request, so later queued orders
                                    // are not processed.
                                    Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", ex.ToString());
                                    Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "pdfFilename = " + origPdf);
                                    Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "docId = " + docId);
                                    Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "PortalId = " + PortalId);

                                    Response.Redirect("~/Error/Error.aspx?error=The document colour analysis service is currently experiencing high demand. Please resubmit your order");
                                }
                            }
                            queuedOrderFileNames.Add(imageLocation);
                        }
                    }

                    // Bound only when the user has queued orders; otherwise the rotator stays
                    // hidden and the simple preview shows instead.
                    RadRotator1.DataSource = queuedOrderFileNames;
                    RadRotator1.DataBind();
                }

                UxRotatorPreview.Visible = userHasQueuedOrders;
                UxSimplePreview.Visible = !userHasQueuedOrders;

                // Stored before ReOrderingDocument runs, because that method parses this value as
                // the page count.
                hidPages.Value = Request.QueryString["pg"];

                string documentID = Request.QueryString["did"];
                // An uploaded document id takes priority over the library parameters; the id must
                // be a valid GUID or new Guid throws.
                if (!string.IsNullOrEmpty(documentID))
                {
                    //If we are already ordering this document then we dont need to go any further..                    

                    thumbNail.ImageUrl = "/Thumbnail.aspx?docid=" + documentID;
                    // Clicking the thumbnail calls the client-side ShowPreview function with the
                    // same id.
                    thumbNail.Attributes.Add("onclick",
                                             "ShowPreview('" + documentID + "')");
                    thumbNail.Attributes["style"] = "cursor: hand;";

                    //Check we are not submitting another order for this document.. 

                    ReOrderingDocument(new Guid(documentID));
                    // ReOrderingDocument just above may already have redirected to the basket, so
                    // these fields are only set when the request goes on to a product choice.
                    hidID.Value = documentID;
                    addToBasketHeader.DocumentId = new Guid(documentID);
                    DocumentEntity documentEntity = DocumentManager.GetDocument(new Guid(documentID));
                    SelectedDocumentName.Text = documentEntity.FileName.ToString();

                    bool zipFile = false;

                    // The extension is lower-cased so .ZIP also counts; the flag is kept in
                    // hidZipFile so the tab-click postback can pass it to the product control
                    // again.
                    if (documentEntity.FinalExtension.ToLower() == ".zip")
                    {
                        zipFile = true;
                        hidZipFile.Value = "true";
                    }

                    // Non-zip documents show a fixed page count and colour analysis; zip documents
                    // instead get an editable page box and a save button.
                    if (!zipFile)
                    {
                        UxLabelPages.Text = documentEntity.NumberOfPages.ToString();
                        UxLabelPages.Visible = true;
                        UxTextBoxPages.Visible = false;
                        UxPagesSave.Visible = false;

                        var docFolder = Path.Combine(documentDirectory, documentID);
                        var origPdf = Path.Combine(docFolder, documentID + ".pdf");

                        //Colour analysis.. 
                        try
                        {
                            DocumentManager.GetColourAnalysis(origPdf, documentID, PortalId);
                        }
                        catch (Exception ex)
                        {
                            Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", ex.ToString());
                            Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "pdfFilename = " + origPdf);
                            Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "documentId = " + documentID);
                            Logging.ErrorLog("ChooseDocumentType", "GetColourAnalysis", "PortalId = " + PortalId);

                            Response.Redirect("~/Error/Error.aspx?error=The document colour analysis service is currently experiencing high demand. Please resubmit your order");
                        }

                        // Runs after the analysis call, so the labels show the colour and mono
                        // counts as stored on the document row at that point.
                        SetColourAnalysisValues(documentID);
                    }
                    else
                    {
                        UxTextBoxPages.Value = documentEntity.NumberOfPages;
                        UxTextBoxPages.Visible = true;
                        UxLabelPages.Visible = false;
                        UxPagesSave.Visible = true;
                    }
                }
                else if (Request.QueryString["pc"] != null)
                {
                    // From library
                    if (Request.QueryString["pc"] == "y")
                    {
                        // The library path needs both a name and a page count; if either is
                        // missing the user is sent home.
                        if (Request.QueryString["n"] == null || Request.QueryString["pg"] == null)
                        {
                            Response.Redirect("~/Default.aspx");
                        }
                        else
                        {
                            // hidName keeps the raw name for URL building later, while the label
                            // gets an HTML-encoded copy because the name comes straight from the
                            // query string.
                            hidName.Value = Request.QueryString["n"];
                            SelectedDocumentName.Text = HttpUtility.HtmlEncode(Request.QueryString["n"]);
                            UxLabelPages.Text = hidPages.Value;

                            UxTextBoxPages.Visible = false;
                            UxPagesSave.Visible = false;
                            thumbNail.ImageUrl = Page.ResolveClientUrl("~/images/paper-stack.png");
                        }
                        // An empty hidID is what marks the library path for the proceed handler
                        // and the single-product redirect.
                        hidID.Value = string.Empty;
                    }
                    else
                        Response.Redirect("~/Default.aspx");
                }
                else
                {
                    // No doc id specified and not from basket.. no point in going.. 
                    Response.Redirect("~/Default.aspx");
                }

                // The same flag goes to the uncategorised-products check and to the product
                // control.
                bool global = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

                //load tabstrip of product catagories
                var categories = ProductHelper.GetProductCategories(PortalId, GetEfContext());

                numberOfCategories = categories.Count();

                // With no categories the strip stays empty and no tab is added, so the category
                // filter below is not set from a tab.
                if (numberOfCategories > 0)
                {
                    UxTabStrip.DataTextField = "CategoryName";
                    UxTabStrip.DataValueField = "ProductCategoryId";
                    UxTabStrip.DataSource = categories;
                    UxTabStrip.DataBind();

                    bool anyProducts = ProductHelper.AnyProductsNotInCategory(PortalId, global, GetEfContext());

                    if (anyProducts)
                    {
                        // Products without a category get their own first tab, selected by
                        // default; its null value fails Guid.TryParse below, so the control gets
                        // no category.
                        RadTab tab1 = new RadTab
                        {
                            Text = Website.NoCategory,
                            Value = null
                        };
                        UxTabStrip.Tabs.Insert(0, tab1);
                        tab1.Selected = true;
                    }
                }

                string alignment = ConfigHelper.GetConfigString("ProductGrouping.TabAlign", PortalId, GetEfContext());
                // The setting must match a TabStripAlign member name exactly, including case, or
                // Enum.Parse throws.
                if (!string.IsNullOrEmpty(alignment))
                    UxTabStrip.Align = (TabStripAlign)Enum.Parse(typeof(TabStripAlign), alignment);

                if (UxTabStrip.SelectedTab != null)
                {
                    var categoryFilter = UxTabStrip.SelectedTab.Value;
                    Guid categoryGuid;
                    if (Guid.TryParse(categoryFilter, out categoryGuid))
                        Products1.ProductCategory = categoryGuid;
                }

                Products1.isZipFile = hidZipFile.Value == "true";
                // Convert.ToInt32 returns 0 when pg is missing and throws on a non-numeric value.
                Products1.PageCount = Convert.ToInt32(Request.QueryString["pg"]);
                Products1.PortalID = PortalId;
                Products1.Global = global;
                Products1.ShowAll = false;
                Products1.BindProducts();

                // When the product control reports a single product and there are no category
                // tabs, there is nothing to choose, so the page goes straight to options; on the
                // library path hidID is empty, leaving did with no value.
                if (Products1.OnlyOneProduct && numberOfCategories == 0)
                {
                    var url = "~/ChooseOptions.aspx?pid=" +
                                                    Products1.SingleProductId + "&n=" +
                                                    HttpUtility.UrlEncode(hidName.Value) + "&pg=" +
                                                    hidPages.Value +
                                                    "&returnlibrary=1";
                    url += "&did=" + hidID.Value;

                    Response.Redirect(url);
                }

            }
        }

        /// <summary>
        /// Finds the user's basket for this portal and loads its items. With
        /// Ordering.OneDocumentOnly set to true in any letter case, any item blocks a new order;
        /// otherwise only items that already have an OrderDetailId do. For example two items with
        /// null OrderDetailId block only under that setting.
        /// </summary>
        bool CheckOneDocumentOnly(SkylineEntities context)
        {
            var id = context.Baskets.Where(b => b.PortalId == PortalId && b.UserId == CurrentUserGuid).Select(b => b.BasketId).FirstOrDefault();
            List<BasketItem> items = context.BasketItems.Where(bi => bi.BasketId == id).ToList();

            string oneDocumentOnly = ConfigHelper.GetConfigString("Ordering.OneDocumentOnly", PortalId, context);
            if (!string.IsNullOrEmpty(oneDocumentOnly) && oneDocumentOnly.ToLower() == "true")
            {
                return items.Any();
            }
            else
            {
                return items.Any(i => i.OrderDetailId != null);
            }
        }

        /// <summary>
        /// Deletes every file directly in previewPath, leaving subfolders alone, and returns true.
        /// Any exception, such as a missing folder or a locked file, returns false, and files
        /// already deleted stay deleted.
        /// </summary>
        bool DeleteAllPreviews(string previewPath)
        {
            var d = new DirectoryInfo(previewPath);

            try
            {
                foreach (var file in d.EnumerateFiles())
                {
                    file.Delete();
                }

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Skipped when ChangeProduct=true, where the same document is kept and another product is
        /// picked. Otherwise a document that already carries order information is added to the
        /// basket again with its saved product and product XML, turned into JDF through the
        /// portal's Jdf.Template, and the user is sent to the basket. hidPages must already hold a
        /// numeric page count or int.Parse throws.
        /// </summary>
        private void ReOrderingDocument(Guid documentId)
        {
            if (Request.QueryString["ChangeProduct"] == "true")
            {
                //..They are just amending the product they already have
                return;
            }
            // This is another order/Copy, so grab what we had before.. 
            var existingDocument = DocumentManager.GetDocument(documentId);
            if (existingDocument.OrderInformationPresent)
            {
                int pgs = int.Parse(hidPages.Value);
                string template = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId);

                string jdfxml = Jdf.Manager.GetJDF(existingDocument.ProductXml, template);

                // Multi add..
                BasketManager.AddItem(GetEfContext(), CurrentUserGuid, documentId, (Guid)existingDocument.ProductId, jdfxml, existingDocument.ProductXml, false, PortalId, existingDocument.FileName, pgs, false);

                Response.Redirect("basket.aspx");
            }
        }

        /// <summary>
        /// Raised by the product control when a product is picked. An empty hidID means the library
        /// path, which passes the URL-encoded name and the pages; otherwise the document id and the
        /// pages are passed.
        /// </summary>
        private void Products1_ProdProceed(object sender, Guid ProductID)
        {
            if (hidID.Value == string.Empty)
            {
                // From Library
                Response.Redirect("~/ChooseOptions.aspx?pid=" +
                    ProductID + "&n=" +
                                                HttpUtility.UrlEncode(hidName.Value) + "&pg=" +
                                                hidPages.Value);
            }
            else
            {
                Response.Redirect("~/ChooseOptions.aspx?pid=" +
                                ProductID + "&did=" +
                                hidID.Value + "&pg=" +
                                hidPages.Value);
            }
        }

        /// <summary>
        /// Rebinds the product list for the clicked category on postback, reading the zip flag back
        /// from hidZipFile because the Page_Load setup does not run on postbacks. The category is
        /// only changed when the tab value parses as a GUID.
        /// </summary>
        protected void UxTabStrip_TabClick(object sender, RadTabStripEventArgs e)
        {
            var categoryFilter = UxTabStrip.SelectedTab.Value;
            Guid categoryGuid;
            if (Guid.TryParse(categoryFilter, out categoryGuid))
                Products1.ProductCategory = categoryGuid;

            Products1.isZipFile = hidZipFile.Value == "true";
            Products1.PageCount = Convert.ToInt32(Request.QueryString["pg"]);
            Products1.PortalID = PortalId;

            bool global = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
            Products1.Global = global;

            Products1.BindProducts();
        }

        /// <summary>
        /// Saves an edited page count for an uploaded document. A blank box counts as 0, and
        /// Convert.ToInt32 rounds halves to the nearest even number, so 2.5 becomes 2 and 3.5
        /// becomes 4. Nothing is saved when did is missing or is not a GUID.
        /// </summary>
        protected void UxTextBoxPages_TextChanged(object sender, EventArgs e)
        {
            var dbcontext = GetEfContext();

            var documentId = Request.QueryString["did"];

            double value = UxTextBoxPages.Value ?? 0;

            Guid docGuid;
            if (Guid.TryParse(documentId, out docGuid))
                DocumentManager.UpdatePageCount(Convert.ToInt32(value), docGuid, dbcontext);
        }

        /// <summary>
        /// Reads the stored colour results through its own context, which is disposed at the end. A
        /// missing row leaves the panel hidden and both counts at 0, and null fields on a found row
        /// fall back the same way.
        /// </summary>
        void SetColourAnalysisValues(string documentId)
        {
            using (SkylineEntities context = new SkylineEntities())
            {
                bool colourAnalysed = false;
                int colourPages = 0;
                int monoPages = 0;

                Guid documentGuid = new Guid(documentId);
                var doc = context.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
                if (doc != null)
                {
                    colourAnalysed = doc.ColourAnalysed ?? false;
                    colourPages = doc.ColourPages ?? 0;
                    monoPages = doc.MonoPages ?? 0;
                }
                ColourAnalysis.Visible = colourAnalysed;
                UxLabelColourPages.Text = colourPages.ToString();
                UxLabelMonoPages.Text = monoPages.ToString();
            }
        }

        /// <summary>
        /// Counts all files directly in the folder, or returns 0 when the folder does not exist; a
        /// folder holding 00001.jpg and 00002.jpg gives 2.
        /// </summary>
        int NumberOfExistingImages(string path)
        {
            if (Directory.Exists(path))
            {
                return Directory.GetFiles(path, "*").Length;
            }
            else
            {
                return 0;
            }
        }
    }
}
