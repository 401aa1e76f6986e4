using System;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
	/// <summary>
	/// Base class for all the manager pages
	/// Security check at manager level
	/// </summary>
	public class ManagerBasePage : BasePage
	{
		protected override void Page_Load(object sender, EventArgs e)
		{
			// This is set before the base load runs, so the base page sees that a manager page is
			// being loaded.
			base.managerBaseRegistered = true;
			base.Page_Load(sender, e);

			// Redirect to default.aspx if the user is not a manager.
			bool isManager = Zalrivex.Skyline.EntityClasses.UserEntity.IsMemberOf(BasePage.CurrentUserName, "Manager", string.Empty);

			// Access is allowed if either check passes, and the redirect happens only when both
			// are false.
			if (Global.IsManager() == false && isManager == false)
			{
				this.Response.Redirect("../default.aspx");
			}
		}
	}
}
