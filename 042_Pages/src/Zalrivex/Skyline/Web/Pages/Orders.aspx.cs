using System;
using System.Linq;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// Page which holds the user's orders grid.
    /// </summary>
    /// <remarks>
    /// 06/02/2017 DA-7978 - Show customised balance text
    /// </remarks>
    public partial class Orders : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// kinda property for master page
        /// </summary>
        protected global::ProfileCommon Profile
        {
            get { return (global::ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// kinda property for master page
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// need to type cast Master as the normal C# way fails for some reason (something to do with web sites vs apps)
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        /// <summary>
        /// On Page Load.
        /// </summary>
        /// <param name="sender">The object sending this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // These flags are set before the base load runs.
            HideLeftColumnByDefault = true;
            HideRightColumnByDefault = true;

            base.Page_Load(sender, e);

            // Hook link change event so we can change language
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            OrdersGrid.isUserGrid = true;

            // WASH-6262 If Pharos Uniprint is available, there will be no other orders if they have posted jobs
            Zalrivex.Skyline.DatabaseLayer.HelperClasses.PharosDetails pharos = ConfigurationManager.GetPharosLicense(PortalId, GetEfContext());
            // The balance message appears only when the licence belongs to this portal, Uniprint
            // is licensed and personal accounts are shown without cost codes.
            if (pharos != null && pharos.PortalId == PortalId &&
                Global.PharosUniprintLicensed && pharos.ShowPersonalAccount && !pharos.ShowCostCode)
            {
                ShowBalanceDiv.Visible = true;

                SkylineEntities efContext = GetEfContext();

                // WASH-6263 Customise the label text
                string initialText = efContext.OrderDetailStatus.Where(ods => ods.PortalId == this.PortalId &&
                    ods.InitialStatus).Select(ods => ods.EndUserDisplay).FirstOrDefault();

                // Each placeholder in the translated text is swapped for a portal-specific value.
                // If nothing matches in the database, the status name is empty and an empty strong
                // element remains.
                string txt = Translations.Website.RefundOrder;
                txt = txt.Replace("{OrderPlaced}",
                    "<strong>" + initialText + "</strong>");

                // This uses the first status flagged AwaitingPaperOriginals for this portal, and
                // FirstOrDefault gives null when none exists.
                string awaitingText = efContext.OrderDetailStatus.Where(ods => ods.PortalId == this.PortalId &&
                    ods.AwaitingPaperOriginals).Select(ods => ods.EndUserDisplay).FirstOrDefault();

                txt = txt.Replace("{AwaitingPaperOriginals}",
                    "<strong>" + awaitingText + "</strong>");
                 
                // WASH-6263 (part 2) Also replace the value of {delivery} and {priority} with the labels from the sys_config
                // Use default labels if not set...
                string deliveryLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
                // When the configured label is null or empty, the translated default text is used.
                string deliveryToken = string.IsNullOrEmpty(deliveryLabel) ? Translations.Common.Delivery : deliveryLabel;

                txt = txt.Replace("{delivery}",
                    deliveryToken);

                string priorityLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
                string priorityToken = string.IsNullOrEmpty(priorityLabel) ? Translations.Common.Priority : priorityLabel;

                txt = txt.Replace("{priority}",
                    priorityToken);

                // The status names are wrapped in strong tags, so the label shows this text as
                // HTML.
                UxLabelMessage.Text = txt;
            }
        }
    }
}
