/*
 * Sets up the orders page with both side columns hidden and marks the orders grid as a user grid.
 * When this portal's Pharos Uniprint licence enables the personal account without cost codes, it
 * also shows a balance panel. The panel's message is a translated template whose placeholders are
 * filled with status names and labels read from this portal's data and configuration.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.EntityClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.Library.Security;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.EntityFramework.Enums;
using Zalrivex.Skyline.Library.Helpers;
using Zalrivex.Skyline.Web.Pages.Cart.Helpers;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library.DynamicPaths;
using Zalrivex.Skyline.Web.Controls.WebControls;
using Zalrivex.Skyline.Web.DataSources;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages
{
	public partial class Orders : BasePage
	{
		protected override void Page_Load(object sender, EventArgs e)
		{
			HideLeftColumnByDefault = true;
			HideRightColumnByDefault = true;
			base.Page_Load(sender, e);

			MasterPage master = (MasterPage)Master;

			Master.LanguageHasChanged += MasterPage_LanguageChanged;
			this.OrdersGrid.isUserGrid = true;

			var pharosLicense = ConfigurationManager.GetPharosLicense(PortalId, this.GetEfContext());
			// The licence must exist and belong to this portal, and the global Uniprint flag must
			// be on. The panel then appears only when the personal account is shown and cost codes
			// are not.
			if (pharosLicense != null && pharosLicense.PortalId == PortalId && Global.PharosUniprintLicensed && pharosLicense.ShowPersonalAccount && pharosLicense.ShowCostCode == false)
			{
				ShowBalanceDiv.Visible = true;

				var context = GetEfContext();

				// Takes the end-user label of the first status flagged as initial for this portal.
				// If there is none, the value is null and the placeholder becomes empty strong
				// tags.
				var orderDetailsPlaced =
					context.OrderDetailStatus.Where(
							ods => ods.PortalId == PortalId && ods.InitialStatus == true)
						.Select(ods => ods.EndUserDisplay).FirstOrDefault();

				string message = Translations.Website.RefundOrder;
				// string.Replace is case-sensitive, so the template must contain exactly
				// {OrderPlaced}. The status name is inserted as raw HTML inside strong tags.
				message = message.Replace("{OrderPlaced}", "<strong>" + orderDetailsPlaced + "</strong>");

				var awaitingPaperOriguals =
					context.OrderDetailStatus.Where(
							ods => ods.PortalId == PortalId && ods.AwaitingPaperOriginals == true)
						.Select(ods => ods.EndUserDisplay).FirstOrDefault();

				message = message.Replace("{AwaitingPaperOriginals}",
					"<strong>" + awaitingPaperOriguals + "</strong>");

				string deliveryLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
				// A configured label overrides the translated default. For example, an empty or
				// missing accounts.DeliveryLabel yields Translations.Common.Delivery.
				string delivery = string.IsNullOrEmpty(deliveryLabel) ? Translations.Common.Delivery : deliveryLabel;

				message = message.Replace("{delivery}", delivery);

				string priorityLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
				string priority = string.IsNullOrEmpty(priorityLabel) ? Translations.Common.Priority : priorityLabel;

				message = message.Replace("{priority}", priority);

				UxLabelMessage.Text = message;
			}
		}
	}
}
