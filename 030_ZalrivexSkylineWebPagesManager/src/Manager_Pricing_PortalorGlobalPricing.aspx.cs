/*
 * Lets a manager switch a portal between shared global pricing and its own portal pricing by
 * writing the per-portal setting pricing.useglobalpricing through ConfigurationManager. Each link
 * handler updates that setting, then calls RefreshSettings, then refreshes the master page, so the
 * page and its layout show the new mode in the same postback. Reverting to global pricing also
 * deletes all of the portal's price parts before the flag is set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.ExceptionHandling;
using eWorld.UI;
using Telerik.Web.UI;
using Zalrivex.Skyline.TypedListsAndQuickViews;
using Zalrivex.Skyline.DatabaseSpecific;
using Zalrivex.Skyline.Web.Pages.Manager.Distribution;


namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public class Manager_Pricing_PortalorGlobalPricing : ManagerBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Label GlobalPricingLabel;
        protected Label GlobalPricingMessageLabel;
        protected LinkButton EditLocallyLink;
        protected Image Image7;
        protected LinkButton UsePortalPricingWithoutCopyLink;
        protected Image Image1;
        protected Panel GlobalPricingPanel;
        protected Label PortalPricingLabel;
        protected Label PortalPricingMessageLabel;
        protected LinkButton RevertToGlobalPricingLink;
        protected Image Image2;
        protected Panel portalPricingPanel;

        /// <summary>
        /// Stores "false" as a string, so the portal uses its own pricing; no price parts are added
        /// or removed here.
        /// </summary>
        protected void EditLocallyLink_Click(object sender, System.EventArgs e)
        {
            ConfigurationManager.Update(this.PortalId, "false", "pricing.useglobalpricing");
            RefreshSettings();
            this.Master.Refresh();
        }

        protected void RevertToPortalPricingWithoutCopyLink_Click(object sender, System.EventArgs e)
        {
            ConfigurationManager.Update(this.PortalId, "false", "pricing.useglobalpricing");
            RefreshSettings();
            this.Master.Refresh();
        }

        /// <summary>
        /// Deletes the portal's price parts first and only then sets the flag to "true", so the
        /// portal relies on global pricing alone from then on.
        /// </summary>
        protected void RevertToGlobalPricingLink_Click(object sender, EventArgs e)
        {
            PricingManager.DeleteAllPortalPriceParts(this.PortalId);
            ConfigurationManager.Update(this.PortalId, "true", "pricing.useglobalpricing");
            RefreshSettings();
            this.Master.Refresh();

        }
        #region Debugging Properties - Do Not Remove

        protected global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Hides the base Master with a typed cast so the handlers can call Refresh; the cast fails
        /// if the page is placed in a master of another type.
        /// </summary>
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        #endregion
    }
}
