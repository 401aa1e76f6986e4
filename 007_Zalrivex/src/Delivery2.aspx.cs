/*
 * Handles the delivery step of checkout. On the first request it fills two part controls: one with
 * a delivery type taken from the basket or the portal default, and one with the user's saved
 * address or the portal's default address. When the user moves on, doSubmit writes both parts back
 * into the basket's JDF and may save the address to the user record. Only if that succeeds does
 * the page pick the next URL and tell the checkout header to advance. Payment settings and the
 * basket's zero-price items decide whether the next step is a payment page, the accounts screen or
 * confirmation.
 */
using System;
using System.Net.NetworkInformation;
using System.Xml;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Jdf.Parts;
using Zalrivex.Skyline.Pdf;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Translations = Zalrivex.Skyline.Translations;

public partial class Delivery2 : BasePage
{
    public bool allowFiltering = false;
    private bool TestingMode = false;

    #region Load

    /// <summary>
    /// Handles clicks on the checkout header's links. Going back to step one still saves the
    /// current delivery choices first; the result of doSubmit is ignored and true is returned in
    /// every case.
    /// </summary>
    private Boolean checkoutHeader_hyperLinkClicked(object sender, CheckHeaderEventArgs e)
    {
        if (e.ActiveLink == LinkClicked.Step1)
        {
            doSubmit();
        }

        return true;
    }

    override protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        nextButton.Text = Translations.Common.Next;

        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        chkSave.Text = Translations.Website.SaveDeliveryAddress;
        // The save-address checkbox is only shown when the portal config enables it; SaveAddress
        // checks this visibility, so hiding the box also turns saving off.
        chkSave.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", PortalId));

        checkoutHeader.BackURL = "~/basket.aspx";

        validator.ErrorMessage = Translations.Website.RequiredDate;
        nextButton.Text = Translations.Common.Next;

        checkoutHeader.hyperLinkClicked += new CheckoutHeader.OnHyperLinkClicked(checkoutHeader_hyperLinkClicked);

