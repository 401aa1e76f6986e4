/*
 * Checkout step where the customer picks a delivery type. On the first request the parts control
 * is loaded with the DeliveryType part of the first basket item that has one, or else with the
 * portal's selected delivery-type product. Each load wires the header and master-page events and
 * sets the header's next URL from configuration: the accounts screen, or a payment page unless
 * every basket item is free. The next button, the image button and the header's delivery link all
 * submit via doSubmit, which writes the chosen delivery-type parts back into the basket's JDF.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Jdf.WebControls;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class DeliveryType : BasePage
    {
        private string man = string.Empty;
        /// <summary>
        /// Only DELIVERYLINK submits, and doSubmit's result is ignored; the handler returns true in
        /// every case.
        /// </summary>
        private bool checkoutHeader_hyperLinkClicked(object sender, CheckHeaderEventArgs e)
        {
            switch (e.ActiveLink)
            {
                case LinkClicked.DELIVERYLINK:
                    doSubmit();
                    break;
                default:
                    //nothing
                    break;
            }
            return true;
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // BindDeliveryType is not called on postbacks.
            if (!Page.IsPostBack)
            {
                BindDeliveryType();

            }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            nextButton.Text = Translations.Common.Next;

            // Event subscriptions are repeated on every request because each request builds new
            // page and control objects.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            checkoutHeader.hyperLinkClicked += new CheckoutHeader.OnHyperLinkClicked(checkoutHeader_hyperLinkClicked);

            int inBasket = 0;
            int price0 = 0;
            var basket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
            inBasket = basket.Count;

            foreach (var b in basket)
            {
                if (b.Price == 0)
                {
                    price0++;
                }
            }

            // True when every item has Price 0, and also for an empty basket (0 == 0); three items
            // with two free gives false.
            bool nextStep = (inBasket == price0);
            // The accounts-screen setting takes precedence, and in that branch BackURL is not set
            // here.
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId)))
            {
                checkoutHeader.NextURL = "~/Account.aspx";
            }
            else
            {
                // A missing setting counts as "false", and a value TryParse cannot read leaves
                // Payment false.
                string paymentRequired = ConfigHelper.GetConfigString("checkout.paymentrequired", PortalId, GetEfContext()) ?? "false";
                bool Payment = false;
                Boolean.TryParse(paymentRequired, out Payment);
                if (Payment)
                {
                    var checkoutSystem = ConfigHelper.GetConfigString("checkout.payment", PortalId, GetEfContext());
                    if (!string.IsNullOrEmpty(checkoutSystem))
                    {
                        // Provider names are compared lower-case; stripe and wpm go to their own
                        // page unless the basket is all free, and other names go to confirmation.
                        switch (checkoutSystem.ToLower())
                        {
                            case "stripe":
                                checkoutHeader.NextURL = nextStep
                    ? checkoutHeader.NextURL = "~/Confirmation.aspx"
                                                : checkoutHeader.NextURL = "~/Stripe.aspx";
                                break;
                            case "wpm":
                                checkoutHeader.NextURL = nextStep
                    ? checkoutHeader.NextURL = "~/Confirmation.aspx"
                                            : checkoutHeader.NextURL = "~/wpm.aspx";
                                break;
                            default:
                                checkoutHeader.NextURL = "~/Confirmation.aspx";
                                break;
                        }
                    }
                }
                else
                {
                    checkoutHeader.NextURL = "~/Confirmation.aspx";
                }
                checkoutHeader.BackURL = "~/delivery.aspx";
            }
        }

        private void BindDeliveryType()
        {
            XmlNode deliveryType = null;
            XmlDocument xmlMyBasket = new XmlDocument();

            List<Zalrivex.Skyline.Objects.BasketItems> listBasket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());

            foreach (Zalrivex.Skyline.Objects.BasketItems basketItem in listBasket)
            {
                string basketXml = basketItem.ProductXml;
                // Each item's XML is loaded into the same document, replacing what was there.
                if (basketXml != string.Empty)
                {
                    xmlMyBasket.LoadXml(basketXml);
                    // The '//' XPath searches the whole loaded document, not just below the first
                    // child.
                    deliveryType = XmlHelper.Find(xmlMyBasket.ChildNodes[0], @"//part[@type='DeliveryType']");
                    if (deliveryType != null)
                        break;
                }
            }
            if (deliveryType != null)
            {
                // OuterXml is read into the string before LoadXml replaces the document that owns
                // the node.
                string test = String.Format("<order>{0}</order>", deliveryType.OuterXml);
                xmlMyBasket.LoadXml(test);
            }
            else
            {
                var selected = DeliveryTypeManager.Selected(PortalId);
                // Fallback: the portal's selected delivery type, used only when it is not a new
                // record.
                if (!selected.IsNew)
                {
                    string test = ProductManager.GenerateProductXmlForPartsControl(selected.ProductXml);
                    xmlMyBasket.LoadXml(test);
                }
            }
            // Culture is set before the XML is loaded into the control.
            Parts.Culture = PreferenceHelper.GetUserLanguage();
            Parts.LoadXML(xmlMyBasket);
        }

        protected bool doSubmit()
        {
            bool result = true;
            XmlDocument xmlDocument = Parts.Order;
            XmlNodeList deliveryType = XmlHelper.GetPartOfType(xmlDocument, Jdf.Parts.PartType.DeliveryType);
            // Only a null node list fails; an empty list still counts as success.
            if (deliveryType == null)
            {
                result = false;
            }
            else
            {
                BasketManager.RefreshBasketJdf(deliveryType, @"//part[@type='deliverytype']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);
                result = true;
            }
            return result;
        }

        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // An empty basket only raises an alert; otherwise the header moves to the next step
            // after a successful submit.
            if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
            {
                bool result = doSubmit();
                if (result)
                    checkoutHeader.doNextButtonClicked();
            }
            else
            {
                pnl.Alert(Translations.Website.EmptyBasket);
            }
        }
        protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
        {
            // Same flow as nextHyperLink_Click, for the image button.
            if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
            {
                bool result = doSubmit();
                if (result)
                    checkoutHeader.doNextButtonClicked();
            }
            else
            {
                pnl.Alert(Translations.Website.EmptyBasket);
            }
        }
    }
}
