/*
 * Runs the shopping basket page. It binds the current user's basket items to a Telerik grid, works
 * out each row's price according to the portal's "Pricing.Mode" setting, and lets the user change
 * quantities, recalculate, delete or edit items before moving on to checkout. In price-manager
 * mode, the first load reads the pricing formulas into session state, and each postback reads them
 * back into a field; calculatePrice depends on that field being set by Page_Load.
 * grdBasket_ItemDataBound fills each row's labels and price, and UpdateQuantityAndPrice later
 * reads those same labels back to save quantities and prices to the basket store. The next button
 * checks the items, saves them through doSumbit, then picks the next checkout page from the
 * "Checkout_Mode" setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Web.Controls;
using eWorld.UI;

using System.Collections;
using Telerik.Web.UI;
using Settings = ProfileCommon;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Zalrivex.Skyline.Web.Pages
{

    /// <summary>
    /// Shopping basket page.
    /// </summary>
    public class Basket : BasePage
    {
        #region [ Controls ]

        /// <summary>
        /// The RadAjaxPanel control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxPanel radpnl;

        /// <summary>
        /// The loadingPanel control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel loadingPanel;

        /// <summary>
        /// The RadAjaxManager1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

        /// <summary>
        /// The checkoutHeader control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;

        /// <summary>
        /// The QuantityErrorLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label QuantityErrorLabel;

        /// <summary>
        /// The incompatibleError control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label incompatibleError;

        /// <summary>
        /// The PriceErrorLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label PriceErrorLabel;

        /// <summary>
        /// The grdBasket control.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid grdBasket;
        
        /// <summary>
        /// The UxLabelPersonal control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label UxLabelPersonal;

        /// <summary>
        /// The UxLabelBalance control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label UxLabelBalance;
        
        /// <summary>
        /// The UxTextboxBalance control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox UxTextboxBalance;
        
        /// <summary>
        /// The ShowBalanceDiv control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShowBalanceDiv;

        /// <summary>
        /// The nextButton control.
        /// </summary>
        protected global::Telerik.Web.UI.RadButton nextButton;
        
        /// <summary>
        /// The nextHyperLink control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel nextHyperLink;
        
        /// <summary>
        /// The wrapper control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel wrapper;

        #endregion

        /// <summary>
        /// Each bound data row adds its parsed price here in grdBasket_ItemDataBound. Each request
        /// builds a new page object, so the sum starts at zero per request and covers every row
        /// bound during it.
        /// </summary>
        public decimal total;

        public bool AjaxRefreshOn = false;
        /// <summary>
        /// Pricing formulas used by calculatePrice in price-manager mode. They are loaded and put
        /// in Session["PriceParts"] on the first load and restored from the session on postbacks.
        /// If this is still null when a row is priced, calculatePrice redirects to the error page.
        /// </summary>
        private Hashtable priceParts;

        public string conifg;

        /// <summary>
        /// Personal-account settings, read in Page_Load only on the first, non-postback load; on
        /// postbacks this field stays null.
        /// </summary>
        private Zalrivex.Skyline.DatabaseLayer.HelperClasses.PharosDetails pharosSettings;

        /// <summary>
        /// The page's master page.
        /// </summary>
        public new MasterPage Master
        {
            get
            {
                // Casts to the MasterPage type that exposes LanguageHasChanged, so Page_Load can
                // subscribe to it. The cast throws if the page runs under a master of another
                // type.
                return (MasterPage)base.Master;
            }
        }
        
        /// <summary>
        /// Handles the Page's Load event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void Page_Load(object sender, System.EventArgs e)
        {
            // Runs the base page's load logic before this page reads PortalId, the user or config
            // values.
            base.Page_Load(sender, e);
            // The handler is attached on every request because each request creates a fresh page
            // object with no subscriptions.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            // Column headers and button text are translated on every request, postbacks included,
            // so they follow the current language.
            Translate();

            // A "message" query value is shown as a browser alert. The key "editProblem" is
            // swapped for its translated text; any other value is shown as given.
            string errorMessage = Request.QueryString["message"];
            if (!string.IsNullOrEmpty(errorMessage))
            {
                if (errorMessage == "editProblem")
                {
                    errorMessage = Translations.Website.EditProblem;
                }

                radpnl.Alert(errorMessage);
            }

            // The price warning starts hidden on each request; calculatePrice may turn it on later
            // while rows are being bound.
            PriceErrorLabel.Visible = false;
            PriceErrorLabel.Text = Translations.Website.PricingNotSet;
            QuantityErrorLabel.Text = Translations.Website.BasketQuantityZeroError;

            if (!Page.IsPostBack)
            {
                // The mode is compared after ToLower, so "PriceManager" and "pricemanager" both
                // match.
                if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower() == "pricemanager")
                {
                    // When "FormsCreator.UseDefault" is "true", templateId is null and the default
                    // formulas are loaded; otherwise the portal id selects the portal's own
                    // formulas.
                    Guid? templateId = Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId)) ?
                        (Guid?)null : PortalId;

                    priceParts = PricingManager.GetAllPricingFormulas(templateId);

                    // The formulas are kept in session so that postbacks can reuse them without
                    // fetching them again.
                    Session["PriceParts"] = null;
                    Session["PriceParts"] = priceParts;
                }

                // Check PricingMode
                grdBasket.Columns.FindByUniqueName("Price").Visible =
                    Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Ordering.ShowPrice", PortalId));
                // The grid footer is shown only in price-manager mode.
                if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower() != "pricemanager")
                {
                    grdBasket.ShowFooter = false;                    
                }

                pharosSettings = ConfigurationManager.GetPharosLicense(PortalId, GetEfContext());

                // The balance area appears only when settings exist for this same portal, the
                // global licence flag is set, and the settings ask for the personal account to be
                // shown.
                if (pharosSettings != null && pharosSettings.PortalId == PortalId && Zalrivex.Skyline.Web.Pages.Global.PharosUniprintLicensed && pharosSettings.ShowPersonalAccount)
                {
                    ShowBalanceDiv.Visible = true;
                    UxLabelPersonal.Text = pharosSettings.CaptionPersonal;
                    UxLabelBalance.Text = pharosSettings.CaptionBalance;
                    try
                    {
                        // Fetches the current user's account details to show the balance. Any
                        // exception lands in the catch block below.
                        Melnotec.zalriVex.Skyline.Pharos.PortalPedi portalPedi = Melnotec.zalriVex.Skyline.Pharos.PortalPedi.GetPortalPedi(ConfigurationManager.GetPharosLicense(PortalId, GetEfContext()));
                        Melnotec.zalriVex.Skyline.Pharos.UserDetails userDetails = portalPedi.GetUserDetails(BasePage.CurrentUserName);
                        UxTextboxBalance.Text = userDetails.AccountBalance.ToString();
                    }
                    catch (Exception)
                    {
                        // Unable to get personal account balance
                        UxLabelBalance.Text = pharosSettings.CaptionBalance + " " + Translations.Website.HasNotBeenSetUp;
                        // If the balance cannot be read, the caption is marked as an error, the
                        // balance box is hidden, and the next button gets a warning icon and is
                        // disabled, so checkout cannot go on from this page.
                        UxLabelBalance.CssClass = "error";
                        UxTextboxBalance.Visible = false;
                        nextButton.Icon.SecondaryIconUrl = "~/images/warning_12.png";
                        nextButton.Enabled = false;
                    }
                }

                // Drops any order id left in session from an earlier pass; this runs only on the
                // first, non-postback load.
                Session.Remove("OrderId");
            }
            else
            {
                if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower() == "pricemanager")
                {
                    // `as` yields null if the session entry is missing or expired. calculatePrice
                    // then redirects to the error page when it prices a row.
                    priceParts = Session["PriceParts"] as Hashtable;
                }
            }

            // The confirm-delete script block is registered once per page type and key, so
            // repeated loads do not add it twice.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("ConfirmDelete"))
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "ConfirmDelete", "<script language='javascript'>function ConfirmDelete(){return confirm('Remove item?');}</script>");
            }

            // Next/previous paging, with the pager text taken from the current translation.
            grdBasket.MasterTableView.PagerStyle.Mode = GridPagerMode.NextPrev;
            grdBasket.MasterTableView.PagerStyle.PagerTextFormat = Translations.Common.GridPagerFormat;
        }

        /// <summary>
        /// Returns whether header navigation may go ahead. Only the Basket link runs the save and
        /// checks in doSumbit; any other link returns true at once.
        /// </summary>
        private bool checkoutHeader_hyperLinkClicked(object sender, Zalrivex.Skyline.Web.Controls.CheckHeaderEventArgs e)
        {
            if (e.ActiveLink == LinkClicked.Basket)
            {
                return doSumbit();
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns false for an empty grid, or when any row has a zero quantity; otherwise returns
        /// true. Quantities and prices are still written to the basket store when a zero quantity
        /// is found.
        /// </summary>
        private bool doSumbit()
        {
            if (grdBasket.Items.Count == 0)
            {
                return false;
            }

            // The sense is inverted: UpdateQuantityAndPrice returns true when it found a zero
            // quantity, which makes this method return false.
            bool result = UpdateQuantityAndPrice();

            // Return false if anything is wrong
            if (result)
            {
                return false;
            }

            return true;
        }

        #region - USER METHODS -

        // Update the quantity and price for each row and return true if any row has a zero quantity
        public bool UpdateQuantityAndPrice()
        {
            // True once any row reports a zero or empty quantity; it is not reset inside the loop.
            bool quantityHasChanged = false;
            decimal basketTotal = 0;

            foreach (GridDataItem rowItem in grdBasket.Items)
            {
                NumericBox qtyTextBox = (NumericBox)rowItem.FindControl("quantityTextBox");

                // UpdateRowQuantity saves the quantity even when it is zero, and returns false in
                // that case.
                if (!UpdateRowQuantity(rowItem, qtyTextBox))
                {
                    quantityHasChanged = true;
                }

                // The pricing mode is read again for every row inside the loop.
                string pricingMode = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower();

                // In both pricing modes, the price shown in the row's label is what gets saved as
                // the item's price.
                if (pricingMode == "pricemanager" || pricingMode == "costmanager")
                {
                    // Update price
                    Label price = (Label)rowItem.FindControl("priceLabel");
                    if (price != null)
                    {
                       // The basket item id comes from the grid's data keys at this row's index,
                       // so "ItemId" must be one of the grid's data key names.
                       Guid ItemId = new Guid(((Hashtable)rowItem.OwnerTableView.DataKeyValues[rowItem.ItemIndex])["ItemId"].ToString());

                       string priceString = price.Text;

                        // calculatePrice returns an empty string when there is nothing to price,
                        // so an empty label counts as zero.
                        if (priceString == string.Empty)
                        {
                            priceString = "0";
                        }

                        // Parses with the current culture, which matches how the label was
                        // formatted during binding; a non-numeric label would throw here.
                        decimal itemPrice = decimal.Parse(priceString);
                        BasketManager.UpdateItemPrice(ItemId, itemPrice);
                        basketTotal += itemPrice;
                        // The session value is overwritten with the running sum after each priced
                        // row. For example, rows priced 2.50 and 4.00 leave "2.50" and then
                        // "6.50". It is not written when there are no rows or the mode is neither
                        // pricing mode.
                        Session["BasketTotal"] = basketTotal.ToString();
                    }
                }
            }

            // The zero-quantity warning follows the result of this pass.
            QuantityErrorLabel.Visible = quantityHasChanged;

            return quantityHasChanged;
        }

        #endregion

        #region - PRIVATE METHODS -
        /// <summary>
        /// Each named column must exist in the grid, because the result of each lookup is used
        /// directly.
        /// </summary>
        private void Translate()
        {
            grdBasket.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Translations.Common.Document;
            grdBasket.MasterTableView.Columns.FindByUniqueName("Product").HeaderText = Translations.Common.Product;
            grdBasket.MasterTableView.Columns.FindByUniqueName("JdfDocumentQuantity").HeaderText = Translations.Common.Quantity;
            grdBasket.MasterTableView.Columns.FindByUniqueName("Price").HeaderText = Translations.Common.Price;
            grdBasket.MasterTableView.Columns.FindByUniqueName("NumberOfPages").HeaderText = Translations.Common.Pages;
            grdBasket.MasterTableView.Columns.FindByUniqueName("Edit").HeaderText = Translations.Common.Edit;
            grdBasket.MasterTableView.NoMasterRecordsText = Translations.Website.YourShoppingBasketIsEmpty;
            nextButton.Text = Translations.Common.Next;
        }

        /// <summary>
        /// An empty box counts as 0, and Convert.ToInt32 throws on text that is not a whole number.
        /// The method returns true for any non-zero quantity, negative values included.
        /// </summary>
        private bool UpdateRowQuantity(GridItem item, ITextControl qtyTextBox)
        {
            int quantity = qtyTextBox.Text != string.Empty ? Convert.ToInt32(qtyTextBox.Text) : 0;
            Guid basketItemId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ItemId"].ToString());

            //Boolean to check whether or not the quantity textbox is empty or zero
            //If 0 or empty, display a warning.
            bool result;

            if (quantity == 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }


            // The quantity is saved before returning, whatever its value.
            BasketManager.UpdateItemQuantity(basketItemId, quantity);
            return result;
        }

        #endregion        

        /// <summary>
        /// Eventhandler for the basket's update-quantity fires whenever
        /// the quantity has changed for one document that is in the shopping cart,
        /// it updates the complete basket 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments</param>
        public void QuantityChanged(object sender, EventArgs e)
        {
            // Saves all rows, sets the warning, then rebinds so prices are recalculated from the
            // saved quantities.
            QuantityErrorLabel.Visible = UpdateQuantityAndPrice();
            grdBasket.Rebind();
        }

        /// <summary>
        /// Gridnew datasource retrieves the needed "basket items" based on the UserGUID.
        /// It has to use the databinder here otherwise the calculated fields don't work
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        protected void grdBasket_NeedDataSource1(Object source, GridNeedDataSourceEventArgs e)
        {           
            // Loads the basket for the current user each time the grid asks for data, whether on
            // first bind, Rebind or paging.
            grdBasket.DataSource = BasketManager.GetBasket(CurrentUserGuid);
        }


        /// <summary>
        /// Eventhandler for the basket's delete-button fires whenever the
        /// confirmation-button is clicked, confirmation prior to the
        /// deleting of the item from the basket.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments</param>
        public void confirmButton_Clicked(Object sender, CommandEventArgs e)
        {
            // The command argument must be the basket item's id as GUID text. A malformed value
            // throws here before anything is deleted.
            Guid guid = new Guid(e.CommandArgument.ToString());

            BasketManager.Delete(guid);

            grdBasket.Rebind();
        }
        
        /// <summary>
        /// Sends the user to a portal-specific delivery page if that file exists under
        /// ~/Delivery/{PortalId}/, and to the shared Delivery.aspx otherwise.
        /// </summary>
        protected void lnkCheckout_Click(object sender, EventArgs e)
        {
            // see if a delivery page for this portal exists from a skin
            string customDeliveryPage =
                    Server.MapPath("~/Delivery/" + PortalId + "/Delivery.aspx");

            if (File.Exists(customDeliveryPage))
            {
                // Response.Redirect(string) ends the response; the return keeps control from
                // reaching the second redirect.
                Response.Redirect("~/Delivery/" + PortalId + "/Delivery.aspx");
                return;
            }

            Response.Redirect("Delivery.aspx");
        }

        /// <summary>
        /// Fills each basket row with its file name, quantity, price and colour analysis
        /// </summary>
        protected void grdBasket_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only normal and alternating data rows are filled in; headers, footers and pager rows
            // are skipped.
            if (e.Item.ItemType == GridItemType.Item || e.Item.ItemType == GridItemType.AlternatingItem)
            {
                GridDataItem dataItem = e.Item as GridDataItem;
                if (dataItem == null)
                {
                    return;
                }

                // The data source from BasketManager.GetBasket must yield BasketItemEntity
                // objects, or this cast throws.
                EntityClasses.BasketItemEntity basketItem = (EntityClasses.BasketItemEntity)dataItem.DataItem;

                string fileName;

                // Items without a document show their JDF document name instead of a file name.
                if (basketItem.DocumentId is null)
                {
                    fileName = basketItem.JdfDocumentName;
                }
                else
                {
                    fileName = basketItem.Document.FileName;
                }

                ((Label)dataItem.Cells[3].Controls[1]).Text = fileName;
                ((NumericBox)dataItem.Cells[5].Controls[1]).Text = basketItem.JdfDocumentQuantity.ToString();

                // Get buttons
                Label priceLabel = dataItem["Price"].FindControl("priceLabel") as Label;
                // The recalculate and delete buttons get translated tooltips. Both lookups are
                // used unchecked, so the template must contain these controls.
                ImageButton recalculate = dataItem["Price"].FindControl("UxRecalculate") as ImageButton;
                recalculate.ToolTip = Translations.Website.RecalculatePrice;
                ImageButton deleteButton = dataItem["DeleteColumn"].FindControl("btn1") as ImageButton;
                deleteButton.ToolTip = Translations.Website.Delete;

                // Missing product or document ids become Guid.Empty, so the queries below simply
                // find no match.
                Guid productId = basketItem.ProductId ?? Guid.Empty;
                Guid documentId = basketItem.DocumentId ?? Guid.Empty;
                Guid basketItemId = basketItem.ItemId;

                Guid orderDetailId = Guid.Empty;
                decimal orderDetailPrice = 0;

                NumericBox quantityTextBox = (NumericBox)dataItem.FindControl("quantityTextBox");

                // A short-lived context, disposed after these three lookups.
                using (Zalrivex.Skyline.EntityFramework.SkylineEntities efContext = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                {
                    // A non-empty order detail id means the item is already tied to an order line;
                    // it drives the locked state below.
                    orderDetailId =
                        (
                            from bi in efContext.BasketItems
                            where bi.ItemId == basketItemId
                            select bi.OrderDetailId
                        ).FirstOrDefault() ?? Guid.Empty;

                    // The price stored on the basket item, used only when the item has an order
                    // detail.
                    orderDetailPrice =
                    (
                        from bi in efContext.BasketItems
                        where bi.ItemId == basketItemId
                        select bi.Price
                    ).FirstOrDefault();

                    // A product with a preset quantity gets a read-only quantity box and no
                    // recalculate button.
                    string presetQuantity =
                        (
                            from p in efContext.Products
                            where p.ProductId == productId
                            select p.PresetQty
                        ).FirstOrDefault();

                    if (!string.IsNullOrEmpty(presetQuantity))
                    {
                        recalculate.Visible = false;
                        quantityTextBox.ReadOnly = true;
                    }
                }

                // Items already tied to an order keep their stored price, formatted with "0.00"
                // (12.5 shows as "12.50"), and cannot change quantity or be recalculated.
                if (orderDetailId != Guid.Empty)
                {
                    if (quantityTextBox != null)
                        quantityTextBox.Enabled = false;

                    recalculate.Visible = false;

                    priceLabel.Text = orderDetailPrice.ToString("0.00");
                }
                else
                {
                    // For all other items, the price is worked out now from the item's JDF and
                    // quantity.
                    priceLabel.Text = calculatePrice(documentId,
                        basketItem.Jdf,
                        basketItem.JdfDocumentQuantity.ToString(),
                        productId,
                        basketItemId
                    );
                }

                // When "Quotes.SetToWaitingForQuote" is "true", a fixed-price product whose price
                // is "0.00" has its price and recalculate button hidden.
                string showProductWaitingHolderText = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, GetEfContext());
                // Gives false when the product has no pricing row.
                bool productFixedPrice =
                (
                    from pp in GetEfContext().PricingProducts
                    where pp.ProductId == productId
                    select pp.FixedPrice
                ).FirstOrDefault();

                // calculatePrice formats zero as "0.00", so a computed zero matches here just as a
                // stored zero does. An empty price does not match.
                if (
                    !string.IsNullOrEmpty(showProductWaitingHolderText) &&
                    priceLabel.Text == "0.00" &&
                    showProductWaitingHolderText.ToLower() == "true")
                {
                    if (productFixedPrice)
                    {
                        priceLabel.Visible = false;
                        recalculate.Visible = false;
                    }
                }

                // COLOUR ANALYSIS
                HyperLink lnkColourAnalysis = dataItem.FindControl("ColourAnalysisButton") as HyperLink;
                bool enableColourAnalysis = false;

                // Colour analysis icons are shown only when "Library.ColourAnalysis" is "true",
                // compared case-insensitively.
                string checkColourAnalysis = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Library.ColourAnalysis", PortalId, GetEfContext());

                if (!string.IsNullOrEmpty(checkColourAnalysis) && checkColourAnalysis.ToLower() == "true")
                {
                    enableColourAnalysis = true;
                }

                // The analysis link gets a target only for items with a document; it returns to
                // the basket afterwards.
                if (documentId != Guid.Empty)
                {
                    lnkColourAnalysis.NavigateUrl = "~/ColourAnalysis.aspx?ret=~/Basket.aspx&did=" + documentId.ToString();
                }

                string numOfColourPages = string.Empty;

                int numberOfPages = basketItem.JdfNumberOfPages;

                // The ink coverage file is looked up under the site's /Documents/{DocumentId}/
                // folder.
                string path = Server.MapPath("/Documents/" + basketItem.DocumentId + "/InkCoverage.xml");

                //Set the Coverage color to that of the total colour pages from the inkCoverage.xml file
                if (enableColourAnalysis && File.Exists(path))
                {
                    //get colour pages
                    System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(path);
                    // Reads the colour-page count, as text, from the Colour attribute of the root
                    // Document element.
                    numOfColourPages = doc.XPathSelectElement("/Document").Attribute("Colour").Value;


                    // Chooses the icon from the count. For a 10-page item, Colour "10" means all
                    // pages have colour, "1" means one page, "4" gives a "4 …" tooltip, and "0"
                    // means monochrome. A one-page colour item matches the all-pages case first.
                    lnkColourAnalysis.Visible = true;

                    //colour
                    if (numberOfPages == Convert.ToInt32(numOfColourPages))
                    {
                        lnkColourAnalysis.ImageUrl = "/images/cmyk16.png";
                        lnkColourAnalysis.ToolTip = Translations.Website.AllPagesContainSomeColour;
                    }
                    // one page colour
                    else if (Convert.ToInt32(numOfColourPages) == 1)
                    {
                        lnkColourAnalysis.ImageUrl = "/images/cmyk16.png";
                        lnkColourAnalysis.ToolTip = Translations.Website.OnePageContainsColour;
                    }
                    // Some pages colour
                    else if (Convert.ToInt32(numOfColourPages) > 0)
                    {
                        lnkColourAnalysis.ImageUrl = "/images/cmyk16.png";
                        lnkColourAnalysis.ToolTip = numOfColourPages + " " + Translations.Website.PagesContainSomeColour;
                    }
                    // Must be monochrome...
                    else
                    {
                        lnkColourAnalysis.ImageUrl = "/images/mono16.png";
                        lnkColourAnalysis.ToolTip = Translations.Website.MonochromeDocument;
                    }

                }
                else
                {
                    // With analysis off or no coverage file, a transparent spacer keeps the column
                    // layout without an icon.
                    lnkColourAnalysis.ImageUrl = "/images/TransparentSpacer.gif";
                    lnkColourAnalysis.ToolTip = string.Empty;
                }

                // Rows with no price text add nothing to the total.
                decimal itemPrice = 0;
                if (priceLabel != null && priceLabel.Text != string.Empty)
                {
                    itemPrice = decimal.Parse(priceLabel.Text);
                }

                // Accumulate price
                total += itemPrice;
            }
        }

        /// <summary>
        /// Moves on to checkout. An empty grid only shows the empty-basket alert.
        /// </summary>
        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            if (grdBasket.MasterTableView.Items.Count > 0)
            {
                Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "Count >0");

                using (Zalrivex.Skyline.EntityFramework.SkylineEntities efContext = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                {
                    // Gives Guid.Empty when the user has no basket in this portal, which then
                    // matches no items.
                    Guid basketId =
                    (
                        from b in efContext.Baskets
                        where (b.PortalId == PortalId && b.UserId == CurrentUserGuid)
                        select b.BasketId
                    ).FirstOrDefault();

                    IQueryable<Zalrivex.Skyline.EntityFramework.BasketItem> basketItems =
                    from bi in efContext.BasketItems
                    where bi.BasketId == basketId
                    select bi;

                    // Any stored item with no product XML stops checkout. An alert names the
                    // document by replacing the "documentName" placeholder in the translated text
                    // with the quoted file name.
                    foreach (Zalrivex.Skyline.EntityFramework.BasketItem basketItem in basketItems)
                    {
                        if (string.IsNullOrEmpty(basketItem.ProductXml))
                        {
                            Logging.ErrorLog("Basket", "nextHyperLink_Click", "ProductXml is empty");
                            string documentName =
                            (
                                from d in efContext.Documents
                                where d.DocumentId == basketItem.DocumentId
                                select d.FileName
                            ).FirstOrDefault();

                            string messageError = Translations.Website.OrderingProblem;
                            messageError = messageError.Replace("documentName", "'" + documentName + "'");

                            radpnl.Alert(messageError);

                            return;
                        }
                    }
                }

                // Nothing from this point runs unless every item has product XML.
                Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "Calling doSubmit");

                // save quotes and quantities changes for basket items
                if (doSumbit())
                {
                    // Users without an email address are sent to change it, with action=basket,
                    // before going further.
                    bool userHasEmailAddress = DoesUserHaveEmailAddress(BasePage.CurrentUserName);
                    if (!userHasEmailAddress)
                    {
                        Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "User doesn't have an email address");
                        Response.Redirect("~/UserAdmin/changeEmail.aspx?action=basket");
                    }
                    else
                    {
                        // See if a delivery page for this portal exists from a skin
                        string customDeliveryPage =
                                Server.MapPath("~/Delivery/" + PortalId + "/Delivery.aspx");

                        // A portal-specific delivery page takes priority; the redirect ends the
                        // response, so the mode checks below do not run.
                        if (File.Exists(customDeliveryPage))
                        {
                            Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "Custom Delivery page exists");
                            Response.Redirect("~/Delivery/" + PortalId + "/Delivery.aspx");
                        }

                        // "separate pages" leaves the header control's own next target in place.
                        // If "Checkout_Mode" matches none of the three values, no navigation
                        // happens and the page just renders again.
                        if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Checkout_Mode", PortalId).ToLower()
                            == "separate pages")
                        {
                            // BASKET > DELIVERY > ADDRESS > ACCOUNTS
                            Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "separate pages");
                            checkoutHeader.doNextButtonClicked();
                        }
                        // Combined Accounts and Address delivery checkout
                        else if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Checkout_Mode", PortalId).ToLower()
                            == "combine address delivery and accounts")
                        {
                            // BASKET > ADDRESS & DELIVERY > ACCOUNTS

                            string checkoutPayment = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("checkout.payment", PortalId, GetEfContext());
                            // For "stripe" or "wpm", the flow goes to Delivery2.aspx, skipping the
                            // accounts page; any other payment setting goes to Delivery3.aspx.
                            if (checkoutPayment.ToLower() == "stripe" || checkoutPayment.ToLower() == "wpm")
                            {
                                // If stripe/wpm then don't load accounts page
                                Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "checkoutPayment = " + checkoutPayment);
                                checkoutHeader.NextURL = "~/Delivery2.aspx";
                                checkoutHeader.doNextButtonClicked();
                            }
                            else
                            {
                                Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "Delivery3");

                                checkoutHeader.NextURL = "~/Delivery3.aspx";
                                checkoutHeader.doNextButtonClicked();
                            }
                        }
                        // Combined Accounts
                        else if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Checkout_Mode", PortalId).ToLower()
                            == "combine address and delivery")
                        {
                            // BASKET > DELIVERY + ADDRESS > ACCOUNTS

                            Logging.DebugLog("Basket.aspx", "nextHyperLink_Click", "combine address and delivery");

                            // This mode also goes to Delivery2.aspx, whatever the payment setting.
                            checkoutHeader.NextURL = "~/Delivery2.aspx";
                            checkoutHeader.doNextButtonClicked();
                        }
                    }
                }

                // Reached after any checkout path that did not redirect, so the empty-basket alert
                // is not shown.
                return;
            }

            radpnl.Alert(Zalrivex.Skyline.Translations.Website.YourShoppingBasketIsEmpty);
        }

        /// <summary>
        /// Calculates the price using the jdf and custompartsdefaults
        /// </summary>
        protected string calculatePrice(Guid documentId, string jdf, string quantity, Guid productId,  Guid basketItemId)
        {
            // Returns the price as "#0.00" text, or an empty string when the mode is neither
            // pricing mode or there is nothing to price.
            bool recalculate = false;
            bool useDefaults = false;

            // Matches a "true" setting in any letter case.
            if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "formscreator.usedefault", PortalId).ToLower() == "true")
            {
                useDefaults = true;
            }

            // A query value "up=y" forces pricing even when the quantity is "0" or empty.
            string rc = Request.QueryString["up"];
            if (!string.IsNullOrEmpty(rc))
            {
                recalculate = rc.ToLower() == "y";
            }

            if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower() == "costmanager")
            {
                // The quantity arrives as text, so only the exact strings "0" and "" skip pricing.
                if ((quantity != "0" && quantity != string.Empty) || recalculate)
                {
                    try
                    {
                        // Execute the pricing Jdf                     
                        var priceInfo = PricingManager.GetSimplePrice(
                               documentId,
                               jdf,
                               productId,
                               GetEfContext(),
                               PortalId,
                               useDefaults,
                               basketItemId);

                        // The total cost, formatted with at least one integer digit and two
                        // decimals, for example 7 becomes "7.00".
                        return priceInfo.TotalCost.ToString("#0.00");
                    }
                    catch (Exception ex)
                    {
                        // Remove this basket item
                        Zalrivex.Skyline.EntityFramework.SkylineEntities efContext = GetEfContext();

                        // On a pricing failure, every basket row referring to this document is
                        // removed, whichever basket it is in, before the user is sent to the error
                        // page.
                        IQueryable<Zalrivex.Skyline.EntityFramework.BasketItem> basketItems =
                        from bi in efContext.BasketItems
                        where bi.DocumentId == documentId
                        select bi;

                        if (basketItems.Any())
                        {
                            foreach (Zalrivex.Skyline.EntityFramework.BasketItem basketItem in basketItems)
                            {
                                efContext.BasketItems.Remove(basketItem);
                            }

                            efContext.SaveChanges();
                        }
                        
                        // The full exception is logged before the redirect.
                        Logging.ErrorLog("Basket.aspx", "CalculatePrice", ex.ToString());

                        string documentName =
                        (
                            from d in efContext.Documents
                            where d.DocumentId == documentId
                            select d.FileName
                        ).FirstOrDefault();

                        // The redirect ends the request, so the price-manager branch below is not
                        // reached after a failure.
                        Response.Redirect("~/Error/Error.aspx?error=There was a problem calucating the price of this document '" + documentName + " . Please try ordering this document again");
                    }
                }
            }

            // Price-manager pricing uses the formulas loaded in Page_Load.
            if (Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower() == "pricemanager")
            {
                if ((quantity != "0" && quantity != string.Empty) || recalculate)
                {
                    // If useDefaults is true we need to pass null as the template id so it uses the default formulas
                    // otherwise pass the portal id
                    Guid? templateId = Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId))
                                    ? (Guid?)null : PortalId;

                    // Without the formulas from Page_Load or the session, the user is sent to the
                    // generic error page.
                    if (priceParts == null)
                    {
                        Response.Redirect("~/Error/Error.aspx");
                    }

                    // Calculate basket item price
                    bool error;
                    // error reports a calculation problem while a price is still returned.
                    decimal price = PricingManager.CalculateBasketItemPrice(jdf, templateId, priceParts, out error);

                    string priceString = price.ToString("#0.00");

                    // Only show when pricing is enabled 
                    if (Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Ordering.ShowPrice", PortalId)))
                    {
                        // Check if there was an error calculating the price
                        // If there was set the warning to visible
                        if (error)
                        {
                            // The warning label is shown only when prices are visible; the price
                            // is returned either way.
                            PriceErrorLabel.Visible = true;
                        }
                    }

                    return priceString;
                }
            }

            // Nothing to calculate
            return string.Empty;
        }

        /// <summary>
        /// Builds the edit link for ChooseOptions.aspx. Null arguments become empty values, for
        /// example "ChooseOptions.aspx?iid=&amp;pid=&amp;did=…&amp;edit=true".
        /// </summary>
        protected string GetEditURL(object itemID, object productId, object documentId)
        {
            string ITEM_ID = itemID == null ? string.Empty : itemID.ToString();
            string PRODUCT_ID = productId == null ? string.Empty : productId.ToString();
            string DOCUMENT_ID = documentId == null ? string.Empty : documentId.ToString();

            return "ChooseOptions.aspx?iid=" + ITEM_ID + "&pid=" + PRODUCT_ID + "&did=" + DOCUMENT_ID + "&edit=true";
        }

        /// <summary>
        /// Translated text for the edit link.
        /// </summary>
        public string GetEditText()
        {
            return Translations.Common.Edit;
        }

        /// <summary>
        /// Decides whether the edit button shows. Items with no document or an order detail are
        /// never editable; admins and staff may edit anything else. Other users may edit only their
        /// own uploads, and only for a product that is set and is not a template product.
        /// </summary>
        public bool IsEditable(object ProductID, object DocumentId, object basketItemId)
        {
            Guid itemId = new Guid();
            Guid documentId, productId;
            string PRODUCT_ID = ProductID == null ? string.Empty : ProductID.ToString();
            string DOCUMENT_ID = DocumentId == null ? string.Empty : DocumentId.ToString();

            itemId = new Guid();

            Guid orderDetailId = Guid.Empty;

            if (basketItemId != null)
            {
                // Guid.Parse throws if the key is not GUID text; a null key keeps the empty GUID.
                itemId = Guid.Parse(basketItemId.ToString());
            }

            if (string.IsNullOrEmpty(DOCUMENT_ID))
            {
                // if there's no document, don't show the edit button
                return false;
            }

            Zalrivex.Skyline.EntityFramework.SkylineEntities efContext = GetEfContext();

            orderDetailId =
            (
                from bi in efContext.BasketItems
                where bi.ItemId == itemId
                select bi.OrderDetailId
            ).FirstOrDefault() ?? Guid.Empty;

            if (orderDetailId != Guid.Empty)
            {
                return false;
            }

            documentId = new Guid(DOCUMENT_ID);
            Guid newOrderStatusId =
            (
                from ods in efContext.OrderDetailStatus
                where (ods.PortalId == PortalId && ods.DisplayOrder == -1)
                select ods.OrderDetailStatusId
            ).FirstOrDefault();

            // Admins and staff skip the ownership and template-product checks.
            if (Global.IsAdmin() || Global.IsStaff())
            {
                return true;
            }

            // Gives Guid.Empty when the document is not found, which fails the ownership check
            // unless the current user id is also empty.
            Guid uploadedBy =
                (
                    from d in efContext.Documents
                    where d.DocumentId == documentId
                    select d.UploadedBy
                ).FirstOrDefault();

            if (CurrentUserGuid != uploadedBy)
            {
                return false;
            }

            // disable editing if product is a 'template' type
            if (string.IsNullOrEmpty(PRODUCT_ID))
            {
                return false;
            }

            productId = new Guid(PRODUCT_ID);

            bool templateProduct =
            (
                from p in efContext.Products
                where p.ProductId == productId
                select p.TemplateProduct
                ).FirstOrDefault();

            // Template products cannot be edited through this link.
            if (templateProduct)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does the same as QuantityChanged: saves every row, updates the zero-quantity warning,
        /// and rebinds so prices are worked out again.
        /// </summary>
        protected void UxRecalculate_OnClick(object sender, ImageClickEventArgs e)
        {
            QuantityErrorLabel.Visible = UpdateQuantityAndPrice();
            grdBasket.Rebind();
        }

    }
}
