/*
 * The page shows one product chosen for an uploaded document and lets the user add it to the
 * basket, clear the document's job ticket, or reopen the options in edit mode. On every request,
 * Page_Load reads ProductId, docId and pg from the query string and fills the quantity control. It
 * then calls setControl, which fills the product and document panels. The fields docGuid, pages
 * and docName are set during that load and then read by whichever click handler runs later in the
 * same request. UxButtonOrder_Click builds a JDF from the document's product XML and adds a basket
 * item. It then copies the chosen custom options and the additional fields onto that item, and
 * deletes the item again if a later step throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework; 
using System.Xml;
using System.Xml.XPath;
using Zalrivex.Skyline.Jdf; 
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using System.Xml.Linq;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.EntityClasses;
using eWorld.UI;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;


public class LibraryItemProduct : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Raw docId query value, refilled on every Page_Load before any click handler runs. It is
    /// compared as a string against DocumentId.ToString() in setControl and parsed into a Guid in
    /// the handlers.
    /// </summary>
    string docGuid;
    /// <summary>
    /// Raw pg query value. It is passed unchanged into the ChooseDocumentType link and converted
    /// with Convert.ToInt32 only when ordering.
    /// </summary>
    string pages;
    /// <summary>
    /// Set from the document's FileName in setControl and passed to BasketManager.AddItem as the
    /// item's document name.
    /// </summary>
    string docName;

    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label UxLabelDocName;
    protected System.Web.UI.WebControls.Label UxLabelPages;
    protected System.Web.UI.WebControls.Image DocumentImage;
    protected System.Web.UI.WebControls.Image ImageProduct;
    protected System.Web.UI.WebControls.Label LabelTitle;
    protected System.Web.UI.WebControls.Label LabelDescription;
    protected System.Web.UI.WebControls.LinkButton ClearJobTicketLinkButton;
    protected System.Web.UI.WebControls.HyperLink LinkNew;
    protected System.Web.UI.WebControls.LinkButton UxButtonEdit;
    protected System.Web.UI.WebControls.Label uxLabelQTY;
    protected eWorld.UI.NumericBox NumberOfCopies;
    protected Telerik.Web.UI.RadDropDownList UxDropDownQty;
    protected System.Web.UI.WebControls.Label uxLabelRequired;
    protected System.Web.UI.WebControls.LinkButton UxButtonOrder;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Label texts and the initial hidden state of the edit and clear buttons are set only on the
    /// first request and kept by view state on postbacks. The quantity control and the panels are
    /// rebuilt on every request.
    /// </summary>
    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            LinkNew.Text = Common.NewOrder;
            UxButtonOrder.Text = Common.AddToBasket;
            uxLabelQTY.Text = Common.Quantity;
            ClearJobTicketLinkButton.Text = Website.ClearJobticket;
            ClearJobTicketLinkButton.Visible = false;
            UxButtonEdit.Text = Website.EditJobTicket;
            UxButtonEdit.Visible = false;
        }

        // new Guid throws if ProductId is missing or not a valid Guid, so the page cannot load
        // without it.
        Guid productId = new Guid(Request.QueryString["ProductId"]);
        docGuid = Request.QueryString["docId"];
        pages = Request.QueryString["pg"]; 

        using(var context = new SkylineEntities())
        {
            // PresetQty is a string. It is null both when the product has no presets and when no
            // product matches.
            var qty = context.Products.Where(p => p.ProductId == productId).Select(p => p.PresetQty).FirstOrDefault();
            if (!string.IsNullOrEmpty(qty))
            {
                // A value of "10,25,50" yields three dropdown entries, and "100" yields one. Split
                // keeps surrounding spaces, so "10, 25" gives the text " 25".
                if (qty.Contains(","))
                {
                    string[] qtys = qty.Split(',');
                    foreach (var q in qtys)
                    {
                        DropDownListItem item = new DropDownListItem();
                        item.Text = q;
                        UxDropDownQty.Items.Add(item);
                    }
                }
                else
                {
                    DropDownListItem item = new DropDownListItem();
                    item.Text = qty;
                    UxDropDownQty.Items.Add(item);
                }

                //make it visible and hide the textbox
                UxDropDownQty.Visible = true;
                // Which control is visible decides where UxButtonOrder_Click takes the quantity
                // from: the dropdown's selected text or the numeric box.
                NumberOfCopies.Visible = false;
            }
            else
            {
                UxDropDownQty.Visible = false;
                NumberOfCopies.Visible = true;
            }
        }

        setControl(productId);
    }

    /// <summary>
    /// Fills the product panel when the product exists, then fills the document panel in either
    /// case. It also shows the clear and edit controls only to users allowed to change the
    /// document.
    /// </summary>
    private void setControl(Guid productId)
    {
        ProductEntity product = ProductManager.Get(productId);
        if (product != null)
        {
            // The portal-specific folder wins whenever it exists. For PortalId 3 the image is
            // looked for only in ~/Images/Products/3/, and a missing file there falls back to the
            // placeholder, not to the shared folder.
            var productPreloadImageFolder = @"~/Images/Products/" + PortalId;
            if (Directory.Exists(Server.MapPath(productPreloadImageFolder)))
            {
                var path = Server.MapPath(productPreloadImageFolder + "/" + product.Image);
                ImageProduct.ImageUrl = File.Exists(path) ? productPreloadImageFolder + "/" + product.Image : @"~/Images/PreviewNotAvailable.png";
            }
            else
            {
                var path = Server.MapPath(@"~/Images/Products/" + product.Image);
                ImageProduct.ImageUrl = File.Exists(path) ? @"~/Images/Products/" + product.Image : @"~/Images/PreviewNotAvailable.png";
            }
            LabelTitle.Text = product.Name;
            string description = product.Description ?? string.Empty;

            // A 300-character description is cut to its first 240 characters plus "...", giving
            // 243 characters.
            if (description.Length > 240)
            {
                description = description.Substring(0, 240) + "...";
            }
            LabelDescription.Text = description;

            // When the basket already blocks another document, "new order" leads to the basket
            // with a message. Otherwise it returns to document-type selection, carrying the
            // document id and page count with ChangeProduct=true.
            if (CheckOneDocumentOnly(GetEfContext()))
            {
                LinkNew.NavigateUrl = "~/Basket.aspx?message=Please complete this order before ordering another document";
            }
            else
            {
                LinkNew.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + docGuid + "&pg=" + pages + "&ChangeProduct=true";
            }
        }

        using (SkylineEntities context = new SkylineEntities())
        {
            var docs = context.Documents;
            // The match is made on the string form of DocumentId, so docGuid must be in the same
            // Guid text format for a row to be found.
            Document doc = docs.Where(d => d.DocumentId.ToString() == this.docGuid).FirstOrDefault();
            var userUploaded = doc.UploadedBy;


            // The uploader and admin, host or staff users see the clear, new and edit controls.
            // For everyone else they keep the hidden state set on first load.
            if (CurrentUserGuid == userUploaded || Global.IsAdmin() || Global.IsHost() || Global.IsStaff())
            {
                ClearJobTicketLinkButton.Visible = true;
                LinkNew.Visible = true;
                UxButtonEdit.Visible = true;
            }



            docName = doc.FileName;
            UxLabelDocName.Text = docName;
            // The extension test ignores case. A PDF shows its first-page preview
            // /Documents/<docGuid>/00001.jpg when that file exists, and any other type gets the
            // missing-document image.
            if (doc.FinalExtension.ToLower() == ".zip")
            {
                DocumentImage.ImageUrl = "/images/zipbig.png";
            }
            else if (doc.FinalExtension.ToLower() == ".pdf")
            {
                var path = Server.MapPath("/Documents/" + this.docGuid + "/00001.jpg");
                if (File.Exists(path))
                {
                    DocumentImage.ImageUrl = "/Documents/" + this.docGuid + "/00001.jpg";
                }
                else
                {
                    DocumentImage.ImageUrl = "/Images/document-Missing.png";
                }

            }
            else
            {
                DocumentImage.ImageUrl = "/images/document-missing.png";
            }
            // The page count shown comes from the document row, not from the pg query value.
            UxLabelPages.Text = Common.Pages + ": " + doc.NumberOfPages.ToString();
        }
    }

    /// <summary>
    /// Removes the product XML from the document and deletes every additional-field row stored for
    /// it. It then hides the ordering controls, shows a loader image and asks the client to run
    /// refreshParentPage().
    /// </summary>
    protected void ClearJobTicketLinkButton_Click(object sender, EventArgs e)
    {
        BasketManager.RemoveProductXmlFromDocument(new Guid(docGuid));

        using (var context = new SkylineEntities())
        {
            var documentGuid = System.Guid.Parse(docGuid);
            var additionalFields = context.DocumentAdditionalFields.Where(daf => daf.DocumentId == documentGuid);
            // SaveChanges is called only when at least one row was marked for removal.
            if (additionalFields.Any())
            {
                foreach (var additionalField in additionalFields)
                {
                    context.DocumentAdditionalFields.Remove(additionalField);
                }
                context.SaveChanges();
            }
        }

        ClearJobTicketLinkButton.Visible = false;
        UxButtonOrder.Visible = false;
        LinkNew.Visible = false;
        ImageProduct.ImageUrl = "~/Images/LoaderLarge.gif";
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "CloseScript", "refreshParentPage();", true);
    }

    protected void UxButtonOrder_Click(object sender, EventArgs e)
    {
        // Check for number of copies and show the required label if it is empty
        if (NumberOfCopies.Visible && string.IsNullOrEmpty(NumberOfCopies.Text))
        {
            uxLabelRequired.Visible = true;
            return;
        }
        else if (CheckOneDocumentOnly(GetEfContext()))
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "CloseWindowAndRedirect", "closePopupWithWessage();", true);
            return;
        }

        string quantity;

        // Parsing for non-negative and non-zero quantity
        if (NumberOfCopies.Visible)
        {
            // "0", "-2" and "abc" all show the required label and stop, while "5" passes. The
            // original text, not the parsed int, becomes the quantity.
            quantity = NumberOfCopies.Text;
            if (string.IsNullOrEmpty(quantity))
            {
                uxLabelRequired.Visible = true;
                return;
            }
            int intQuantity;
            if (!int.TryParse(quantity, out intQuantity))
            {
                uxLabelRequired.Visible = true;
                return;
            }
            if (intQuantity < 1)
            {
                uxLabelRequired.Visible = true;
                return;
            }
        }
        else
        {
            // The dropdown's text is used as the quantity without further checks, for example
            // "25".
            quantity = UxDropDownQty.SelectedText;
        }

        UxDropDownQty.Visible = false;
        uxLabelQTY.Text = "Saving...";
        UxButtonOrder.Enabled = false;
        NumberOfCopies.Visible = false;
        uxLabelRequired.Visible = false; // the quantity is fine, hide the validation label
        // Stays Guid.Empty until AddItem returns. The catch block uses this to tell whether a
        // basket item exists that must be removed.
        Guid basketItemId = Guid.Empty;
        try
        {
            Guid productId = new Guid(Request.QueryString["ProductId"]);
            Guid documentId = new Guid(docGuid);
            // Convert.ToInt32 turns a missing pg into 0 and throws on non-numeric text, which the
            // catch block handles.
            var numPages = System.Convert.ToInt32(pages);
            string jdfTemplatePath = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId);
            string productXml = GetEfContext().Documents.Where(d => d.DocumentId == documentId).Select(d => d.ProductXml).FirstOrDefault();
            string jdf = Manager.GetJDF(productXml, jdfTemplatePath);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(jdf);
            // The quantity is written into the Amount attribute of the OutputComponent link under
            // the root JDF element. If that element is not found, the JDF is stored as
            // Manager.GetJDF returned it.
            XmlElement xe = (XmlElement)(xDoc.SelectSingleNode("/JDF/ResourceLinkPool/ComponentLink[@rRef='OutputComponent']"));
            if (xe != null)
            {
                xe.SetAttribute("Amount", quantity);
                jdf = xDoc.InnerXml.ToString();
            }

            // The basket item receives both the quantity-adjusted JDF and the unchanged product
            // XML.
            basketItemId = BasketManager.AddItem(GetEfContext(), CurrentUserGuid, documentId, productId, jdf, productXml, false, PortalId, docName, numPages, false);

            Logging.DebugLog("LibraryItemProduct", "UxButtonOrder_Click", "Custom Document Options");

            //Now lets get the custom document options
            var doc = XDocument.Parse(productXml);
            // The query is not run here. Each FirstOrDefault in the loop below sends its own query
            // for this portal's element titles.
            var xmlTypeAndTitleList = GetEfContext().ProductElementTitles.Where(pet => pet.PortalId == PortalId).Select(pet => new { type = pet.ElementType, title = pet.Title });
            var i = 1;

            using (var context = new SkylineEntities())
            {
                var basketItem = context.BasketItems.Where(bi => bi.ItemId == basketItemId).FirstOrDefault();
                // Slots 1 to 6 map to element types CustomDocumentOptions1 to
                // CustomDocumentOptions6. For i = 4, type is "CustomDocumentOptions4" when the
                // portal defines that title and null otherwise. The result is looked up as
                // //control[@element='CustomDocumentOptions4']/options in the product XML.
                for (i = 1; i < 7; i++)
                {
                    var customDocOption = "CustomDocumentOptions" + i;
                    var type = xmlTypeAndTitleList.Where(cdt => cdt.type == customDocOption).Select(cdt => cdt.type).FirstOrDefault(); //type so we can grab the selected option value.
                    var xpath = "//control[@element='" + type + "']/options";
                    var t = doc.XPathSelectElement(xpath);
                    if (t != null)
                    {
                        string selectedValue = string.Empty;
                        // The options element's selected attribute holds the chosen option's
                        // value. Only when it is present and non-empty is the matching option
                        // element looked up for its value2.
                        if (t.Attribute("selected") != null)
                        {
                            selectedValue = t.Attribute("selected").Value;
                        }
                        if (!string.IsNullOrEmpty(selectedValue))
                        {
                            //now get the value for this item, grab value2
                            // //control[element='gradient']/options/option[@value='2']
                            xpath = "//control[@element='" + type + "']/options/option[@value='" + selectedValue + "']";
                            //<option value="2" value2="500">2 Colors</option>
                            t = doc.XPathSelectElement(xpath);
                            if (t != null)
                            {
                                //<option value="1" value2="1000">option 1</option>
                                var value2 = t.Attribute("value2").Value;
                                //now use the type value CustomDocumentOptions2 = 500 for the example
                                if (basketItem != null)
                                {
                                    // Slot i is copied into the basket column with the same
                                    // number. Because the loop stops at 6, the default branch is
                                    // reached only for slot 6.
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
                                        default:  // 6
                                            basketItem.CustomDocumentOption6 = value2;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // A single save writes every custom option set in the loop onto the basket item
                // loaded in this context.
                context.SaveChanges();
            }

            Logging.DebugLog("LibraryItemProduct", "UxButtonOrder_Click", "Addtional Fields");
            //Now lets get the customer's additional fields
            using (var context = new SkylineEntities())
            {
                // Each document additional field is copied to a basket-item field with the same
                // ControlId. If a row for that basket item and control already exists, it is
                // overwritten instead of duplicated.
                var docAdditionalFields = context.DocumentAdditionalFields.Where(daf => daf.DocumentId == documentId).ToList();
                bool newBasketItemAdditionalField = false;
                if (docAdditionalFields.Any())
                {
                    foreach (var field in docAdditionalFields)
                    {
                        newBasketItemAdditionalField = false;
                        BasketItemAdditionalField basketItemAdditionalField = context.BasketItemAdditionalFields.Where(biafs => biafs.BasketId == basketItemId && biafs.ControlId == field.ControlId).FirstOrDefault();
                        if (basketItemAdditionalField == null)
                        {
                            basketItemAdditionalField = new BasketItemAdditionalField();
                            // New rows get a fresh Guid and are added to the set. Existing rows
                            // are tracked by the context, so the same SaveChanges updates them.
                            basketItemAdditionalField.ID = Guid.NewGuid();
                            newBasketItemAdditionalField = true;
                        }

                        basketItemAdditionalField.BasketId = basketItemId;
                        basketItemAdditionalField.AdditionalFieldName = field.AdditionalFieldName;
                        basketItemAdditionalField.AdditionalFieldValue = field.AdditionalFieldValue;
                        basketItemAdditionalField.AdditionalFieldId = field.AdditionalFieldId;
                        basketItemAdditionalField.ControlId = field.ControlId;

                        if (newBasketItemAdditionalField)
                        {
                            context.BasketItemAdditionalFields.Add(basketItemAdditionalField);
                        }
                    }
                }
                context.SaveChanges();
            }



            // The client closes the popup only after the basket item, its options and its fields
            // have all been saved.
            Page.ClientScript.RegisterStartupScript(GetType(), "CloseWindowAndRedirect", "closePopup();", true);

        }
        catch (Exception ex)
        {
            // The generic message, the exception message and any inner message are logged as
            // separate entries.
            Logging.ErrorLog("LibraryItemProduct.aspx", "UxButtonOrder", "An error occured trying to place this order");
            Logging.ErrorLog("LibraryItemProduct.aspx", "UxButtonOrder", ex.Message);
            if (ex.InnerException != null)
            {
                Logging.ErrorLog("LibraryItemProduct.aspx", "UxButtonOrder", ex.InnerException.Message);
            }

            var context = GetEfContext();
            Guid documentId = new Guid(this.docGuid);
            // Only the basket item itself is removed. When AddItem never returned, basketItemId is
            // still empty and no lookup is made.
            var basketItem = basketItemId == Guid.Empty ? null : context.BasketItems.Where(bi => bi.ItemId == basketItemId).FirstOrDefault();
            if (basketItem != null)
            {
                context.BasketItems.Remove(basketItem);
                Logging.DebugLog("Deleted documentId '" + documentId + "' from the basket");
            }

            context.SaveChanges();

            var errMessage = Website.ErrorPlacingOrder;

            // The translated error text is placed inside a single-quoted JavaScript alert.
            Page.ClientScript.RegisterStartupScript(GetType(), "myalert", "alert('" + errMessage + " ');", true);

        }
    }

    /// <summary>
    /// Looks up this user's basket on the current portal and applies the Ordering.OneDocumentOnly
    /// setting, read case-insensitively. With "true", any basket item blocks another document.
    /// Otherwise only an item that already has an OrderDetailId blocks. For example, two items
    /// without order details give false under "false" and true under "True".
    /// </summary>
    private bool CheckOneDocumentOnly(SkylineEntities context)
    {
        // When the user has no basket, FirstOrDefault yields Guid.Empty, and the item query then
        // looks for rows with that basket id.
        Guid basketId = context.Baskets.Where(b => b.PortalId == PortalId && b.UserId == CurrentUserGuid).Select(b => b.BasketId).FirstOrDefault();
        List<BasketItem> items = context.BasketItems.Where(bi => bi.BasketId == basketId).ToList();

        var checkValue = ConfigHelper.GetConfigString("Ordering.OneDocumentOnly", PortalId, context);
        if (!string.IsNullOrEmpty(checkValue) && checkValue.ToLower() == "true")
        {
            //Only one document in the basket at any one time

            if (items.Any())
            {
                return true;
            }
        }
        else
        {
            foreach (var bi in items)
            {
                if (bi.OrderDetailId.HasValue)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Sends the whole browser window to ChooseOptions in edit mode for this product and document.
    /// Parsing both ids into Guid values first makes malformed ids throw before any script is sent.
    /// </summary>
    protected void UxButtonEditn_Click(object sender, EventArgs e)
    {
        Guid productId = new Guid(Request.QueryString["ProductId"]);
        Guid documentId = new Guid(docGuid);

        var url = "ChooseOptions.aspx?pid=" + productId + "&did=" + documentId + "&edit=true";

        // Setting window.top navigates the top-level window rather than only the frame this page
        // is shown in.
        var script = "window.top.location = '" + url + "';";
        Page.ClientScript.RegisterStartupScript(GetType(), "CloseWindowAndRedirect", script, true);
    }

    /// <summary>
    /// Hides the inherited Profile member with a typed accessor that casts Context.Profile to
    /// ProfileCommon.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    /// <summary>
    /// Hides the inherited ApplicationInstance with a typed accessor that casts the current
    /// application instance to ASP.global_asax.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
}
