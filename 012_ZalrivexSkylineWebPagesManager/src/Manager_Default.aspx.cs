/*
 * Code-behind for a manager landing page that holds references to its labels, links and panels,
 * fills some of their text from the Translations resources, and exposes typed views of the
 * request's profile, application instance and master page. The three properties only cast objects
 * already held by the page context or the base page.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Manager_Default : ManagerBasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// These protected fields are bound to the page markup's controls with matching IDs, so
        /// renaming one means renaming its markup ID too.
        /// </summary>
        protected RadLabel UxLabelSubscrition;
        protected RadLabel UxLabelSubscritionExpriryDate;
        protected Panel SubscriptionPanel;
        protected RadLabel UxLabelSubscritionExpired;
        protected RadLabel UxLabelSubscritionExpriedDate;
        protected Panel SubscriptionPanelWarning;
        protected Literal ReportsHeaderLabel;
        protected HyperLink OrderReportsLink;
        protected HtmlGenericControl Span4;
        protected HyperLink tablereportslink;
        protected HtmlGenericControl Span2;
        protected HyperLink approvalLink;
        protected HtmlGenericControl Span5;
        protected Literal OrderSectionHeaderLabel;
        protected HyperLink OrdersLabel;
        protected Literal OrdersDescriptionLabel;
        protected HyperLink ArchiveLabel;
        protected HyperLink MissingOrders;
        protected Literal MissingOrdersDescriptionLabel;

        /// <summary>
        /// Sets display text for the report and order headings and links only; the subscription,
        /// span, approval and missing-orders controls keep whatever text they have.
        /// </summary>
        private void Translate()
        {
            this.ReportsHeaderLabel.Text = Translations.Website.Reports;
            this.OrderSectionHeaderLabel.Text = Translations.Common.Orders;
            this.OrdersLabel.Text = Translations.Website.LiveOrders;
            this.OrdersDescriptionLabel.Text = Translations.Website.ViewOrders;
            this.ArchiveLabel.Text = Translations.Website.ArchivedOrders;
            this.OrderReportsLink.Text = Translations.Website.TableReports;
            this.tablereportslink.Text = Translations.Website.LegacyTableReports;
        }

        protected global::ProfileCommon Profile
        {
            get
            {
                // An explicit cast passes null through but throws InvalidCastException if the
                // context profile is some other type.
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        public Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                // Hides the base Master property with the site's own master page type, so callers
                // reach its members without casting.
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
