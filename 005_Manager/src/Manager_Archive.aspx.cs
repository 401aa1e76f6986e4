/*
 * Declares the server controls of a manager page built on ManagerBasePage: an Ajax manager with
 * its loading panel, a portal selector and a RadGrid. It also declares a handler for the portal
 * selector's selection-changed event.
 */
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using System.Linq.Expressions;
using Telerik.Web.UI;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages.Manager;

public class Manager_Archive : ManagerBasePage
{
	protected RadAjaxManager RadAjaxManager1;
	protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
	protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
	protected RadGrid RadGrid1;

	protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
	{
	}
}
