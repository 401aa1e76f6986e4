/*
 * Shows the current user's orders grid with both side columns hidden. When this portal's license
 * allows a personal account without cost codes, it also shows a balance section. The refund
 * message for that section is a translated template whose placeholders are filled with this
 * portal's status names and its delivery and priority labels.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Linq;
  using Zalrivex.Skyline.BusinessLayer;
  using Zalrivex.Skyline.Web.Controls;
  using Zalrivex.Skyline.Translations;
  using Telerik.Web.UI;
  public partial class Orders : BasePage {
    protected override void Page_Load(object sender, EventArgs e) {
      // These are assigned before base.Page_Load is called, so the base load already sees both
      // columns hidden.
      this.HideLeftColumnByDefault = true;
      this.HideRightColumnByDefault = true;
      base.Page_Load(sender, e);
      Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
      OrdersGrid.isUserGrid = true;
      var pharosDetails = ConfigurationManager.GetPharosLicense(this.PortalId, GetEfContext());
      // Every part must hold: a license record for this same portal, the global Uniprint flag,
      // personal accounts shown, and cost codes not shown.
      if (pharosDetails != null && (pharosDetails.PortalId == PortalId && (Global.PharosUniprintLicensed && pharosDetails.ShowPersonalAccount) && !pharosDetails.ShowCostCode)) {
        this.ShowBalanceDiv.Visible = true;
        var efContext = GetEfContext();
        // Takes the display text of the first status flagged as initial for this portal. If there
        // is none the value is null, and the placeholder becomes empty strong tags.
        var orderDetailStatuses = (from ods in efContext.OrderDetailStatus where (ods.PortalId == PortalId && ods.InitialStatus) select ods.EndUserDisplay).FirstOrDefault();

        var refundMessage = Zalrivex.Skyline.Translations.Website.RefundOrder;
        refundMessage = refundMessage.Replace("{OrderPlaced}", "<strong>" + orderDetailStatuses + "</strong>");
        var awaitingPaperOriginals = (from ods in efContext.OrderDetailStatus where (ods.PortalId == PortalId && ods.AwaitingPaperOriginals) select ods.EndUserDisplay).FirstOrDefault();
        refundMessage = refundMessage.Replace("{AwaitingPaperOriginals}", "<strong>" + awaitingPaperOriginals + "</strong>");
        var deliveryLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", this.PortalId);
        // A delivery label configured for the portal overrides the translated default; an empty or
        // missing value falls back to the translation.
        var deliveryref = string.IsNullOrEmpty(deliveryLabel) ? Skyline.Translations.Common.Delivery : deliveryLabel;
        refundMessage = refundMessage.Replace("{delivery}", deliveryref);
        var priorityLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", this.PortalId);
        var priorityRef = string.IsNullOrEmpty(priorityLabel) ? Skyline.Translations.Common.Priority : priorityLabel;
        refundMessage = refundMessage.Replace("{priority}", priorityRef);
        this.UxLabelMessage.Text = refundMessage;
      }
    }
  }
}
