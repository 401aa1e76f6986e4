/*
 * Checkout step that collects a delivery address and a delivery type before the user moves on to
 * payment, accounts or confirmation. On the first request Page_Init fills the two part controls,
 * either from data already stored for the user or basket or from the portal's selected templates.
 * When Next is pressed, nextHyperLink_Click checks the basket and calls doSubmit. doSubmit writes
 * both parts into the basket JDF and may save the address. The next URL is then chosen from
 * payment and accounts config, and the header navigates. Page_Load sets texts, handlers and a
 * default next URL on every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework.Services;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Jdf.Parts;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Web.Pages;
using SD.LLBLGen.Pro.ORMSupportClasses;


public partial class Delivery2 : BasePage
{
	public bool allowFiltering;

	private bool TestingMode = false;

	/// <summary>
	/// Hides the base Master with the site's master type so Page_Load can attach to
	/// LanguageHasChanged; the cast throws if the page runs under any other master type.
	/// </summary>
	public new Zalrivex.Skyline.Web.Pages.MasterPage Master
	{
		get
		{
			return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
		}
	}

	/// <summary>
	/// For Next it runs the same submit-and-navigate path as the page button and returns false;
	/// every other link returns true.
	/// </summary>
	private bool checkoutHeader_hyperLinkClicked(object sender, Zalrivex.Skyline.Web.Controls.CheckHeaderEventArgs e)
	{
		switch (e.ActiveLink)
		{
			case Zalrivex.Skyline.Web.Controls.LinkClicked.Next:
				// nextHyperLink_Click submits, picks the destination and navigates itself.
				nextHyperLink_Click(sender, EventArgs.Empty);
				return false;
			default:
				break;
		}
		return true;
	}

	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);

		this.nextButton.Text = Zalrivex.Skyline.Translations.Common.Next;

		Master.LanguageHasChanged += new Zalrivex.Skyline.Web.Pages.MasterPageLanguageChanged(MasterPage_LanguageChanged);

		this.chkSave.Text = Zalrivex.Skyline.Translations.Website.SaveDeliveryAddress;
		// The same config value also gates saving, because SaveAddress only acts while the
		// checkbox is visible.
		this.chkSave.Visible = Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", this.PortalId));
		this.checkoutHeader.BackURL = "~/basket.aspx";
		this.validator.ErrorMessage = Zalrivex.Skyline.Translations.Website.RequiredDate;
		this.nextButton.Text = Zalrivex.Skyline.Translations.Common.Next;

		checkoutHeader.hyperLinkClicked += new Zalrivex.Skyline.Web.Controls.CheckoutHeader.OnHyperLinkClicked(checkoutHeader_hyperLinkClicked);

		// This is only a default; nextHyperLink_Click overwrites NextURL after a successful
		// submit, except when payment is required but no provider is configured.
		if (Convert.ToBoolean(ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId)))
		{
			this.checkoutHeader.NextURL = "~/Account.aspx";
		}
		else
		{
			this.checkoutHeader.NextURL = "~/Confirmation.aspx";
		}
	}

	/// <summary>
	/// An order counts as a quotation when every item has price 0. For example, with 3 items all at
	/// 0 the quotation is true and payment pages are skipped; with one priced item it is false. An
	/// empty basket also gives true, but that case goes to the alert branch.
	/// </summary>
	protected void nextHyperLink_Click(object sender, EventArgs e)
	{
		// is the basket empty
		var basket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
		var basketItemCount = basket.Count;
		var basketItemPriceMissing = 0;

		foreach (var item in basket)
		{
			if (item.Price == 0)
				basketItemPriceMissing++;
		}
		var quotation = basketItemCount == basketItemPriceMissing;

		if (basketItemCount > 0)
		{
			if (doSubmit())
			{
				// When Payment Required find which provider is used.
				var ef = GetEfContext();
				// A missing setting falls back to "false", and TryParse leaves the flag false for
				// any text it cannot parse.
				string paymentRequiredstr = ConfigHelper.GetConfigString("checkout.paymentrequired", PortalId, ef) ?? "false";
				string showAccountsScreenstr = ConfigHelper.GetConfigString("Accounts.showAccountsScreen", PortalId, ef) ?? "false";
				bool paymentRequired = false, showAccountsScreen = false;
				bool.TryParse(paymentRequiredstr, out paymentRequired);
				bool.TryParse(showAccountsScreenstr, out showAccountsScreen);

				if (paymentRequired)
				{
					var checkoutProvider = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("checkout.payment", PortalId, ef);

					if (!string.IsNullOrEmpty(checkoutProvider))
					{
						// Provider names match regardless of case; an unknown provider goes
						// straight to accounts or confirmation.
						switch (checkoutProvider.ToLower())
						{
							case "stripe":
								if (quotation)
									checkoutHeader.NextURL = showAccountsScreen ? "~/Account.aspx" : "~/Confirmation.aspx";
								else
									this.checkoutHeader.NextURL = "~/Stripe.aspx";
								break;
							case "wpm":
								if (quotation)
									checkoutHeader.NextURL = showAccountsScreen ? "~/Account.aspx" : "~/Confirmation.aspx";
								else
									checkoutHeader.NextURL = "~/wpm.aspx";
								break;
							default:
								checkoutHeader.NextURL = showAccountsScreen ? "~/Account.aspx" : "~/Confirmation.aspx";
								break;
						}
					}
				}
				else
					checkoutHeader.NextURL = showAccountsScreen ? "~/Account.aspx" : "~/Confirmation.aspx";

				// Navigation happens only after doSubmit returns true; a failed submit leaves the
				// user on this page without an alert.
				checkoutHeader.doNextButtonClicked();
			}
		}
		else
		{
			// empty
			this.pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
		}
	}

	protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
	{
		// is the basket empty
		if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
		{
			nextHyperLink_Click(sender, e);
		}
		else
		{
			// empty
			this.pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
		}
	}

	/// <summary>
	/// The address part is written and saved before the delivery type is read. If the delivery-type
	/// part is missing, the address is already in the basket and the method still returns false.
	/// </summary>
	protected bool doSubmit()
	{
		bool retVal = true;

		System.Xml.XmlDocument xmlDoc = this.deliveryPart.Order;
		System.Xml.XmlNodeList itemList = XmlHelper.GetPartOfType(xmlDoc, PartType.Delivery);

		if (itemList == null)
			return false; // no delivery items

		// if the basket is not empty lets refresh it adding the deliver to the basket.
		BasketManager.RefreshBasketJdf(itemList, "//part[@type='delivery']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

		// save the users delivery address (if checkbox true)
		SaveAddress();

		#region delivery type
		System.Xml.XmlDocument xmlDocDeliveryType = this.deliveryTypePart.Order;
		System.Xml.XmlNodeList itemListDeliveryType = XmlHelper.GetPartOfType(xmlDocDeliveryType, PartType.DeliveryType);

		if (itemListDeliveryType == null)
			return false; // no delivery items


		// if the basket is not empty lets refresh it adding the deliver to the basket.
		BasketManager.RefreshBasketJdf(itemListDeliveryType, "//part[@type='deliverytype']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);
		#endregion

		return retVal;
	}

	private void SaveAddress()
	{
		if (this.chkSave.Visible && chkSave.Checked)
		{
			// remember the delivery address added
			var user = UserManager.GetUser(CurrentUserGuid);

			// Stores the control's product inner XML as the user's delivery XML, which
			// BindDeliveryAddress loads first on later visits, together with the portal's selected
			// delivery template id.
			UserManager.Update(CurrentUserGuid, user.ApplicationName, user.UserName, this.deliveryPart.Product.InnerXml, DeliveryTemplateManager.Selected(this.PortalId).DeliveryTemplateId);
		}
	}

	protected void Page_Init(Object sender, EventArgs e)
	{
		// Binding runs only on the first request, not on postbacks.
		if (!Page.IsPostBack)
		{
			BindDeliveryType();
			BindDeliveryAddress();
		}
	}

	private void BindDeliveryType()
	{
		#region add deliverytype
		// deliverytype
		System.Xml.XmlNode deliveryTypePartProductContainer = null;
		System.Xml.XmlDocument deliveryTypePartProduct = new System.Xml.XmlDocument();
		// let's loop through basket items.
		var basket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
		// The first basket item whose product XML contains a DeliveryType part wins; items with
		// empty product XML are skipped.
		foreach (BasketItems b in basket)
		{
			var productXml = b.ProductXml; // get the productxml from basket row.
			if (productXml != string.Empty)
			{
				deliveryTypePartProduct.LoadXml(productXml);
				deliveryTypePartProductContainer = XmlHelper.Find(deliveryTypePartProduct.ChildNodes[0], "//part[@type='DeliveryType']");

				if (deliveryTypePartProductContainer != null)
					break; // we have found deliver to add to page
			}
		}

		if (deliveryTypePartProductContainer != null)
		{
			// we found the delivery address in the basket. Lets put it on the page.
			var xml = string.Format(@"<order>{0}</order>", deliveryTypePartProductContainer.OuterXml);

			deliveryTypePartProduct.LoadXml(xml);
		}
		else
		{
			// Falls back to the portal's selected delivery type; when that entity is new, the
			// document stays empty and the control receives no parts.
			var dtype = DeliveryTypeManager.Selected(this.PortalId);
			if (!dtype.IsNew)
			{
				var productXml2 = ProductManager.GenerateProductXmlForPartsControl(dtype.ProductXml);

				deliveryTypePartProduct.LoadXml(productXml2);
			}
		}

		this.deliveryTypePart.Culture = App_Code.PreferenceHelper.GetUserLanguage();
		this.deliveryTypePart.LoadXML(deliveryTypePartProduct);
		#endregion
	}

	protected void BindDeliveryAddress()
	{
		// bind the delivery address panel
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

		// first check to see if the user has a delivery address
		var user = UserManager.GetUser(CurrentUserGuid);

		// A saved delivery address takes precedence over the portal's delivery template.
		if (user.DeliveryXml.Length > 0)
		{
			xmlDoc.LoadXml(user.DeliveryXml);
		}
		else
		{
			var dtemplate = DeliveryTemplateManager.Selected(this.PortalId);
			if (!dtemplate.IsNew)
			{
				var productXml = ProductManager.GenerateProductXmlForPartsControl(dtemplate.ProductXml);
				xmlDoc.LoadXml(productXml);
			}
		}

		this.deliveryPart.Culture = App_Code.PreferenceHelper.GetUserLanguage();
		this.deliveryPart.LoadXML(xmlDoc);
	}
}
