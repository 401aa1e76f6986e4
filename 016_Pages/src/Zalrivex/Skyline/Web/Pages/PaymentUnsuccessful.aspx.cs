/*
 * Shows the payment-failure page. After the base page load, it subscribes to the master page's
 * language-change event and fills both labels with translated text. Typed properties cast the
 * request context's profile, application instance and master page to their concrete types.
 */
using System;
using Zalrivex.Skyline.Web.Objects.Enums;
using Stripe.Checkout;

namespace Zalrivex.Skyline.Web.Pages
{
    public class PaymentUnsuccessful : BasePage, System.Web.SessionState.IRequiresSessionState
    {

        #region Page Controls

        protected System.Web.UI.WebControls.Label UnsuccessfulLabel;
        protected System.Web.UI.WebControls.Label ContinueShoppingLabel;

        #endregion

        #region Page Methods

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            UnsuccessfulLabel.Text = Zalrivex.Skyline.Translations.Website.PaymentUnsuccessful;
            ContinueShoppingLabel.Text = Zalrivex.Skyline.Translations.Website.ContinueShopping;
        }

        #endregion

        protected global::ProfileCommon Profile
        {
            get { return (global::ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Hides the inherited Master so Page_Load can reach LanguageHasChanged; the direct cast
        /// throws InvalidCastException if the page's master is of another type.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }
    }
}
