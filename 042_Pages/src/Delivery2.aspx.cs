/*
 * Collects the delivery address and delivery type for checkout and writes them into the basket's
 * job data before moving on. On the first request, Page_Init fills both part controls. The type
 * comes from the first basket product that has one, or else from the portal's selected type. The
 * address comes from the user's stored delivery XML, or else from the selected delivery template.
 * The page's Next button and the header's Next link both run nextHyperLink_Click, which calls
 * doSubmit, chooses the header's NextURL from portal config and then asks the header to navigate.
 * The header's Save link runs doSubmit alone.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using App_Code;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Jdf.Parts;
using BasketItems = Zalrivex.Skyline.Objects.BasketItems;
using Website = Zalrivex.Skyline.Translations.Website;

public partial class Delivery2 : BasePage, IRequiresSessionState
{
    public bool allowFiltering;
    private bool TestingMode;

    #region Control Properties

    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon) Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax) Context.ApplicationInstance; }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage) base.Master; }
    }

    private bool checkoutHeader_hyperLinkClicked(object sender, CheckHeaderEventArgs e)
    {
        // Saving from the header stores the delivery details but does not move on; true lets the
        // header go on with its own handling. Next goes the way of the page's own Next button,
        // which submits, picks the payment page and navigates itself.
        if (e.ActiveLink == LinkClicked.SaveButton) doSubmit();
        if (e.ActiveLink == LinkClicked.Next)
        {
            nextHyperLink_Click(sender, EventArgs.Empty);
            return false;
        }
        return true;
    }

    #endregion

    #region Page Events

    /// <summary>
    /// Runs on every request, postbacks included, so the language and header-link handlers are
    /// attached again each time.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        nextButton.Text = Common.Next;
        Master.LanguageHasChanged += MasterPage_LanguageChanged;
        chkSave.Text = Website.SaveDeliveryAddress;
        // The box also controls SaveAddress, so while it is hidden nothing is saved even if it was
        // checked earlier.
        chkSave.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", PortalId));

        checkoutHeader.BackURL = "~/basket.aspx"; 
        validator.ErrorMessage = Website.RequiredDate;
        nextButton.Text = Common.Next;
        checkoutHeader.hyperLinkClicked += checkoutHeader_hyperLinkClicked;

        // This is only the default target; nextHyperLink_Click replaces it with a payment-aware
        // choice before navigating.
        checkoutHeader.NextURL = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId)) ? "~/Account.aspx" : "~/Confirmation.aspx";
    }

    #endregion


    #region Page Control Events


    /// <summary>
    /// Navigates only when the basket is non-empty and doSubmit succeeds; if doSubmit returns false
    /// the page stays put and shows no alert.
    /// </summary>
    protected void nextHyperLink_Click(object sender, EventArgs e)
    {
        var xml = BasketManager.GetBasket(this.CurrentUserGuid, GetEfContext());

        var count = xml.Count();    
        var zeroItemsCount = 0;

        foreach (BasketItems item in xml)
        {
            if (item.Price == 0) zeroItemsCount += 1;
        }

        // An empty basket also gives true (0 == 0), but that case never reaches the URL choice
        // because it takes the empty-basket branch.
        bool allProductsFree = (count == zeroItemsCount);

        if (count != 0)
        {
            if (doSubmit())
            {
                // Check config to see what the next screen on checkout should be
                // An account screen, payment gateway...
                var context = GetEfContext();
                // Missing settings count as "false", and TryParse leaves false on text that isn't
                // a boolean, so "yes" also means no payment and no account screen.
                var checkout = ConfigHelper.GetConfigString("checkout.paymentrequired", PortalId, context) ?? "false";
                var account = ConfigHelper.GetConfigString("Accounts.showAccountsScreen", PortalId, context) ?? "false";

                bool paymentRequired = false;
                bool.TryParse(checkout, out paymentRequired);

                bool showAccount = false;
                bool.TryParse(account, out showAccount);
                if (paymentRequired)
                {
                    var checkOutPayment = ConfigHelper.GetConfigString("checkout.payment", PortalId, context);
                    if (!string.IsNullOrEmpty(checkOutPayment))
                    {
                        // Provider names are compared in lower case, so "Stripe" and "STRIPE" both
                        // match. A basket where every item costs 0 skips the gateway and goes on
                        // as if no payment were needed.
                        switch (checkOutPayment.ToLower())
                        {
                            case "stripe":
                                checkoutHeader.NextURL = allProductsFree ? (showAccount ? "~/Account.aspx" : "~/Confirmation.aspx") : "~/Stripe.aspx";
                                break;
                            case "wpm":
                                checkoutHeader.NextURL = allProductsFree ? (showAccount ? "~/Account.aspx" : "~/Confirmation.aspx") : "~/wpm.aspx";
                                break;
                            default:
                                // An unknown provider name skips payment. If the provider setting
                                // is empty, NextURL keeps the value set in Page_Load.
                                checkoutHeader.NextURL = showAccount ? "~/Account.aspx" : "~/Confirmation.aspx";
                                break;
                        }
                    }
                }
                else
                {
                    checkoutHeader.NextURL = showAccount ? "~/Account.aspx" : "~/Confirmation.aspx";
                }
                // Hands navigation to the header, which uses the NextURL chosen just above.
                checkoutHeader.doNextButtonClicked();
            }
        }
        else
        {
            pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
        }
    }

    protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
    {
        // Checks the basket without the per-request EF context, then repeats the full emptiness
        // check inside nextHyperLink_Click.
        if (BasketManager.GetBasket(this.CurrentUserGuid).Count != 0)
        {
            nextHyperLink_Click(sender, e);
        }
        else
        {
            pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
        }
    }

    #endregion

    #region Utility

    /// <summary>
    /// Merges the delivery part and then the delivery-type part into the basket's job data, both
    /// using the portal's Jdf.Template. The address is saved after the delivery part but before the
    /// type is checked. If the type part is missing, the method returns false even though the
    /// address part and the saved address were already updated.
    /// </summary>
    protected bool doSubmit()
    {
        bool success;
        XmlDocument deliveryPartXml = deliveryPart.Order;


        XmlNodeList jdfPartNodeList = XmlHelper.GetPartOfType(deliveryPartXml, PartType.Delivery);
        if (jdfPartNodeList == null)
            return false;

        BasketManager.RefreshBasketJdf(jdfPartNodeList, "//part[@type='delivery']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

        //If its a local delivery, Save address or not...
        SaveAddress();

        XmlDocument deliveryTypeXml = deliveryTypePart.Order;

        XmlNodeList jdfDelTypePartNodeList = XmlHelper.GetPartOfType(deliveryTypeXml, PartType.DeliveryType);
        if (jdfDelTypePartNodeList == null)
            return false;

        BasketManager.RefreshBasketJdf(jdfDelTypePartNodeList, "//part[@type='deliverytype']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

        success = true;

        return success;
    }

    private void SaveAddress()
    {
        // The box must be both visible (set from config in Page_Load) and checked.
        if (chkSave.Visible && chkSave.Checked )
        {
            UserEntity tempUser = UserManager.GetUser(CurrentUserGuid);
            // Passes the delivery part's product inner XML and the selected template's id, and
            // keeps the user's existing application and user names.
            UserManager.Update(CurrentUserGuid, tempUser.ApplicationName, tempUser.UserName, deliveryPart.Product.InnerXml, DeliveryTemplateManager.Selected(PortalId).DeliveryTemplateId);
        }
    }
   
    #endregion

    /// <summary>
    /// Binding is skipped on postbacks, so a postback never reloads the part controls from the
    /// basket or templates.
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
    /// The first basket item whose product XML contains a DeliveryType part wins; later items are
    /// not read. One XmlDocument is reused, and each LoadXml replaces its contents.
    /// </summary>
    private void BindDeliveryType()
    {
        //Check basket items for delivery type...
        XmlNode deliveryTypeNode = null;
        var deliveryTypeXml = new XmlDocument();

        var itemList = BasketManager.GetBasket(this.CurrentUserGuid, GetEfContext());
        foreach (var item in itemList)
        {
            var prodXML = item.ProductXml;
            if (prodXML != string.Empty)
            {
                //Create a XML and find delivery type node
                deliveryTypeXml.LoadXml(prodXML);
                deliveryTypeNode = XmlHelper.Find(deliveryTypeXml.ChildNodes[0], "//part[@type='DeliveryType']");
                if (deliveryTypeNode != null)
                {
                    break;
                }
            }
        }

        if (deliveryTypeNode != null)
        {
            //Build delivery types XML
            var xmlStr = $"<order>{deliveryTypeNode.OuterXml}</order>";
            deliveryTypeXml.LoadXml(xmlStr);
        }
        else
        {
            // Starts from a fresh document so no product XML from the loop is left over; if the
            // selected type is new, the control gets an empty document.
            deliveryTypeXml = new XmlDocument();
            DeliveryTypeEntity deliveryType = DeliveryTypeManager.Selected(PortalId);
            if (!deliveryType.IsNew)
            {
                var deliveryXml = ProductManager.GenerateProductXmlForPartsControl(deliveryType.ProductXml);
                deliveryTypeXml.LoadXml(deliveryXml);
            }
        }

        // The culture is set before LoadXML so the part is loaded in the user's language.
        deliveryTypePart.Culture = PreferenceHelper.GetUserLanguage(); 
        //Load  delivery types...
        deliveryTypePart.LoadXML(deliveryTypeXml);
    }

    protected void BindDeliveryAddress()
    {
        var deliveryXML = new XmlDocument();     
        UserEntity user = UserManager.GetUser(this.CurrentUserGuid);
        // A non-empty stored address is used even when a delivery template exists.
        if (user.DeliveryXml.Length > 0)
        {
            deliveryXML.LoadXml(user.DeliveryXml);
        }
        else
        {
            DeliveryTemplateEntity delivery = DeliveryTemplateManager.Selected(PortalId);
            if (!delivery.IsNew)
            {
                var deliveryXml = ProductManager.GenerateProductXmlForPartsControl(delivery.ProductXml);
                deliveryXML.LoadXml(deliveryXml);
            }
        }

        deliveryPart.Culture = PreferenceHelper.GetUserLanguage();
        deliveryPart.LoadXML(deliveryXML);
    }
}
