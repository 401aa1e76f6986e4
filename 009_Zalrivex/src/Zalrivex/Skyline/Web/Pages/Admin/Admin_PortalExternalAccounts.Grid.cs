/*
 * Lets an admin pick one external account for the portal chosen in the selector. The grid lists
 * that portal's accounts, and checking a box clears the others. Saving deletes the portal's
 * current external account, records the first checked row's key, and redirects to the admin home
 * page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Entity.Configs.Account;
using Zalrivex.Skyline.Entity.Configs.Portal;
using Zalrivex.Skyline.DatabaseLayer.DAL;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using System.Web.DynamicData;
using System.Web.ApplicationServices;
using Telerik.Web.UI;
using Resources;
using Zalrivex.Skyline.Entity.Configs;
namespace Zalrivex.Skyline.Web.Pages.Admin
{
	/// <summary>
	/// Admin_PortalExternalAccounts
	/// </summary>
	public partial class Admin_PortalExternalAccounts : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
	{
	#region event handlers
		/// <summary>
		/// Requires a portal in the selector, because its nullable value is cast to Guid. Since the
		/// delete runs first, saving with no row checked leaves the portal without an external
		/// account.
		/// </summary>
		private void SavePortalExternalAccount(object sender, submitEventArgs e)
		{
			// Remove current external account and then update it with selected external account
			AccountManager.DeletePortalExternalAccount((System.Guid)PortalSelector1.Selected);

			foreach (GridViewRow row in GridView1.Rows)
			{
				CheckBox chkSelected = row.FindControl("chkSelected") as CheckBox;

				if (chkSelected.Checked)
				{
					DataKey key = GridView1.DataKeys[row.RowIndex];
					// The account is saved for the portal chosen in the selector, the same
					// portal the deletion above used.
					AccountManager.Select((System.Guid)PortalSelector1.Selected, (System.Guid)key.Values[0]);
					// Only the first checked row is saved; chkSelected_CheckChanged normally keeps
					// just one checked.
					break;
				}
			}

			BindGrid();

			// The redirect ends the request, so the grid rebound just above is not sent back to
			// the user.
			Response.Redirect("~/Admin/Default.aspx");
		}
	#endregion

	#region methods

		private void BindGrid()
		{
			// Lists the accounts for the selected portal; the selector's nullable value is passed
			// without a cast.
			GridView1.DataSource = AccountManager.Get(this.PortalSelector1.Selected, true);
			GridView1.DataBind();
		}

		/// <summary>
		/// Unchecks every row whose key differs from the clicked row's key, which keeps at most one
		/// box checked. The row is found two parents up from the checkbox, which assumes the
		/// checkbox sits directly in a grid cell.
		/// </summary>
		public void chkSelected_CheckChanged(object sender, EventArgs e)
		{
			CheckBox chkexpand = (CheckBox)sender;
			GridViewRow GridViewRow = (GridViewRow)chkexpand.Parent.Parent;
			int index = GridViewRow.RowIndex;
			DataKey dataKey = GridView1.DataKeys[index];
			Guid id = (Guid)(dataKey.Values[0]);

			foreach (GridViewRow row in GridView1.Rows)
			{
				CheckBox chkSelected = (CheckBox)row.FindControl("chkSelected");

				DataKey key = GridView1.DataKeys[row.RowIndex];

				Guid KeyId = (Guid)key.Values[0];

				if (!id.Equals(KeyId))
				{
					chkSelected.Checked = false;
				}
			}
		}

		public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			BindGrid();
		}

		/// <summary>
		/// Requires a selected portal, because the nullable selector value is cast to Guid.
		/// </summary>
		public bool IsSelected(Guid id)
		{
			return AccountManager.Selected((Guid)PortalSelector1.Selected, id);
		}
	#endregion
	}
}
