/*
 * Manager landing page whose report and order links get their captions from the Website and Common
 * translation resources in Translate.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Helpers;
using Zalrivex.Skyline.Web.Pages;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
	public class Manager_Default : ManagerBasePage
	{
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
		/// Fills the section headers, the live and archived orders links, the orders description
		/// and the two table-report links; approvalLink, MissingOrders, its description and the
		/// span controls are not set here.
		/// </summary>
		private void Translate() {
		ReportsHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.Reports;
		OrderSectionHeaderLabel.Text = Zalrivex.Skyline.Translations.Common.Orders;

		OrdersLabel.Text = Zalrivex.Skyline.Translations.Website.LiveOrders;
		OrdersDescriptionLabel.Text = Zalrivex.Skyline.Translations.Website.ViewOrders;

		ArchiveLabel.Text = Zalrivex.Skyline.Translations.Website.ArchivedOrders;

		OrderReportsLink.Text = Zalrivex.Skyline.Translations.Website.TableReports;
		tablereportslink.Text = Zalrivex.Skyline.Translations.Website.LegacyTableReports;
		}
	}
}