        // Default next step; nextHyperLink_Click overwrites NextURL with its own payment-aware
        // choice before advancing.
        if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId)))
            checkoutHeader.NextURL = "~/Account.aspx";
        else
            checkoutHeader.NextURL = "~/Confirmation.aspx";
    }

    #endregion

    protected void nextHyperLink_Click(object sender, EventArgs e)
    {
        var basket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
        var basketCount = basket.Count;
        // Counts basket items whose Price is exactly zero; when every item is zero-priced, the
        // payment pages are skipped below.
        var non0PCount = 0;
        foreach (var item in basket)
        {
            if (item.Price == 0)
            {
                non0PCount++;
            }
        }

        // An empty basket never reaches doSubmit; the user only sees an alert and stays on the
        // page.
        if (basketCount != 0)
        {
            // If doSubmit returns false because a part is missing, no URL is set and the header is
            // not advanced, so the user stays here.
            if (doSubmit())
            {
                var efCtx = GetEfContext();

                // Missing settings default to "false", and TryParse leaves the flag false for any
                // text it cannot parse, so only "true" in any letter case turns the behaviour on.
                var isPaymentRequired = ConfigHelper.GetConfigString("checkout.paymentrequired", PortalId, efCtx) ?? "false";
                var isShowAccountScreen = ConfigHelper.GetConfigString("Accounts.showAccountsScreen", PortalId, efCtx) ?? "false";

                var paymentRequired = false;
                bool.TryParse(isPaymentRequired, out paymentRequired);

                var showAccountScreen = false;
                bool.TryParse(isShowAccountScreen, out showAccountScreen);

                if (paymentRequired)
                {
                    string checkoutTemplate = ConfigHelper.GetConfigString("checkout.payment", PortalId, efCtx);
                    if (!string.IsNullOrEmpty(checkoutTemplate))
                    {
                        // The provider name is matched case-insensitively. Example: with "Stripe"
                        // configured and 3 basket items that all cost zero, basketCount equals the
                        // zero-price count, so the user goes to Account or Confirmation; if only 2
                        // of the 3 cost zero, the user goes to Stripe.aspx.
                        switch (checkoutTemplate.ToLower())
                        {
                            case "stripe":
                                if (basketCount == non0PCount)
                                    checkoutHeader.NextURL = (showAccountScreen == true) ? "~/Account.aspx" : "~/Confirmation.aspx";
                                else
                                    checkoutHeader.NextURL = "~/Stripe.aspx";
                                break;
                            case "wpm":
                                if (basketCount == non0PCount)
                                    checkoutHeader.NextURL = (showAccountScreen == true) ? "~/Account.aspx" : "~/Confirmation.aspx";
                                else
                                    checkoutHeader.NextURL = "~/wpm.aspx";
                                break;
                            // An unrecognised provider name gets no payment page, just like
                            // payment being off.
                            default:
                                checkoutHeader.NextURL = (showAccountScreen == true) ? "~/Account.aspx" : "~/Confirmation.aspx";
                                break;
                        }
                    }
                    else
                    {
                        checkoutHeader.NextURL = (showAccountScreen == true) ? "~/Account.aspx" : "~/Confirmation.aspx";
                    }

                }
                else
                {
                    checkoutHeader.NextURL = (showAccountScreen == true) ? "~/Account.aspx" : "~/Confirmation.aspx";
                }

                // Advances using the NextURL chosen above.
                checkoutHeader.doNextButtonClicked();
            }
        }
        else
        {
            pnl.Alert(Translations.Website.EmptyBasket);
        }
    }

    /// <summary>
    /// Image-button version of the next action: it does the same empty-basket check and submit, but
    /// keeps whatever NextURL Page_Load set, with no payment routing.
    /// </summary>
    protected void NextImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        if ((BasketManager.GetBasket(CurrentUserGuid)).Count != 0)
        {
            if (doSubmit())
            {
                checkoutHeader.doNextButtonClicked();
            }
        }
        else
        {
            pnl.Alert(Translations.Website.EmptyBasket);
        }
    }


    /// <summary>
    /// Copies the delivery address part and then the delivery type part into the basket's JDF,
    /// using the portal's JDF template. It returns false before writing anything if the order has
    /// no delivery part. If only the delivery type part is missing, it returns false after the
    /// address has already been refreshed and possibly saved.
    /// </summary>
    protected bool doSubmit()
    {
        bool ok;

        var order = deliveryPart.Order;
        var productList = XmlHelper.GetPartOfType(order, PartType.Delivery);

        if (productList == null)
        {
            return false;
        }

        BasketManager.RefreshBasketJdf(productList, "//part[@type='delivery']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

        SaveAddress();

        var order2 = deliveryTypePart.Order;
        productList = XmlHelper.GetPartOfType(order2, PartType.DeliveryType);

        if (productList == null)
        {
            return false;
        }

        BasketManager.RefreshBasketJdf(productList, "//part[@type='deliverytype']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

        ok = true;


        return ok;
    }

    private void SaveAddress()
    {
        // Nothing is saved unless the portal shows the checkbox and the user ticked it.
        if (chkSave.Visible && chkSave.Checked)
        {
            UserEntity user = UserManager.GetUser(CurrentUserGuid);

            UserManager.Update(CurrentUserGuid, user.ApplicationName, user.UserName, deliveryPart.Product.InnerXml, DeliveryTemplateManager.Selected(PortalId).DeliveryTemplateId);
        }
    }

    /// <summary>
    /// On the first request, fills both part controls before Page_Load runs.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindDeliveryType();
            BindDeliveryAddress();
        }
    }

    /// <summary>
    /// Takes the first DeliveryType part found in any basket item's product XML, so an earlier
    /// choice is shown again. With none found it falls back to the portal's selected delivery type;
    /// if that one is new, an empty document is loaded.
    /// </summary>
    private void BindDeliveryType()
    {
        XmlNode node = null;
        XmlDocument xmlDocument = new XmlDocument();
        var basketList = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());

        foreach (var basketItem in basketList)
        {
            var productXml = basketItem.ProductXml;
            // Items with empty product XML are skipped, and the loop stops at the first match.
            if (productXml != string.Empty)
            {
                xmlDocument.LoadXml(productXml);
                node = XmlHelper.Find(xmlDocument.ChildNodes[0], "//part[@type='DeliveryType']");
                if (node != null)
                    break;
            }
        }

        if (node != null)
        {
            // The found part is wrapped as <order><part …/></order>, replacing the basket item XML
            // that was loaded only for searching.
            string xmlProduct = string.Format("<order>{0}</order>", node.OuterXml);
            xmlDocument.LoadXml(xmlProduct);
        }
        else
        {
            // A fresh document is needed because the search loop may have left the last item's
            // product XML loaded.
            xmlDocument = new XmlDocument();
            var deliveryType = DeliveryTypeManager.Selected(PortalId);

            if (!deliveryType.IsNew)
            {
                string xmlProduct = ProductManager.GenerateProductXmlForPartsControl(deliveryType.ProductXml);
                xmlDocument.LoadXml(xmlProduct);
            }

        }
            deliveryTypePart.Culture = PreferenceHelper.GetUserLanguage();

            // This will load the XML, and render the output HTML which will be visible after the .Load event
            deliveryTypePart.LoadXML(xmlDocument);
    }

    /// <summary>
    /// The user's saved delivery XML takes priority. Only when it is empty does the portal's
    /// selected template supply a default, and a new template leaves the document empty.
    /// </summary>
    protected void BindDeliveryAddress()
    {
        XmlDocument xmlDocument = new XmlDocument();
        UserEntity user = UserManager.GetUser(CurrentUserGuid);

        if (user.DeliveryXml.Length > 0)
        {
            xmlDocument.LoadXml(user.DeliveryXml);
        }
        else // Use store default address
        {
            var deliveryTemplate = DeliveryTemplateManager.Selected(PortalId);

            if (!deliveryTemplate.IsNew)
            {
                string xmlProduct = ProductManager.GenerateProductXmlForPartsControl(deliveryTemplate.ProductXml);
                xmlDocument.LoadXml(xmlProduct);
            }
        }

        deliveryPart.Culture = PreferenceHelper.GetUserLanguage();

        deliveryPart.LoadXML(xmlDocument);
    }
}
