/*
 * Checkout delivery step. On the first request it fills the delivery parts control from the user's
 * saved delivery XML, or else from the portal's selected delivery template. Each load sets
 * translated captions and picks the checkout header's next page from portal settings. The Next
 * link on the header and the page's own next buttons all go through DoSubmit. DoSubmit writes the
 * order's delivery parts into the basket JDF and, when asked, stores the address on the user.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using System.Xml;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Jdf.Parts;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Jdf;
using System.Web.SessionState;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library.DataObjects;


namespace Zalrivex.Skyline.Web.Pages
{
	public partial class Delivery : Zalrivex.Skyline.Web.Pages.BasePage, IRequiresSessionState
	{
		protected Telerik.Web.UI.RadAjaxPanel pnl;
		protected Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;
		protected Zalrivex.Skyline.Jdf.WebControls.Parts deliveryPart;
		protected CheckBox chkSave;
		protected Telerik.Web.UI.RadButton nextButton;
		protected Panel nextHyperLink;
		protected Panel wrapper;

		/// <summary>
		/// Typed accessors that cast the base Profile, ApplicationInstance and Master to this
		/// site's concrete types.
		/// </summary>
		new protected global::ProfileCommon Profile {
			get {
				return ((global::ProfileCommon)(this.Context.Profile));
			}
		}

		new protected global::ASP.global_asax ApplicationInstance {
			get {
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		public new Zalrivex.Skyline.Web.Pages.MasterPage Master
		{
			get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
		}

		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);

			nextButton.Text = Zalrivex.Skyline.Translations.Common.Next;

			Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

			checkoutHeader.hyperLinkClicked += new CheckoutHeader.OnHyperLinkClicked(checkoutHeader_hyperLinkClicked);

			chkSave.Text = Zalrivex.Skyline.Translations.Website.SaveDeliveryAddress;
			chkSave.Visible = Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", base.PortalId));

			// Routing: with the delivery-type page on, go to DeliveryType; otherwise go to
			// Account, or to Confirmation when the accounts screen is off.
			if (Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.ShowDeliveryTypePage", base.PortalId)))
			{
				checkoutHeader.NextURL = "~/DeliveryType.aspx";
			}
			else
			{
				checkoutHeader.NextURL = "~/Account.aspx";

				if (!Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", base.PortalId)))
				{
					checkoutHeader.NextURL = "~/Confirmation.aspx";
				}
			}
			checkoutHeader.BackURL = "~/basket.aspx";
		}

		protected void Page_Init(object sender, EventArgs e)
		{
			// Binding only on the first request keeps postbacks from reloading the template over
			// the control's current content.
			if (!Page.IsPostBack)
			{
				BindDeliveryAddress();
			}
		}

		/// <summary>
		/// Only the Next link can be blocked, and only when DoSubmit fails; every other link
		/// returns true.
		/// </summary>
		private bool checkoutHeader_hyperLinkClicked(object sender, Zalrivex.Skyline.Web.Controls.CheckHeaderEventArgs e)
		{
			if (e.ActiveLink == Zalrivex.Skyline.Web.Controls.LinkClicked.Next)
			{
				return DoSubmit();
			}
			return true;
		}

		protected bool DoSubmit()
		{
			XmlDocument jdfOrder = deliveryPart.Order;

			XmlNodeList partList = jdfOrder.GetPartOfType(PartType.Delivery);

			// With no delivery parts, nothing is written or saved and false tells callers not to
			// advance.
			if (partList == null) {
				return false;
			}

			// Hands the delivery parts to the basket with an XPath selecting delivery parts and
			// the portal's JDF template, for the current user.
			BasketManager.RefreshBasketJdf(partList, "//part[@type='delivery']", Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

			SaveAddress();

			return true;
		}

		private void SaveAddress()
		{
			// Saves only when the save option was shown by portal setting and the user ticked it.
			if ((chkSave.Visible) && (chkSave.Checked)) {
				var user = UserManager.GetUser(CurrentUserGuid);
				UserManager.Update(CurrentUserGuid, user.ApplicationName, user.UserName, deliveryPart.Product.InnerXml, (DeliveryTemplateManager.Selected(PortalId)).DeliveryTemplateId);
			}
		}

		protected void BindDeliveryAddress()
		{
			var deliveryTemplateXml = new XmlDocument();
			var user = UserManager.GetUser(CurrentUserGuid);

			// Saved XML takes precedence; with neither saved XML nor an existing template, an
			// empty document is loaded into the control.
			if (user.DeliveryXml.Length > 0)
			{
				deliveryTemplateXml.LoadXml(user.DeliveryXml);
			}
			else
			{
				var tmpDeliveryTemplate = DeliveryTemplateManager.Selected(PortalId);

				if (!tmpDeliveryTemplate.IsNew)
				{
					var generatedXml = ProductManager.GenerateProductXmlForPartsControl(tmpDeliveryTemplate.ProductXml);

					deliveryTemplateXml.LoadXml(generatedXml);
				}
			}
			deliveryPart.Culture = App_Code.PreferenceHelper.GetUserLanguage();
			deliveryPart.LoadXML(deliveryTemplateXml);
		}

		protected void nextHyperLink_Click(object sender, EventArgs e)
		{
			var basketJdfList = BasketManager.GetBasket(CurrentUserGuid);

			// An empty basket raises an alert and skips submission, so checkout does not advance.
			if (basketJdfList.Count == 0)
			{
				this.pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
			}
			else
			{
				if (DoSubmit())
				{
					checkoutHeader.doNextButtonClicked();
				}
			}
		}


		/// <summary>
		/// Same flow as nextHyperLink_Click, for the image button.
		/// </summary>
		protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
		{
			var basketJdfList = BasketManager.GetBasket(CurrentUserGuid);

			if (basketJdfList.Count == 0)
			{
				this.pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);	
			}
			else
			{
				if (DoSubmit())
				{
					checkoutHeader.doNextButtonClicked();
				}
			}
		}
	}
} 
