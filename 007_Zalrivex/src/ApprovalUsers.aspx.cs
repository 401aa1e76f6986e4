/*
 * Serves an admin page for assigning users to approvers, setting each approver's approval level,
 * and marking users as exempt from approval. Page_Load checks access. On the first request it
 * builds the level dropdown, removes allocations left by users who are no longer approvers, and
 * fills the approver list. Selecting an approver refills the allocated and not-allocated user
 * lists from ApproverUsers rows for the current portal. Saving replaces that approver's rows and
 * mails the approver about pending orders. The pseudo-approver Guid.Empty stands for the exempt
 * group, and saving to it clears the approval flag on those users' pending order lines.
 */
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Security;
using Telerik.Web.UI;
using ASP;
using System.Web.SessionState;

public partial class ApprovalUsers : BasePage, IRequiresSessionState
{
	private static string returnUrl;

	/// <summary>
	/// Access is granted to approvers, hosts, administrators and members of the "Default Approver"
	/// role, in that order of checks. Any other user is redirected to the site root, and
	/// Response.Redirect(string) ends the request there. Plain approvers and default approvers also
	/// need the "Approvers.SelectOwnUsers" setting to equal "true" in any letter case. Hosts and
	/// admins skip that setting.
	/// </summary>
	protected override void Page_Load(object sender, EventArgs e)
	{
		returnUrl = Request.QueryString["returnURL"];

		// Test if the user is an approver.
		bool isApprover = Zalrivex.Skyline.BusinessLayer.UserManager.IsApprover(CurrentUserName, ApplicationName);
		bool isHost = Zalrivex.Skyline.BusinessLayer.UserManager.IsHost(CurrentUserName, ApplicationName);
		bool isAdmin = Zalrivex.Skyline.BusinessLayer.UserManager.IsAdministrator(CurrentUserName, ApplicationName);
        bool isDefaultApprover = Roles.IsUserInRole(CurrentUserName, "Default Approver");

        // If it's not an approver or Host or Admin then redirect back
        if (!isApprover && !isHost && !isAdmin && !isDefaultApprover)
		{
			Response.Redirect("~/");
		}

		// Check whether the user is permitted to edit their own lines or is an admin.
		string selectOwnUsers = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Approvers.SelectOwnUsers", PortalId, GetEfContext());
		if (!isHost && !isAdmin)
		{
			if (isApprover || isDefaultApprover)
			{
				if (!string.Equals(selectOwnUsers, "true", StringComparison.OrdinalIgnoreCase))
				{
					// If the current user is just an approver and not permitted to edit their own lines redirect back        
					Response.Redirect("~/");
				}
			}
		}

		// The base load runs only after both access checks have passed.
		base.Page_Load(sender, e);

		// Event subscriptions do not survive postbacks, so the handler is attached on every
		// request and not only the first.
		Master.LanguageHasChanged += MasterPage_LanguageChanged;
		// Order matters here. CreateUi may already fill the user lists for a plain approver, and
		// PopulateLevels must fill the dropdown before PopulateApprovers selects an entry in it.
		if (!Page.IsPostBack)
		{
			CreateUi();
			Translate();
			PopulateLevels();
			CleanOutOldApprovers();
			PopulateApprovers();
		}
	}

	/// <summary>
	/// Dropdown values mirror the stored User.ApprovalLevel: "0" means default approver, "null"
	/// means a plain approver, and "1" or "2" are levels. The default-approver entry is always
	/// added. If "Approvers.ApprovalLevel" is empty, that entry is the only one. Mode "1" adds the
	/// plain approver entry, and mode "2" adds the two levels.
	/// </summary>
	private void PopulateLevels()
	{
		var defaultApprover = new DropDownListItem();
		defaultApprover.Text = "Default Approver";
		defaultApprover.Value = "0";
		UxDropdownApproverLevel.Items.Add(defaultApprover);

		SkylineEntities entityContext = GetEfContext();
		var approverLevelMode = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, entityContext);
		if (string.IsNullOrEmpty(approverLevelMode)) return;

		if (approverLevelMode == "1")
		{
			var approver = new DropDownListItem();
			approver.Text = "Approver";
			approver.Value = "null";
			UxDropdownApproverLevel.Items.Add(approver);
		}
		else if (approverLevelMode == "2")
		{
			var level1Approver = new DropDownListItem();
			level1Approver.Text = "Level 1 Approver";
			level1Approver.Value = "1";
			UxDropdownApproverLevel.Items.Add(level1Approver);

			var level2Approver = new DropDownListItem();
			level2Approver.Text = "Level 2 Approver";
			level2Approver.Value = "2";
			UxDropdownApproverLevel.Items.Add(level2Approver);
		}
	}

	/// <summary>
	/// Deletes allocation rows in this portal whose approver is no longer in the "Approver" role.
	/// For example, if a user was removed from the role, their ApproverUsers rows disappear here.
	/// Rows with ApproverId Guid.Empty are the exempt list and are kept.
	/// </summary>
	private void CleanOutOldApprovers()
	{
		var approvers = Roles.RoleExists("Approver") ? Roles.GetUsersInRole("Approver") : null;
		if (approvers == null) return;

		var entityContext = GetEfContext();
		// Role names are matched against users of this application only, comparing application
		// names in lower case.
		var approverIds = entityContext.Users.Where(u => u.ApplicationName.ToLower() == ApplicationName.ToLower() && approvers.Contains(u.UserName)).Select(u => u.UserId).ToList();

		var approversToDelete = entityContext.ApproverUsers.Where(u => !approverIds.Contains(u.ApproverId) && u.PortalId == this.PortalId).ToList();
		foreach (var item in approversToDelete)
		{
			if (item.ApproverId != Guid.Empty)
				entityContext.ApproverUsers.Remove(item);
		}

		entityContext.SaveChanges();
	}

	/// <summary>
	/// Rebuilds the approver list. The exempt entry always sits at index 0 with value Guid.Empty,
	/// and each "Approver" role member follows with its UserId as the value. Stored levels are
	/// normalised to the current mode as the list is built. The icon chosen per level is read back
	/// later by UxButtonSave_Click to persist the levels, so icon paths and levels must stay in
	/// step.
	/// </summary>
	private void PopulateApprovers()
	{
		UxListApprovers.Items.Clear();

		// Insert exceptions at the top
		var exceptionsItem = new RadListBoxItem { Text = Zalrivex.Skyline.Translations.Website.ApprovalExemptUsers, Value = Guid.Empty.ToString(), ImageUrl = "~/images/Admin Icons/approval-exempt.png" };
		UxListApprovers.Items.Add(exceptionsItem);

		// First get all the users that are in the approver role.
		var approvers = Roles.RoleExists("Approver") ? Roles.GetUsersInRole("Approver") : null;
		if (approvers != null)
		{
			var entityContext = GetEfContext();
			var approverMode = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, entityContext);
			var isLevelMode = approverMode == "2";

			foreach (var userInRoleApprover in approvers)
			{

				// A role member with no matching user row stays in the list with no value and no
				// icon.
				var item = new RadListBoxItem { Text = userInRoleApprover };
				var user = entityContext.Users.Where(u => u.ApplicationName.ToLower() == ApplicationName.ToLower() && u.UserName == userInRoleApprover).FirstOrDefault();

				if (user != null)
				{
					// Outside mode "2", levels 1 and 2 are reset to null, which means a plain
					// approver. In mode "2", a null level becomes 1. A level of 0 is left alone in
					// both modes.
					if (!isLevelMode)
					{
						if (user.ApprovalLevel == 1 || user.ApprovalLevel == 2)
						{
							user.ApprovalLevel = null;
							entityContext.SaveChanges();
						}
					}

					if (isLevelMode)
					{
						if (user.ApprovalLevel == null)
						{
							user.ApprovalLevel = 1;
							entityContext.SaveChanges();
						}
					}

					item.Value = user.UserId.ToString();
					string imageUrl = null;
					switch (user.ApprovalLevel)
					{
						case 0:
							imageUrl = "~/images/Admin Icons/approval-default-24.png";
							break;
						case 1:
							imageUrl = "~/images/Admin Icons/approval1.png";
							break;
						case 2:
							imageUrl = "~/images/Admin Icons/approval2.png";
							break;
						default:
							imageUrl = "~/images/Admin Icons/approval.png";
							break;
					}

					item.ImageUrl = imageUrl;
				}

				UxListApprovers.Items.Add(item);
			}

			// The hidden field keeps the last approver picked in
			// UxListApprovers_SelectedIndexChanged. When it is empty, the current user is looked
			// up instead.
			var selectedApproverId = SelectedApproverId.Value;
			if (string.IsNullOrEmpty(selectedApproverId))
			{
				selectedApproverId = CurrentUserGuid.ToString();
			}

			var index = UxListApprovers.FindItemIndexByValue(selectedApproverId);
			// Index 0 is the exempt entry, so the check "> 0" means the exempt group is never
			// auto-selected here. A result of -1 means the value was not found.
			if (index > 0)
			{
				UxListApprovers.Items[index].Selected = true;
				UxDropdownApproverLevel.Enabled = true;
				UxButtonSet.Enabled = true;

				PopulateUsers(CurrentUserGuid);
			}

			Guid selectedApproverIdGuid;
			// The dropdown is set from the stored level, with null mapped to the "null" value. If
			// no dropdown item carries that value, for example level 1 when not in mode "2",
			// nothing is selected.
			if (Guid.TryParse(selectedApproverId, out selectedApproverIdGuid))
			{
				var approvalLevel = entityContext.Users.Where(u => u.UserId == selectedApproverIdGuid).Select(u => u.ApprovalLevel).FirstOrDefault();
				string level = approvalLevel == null ? "null" : approvalLevel.ToString();

				if (UxDropdownApproverLevel.FindItemByValue(level) != null)
				{
					UxDropdownApproverLevel.FindItemByValue(level).Selected = true;
				}
			}
		}
	}

	private void Translate()
	{
		UxButtonBack.Text = Zalrivex.Skyline.Translations.Common.Back;
		UxButtonSave.Text = Zalrivex.Skyline.Translations.Common.Save;
		UxLabelApprovers.Text = Zalrivex.Skyline.Translations.Website.Approvers;
		UxLabelAllocaltedUsers.Text = Zalrivex.Skyline.Translations.Website.AllocatedUsers;
		UxLabelNotAllocated.Text = Zalrivex.Skyline.Translations.Website.UsersNotAllocatedToApprover;
		UxCheckBoxHideAllocatedUsers.Text = Zalrivex.Skyline.Translations.Website.HideAllocatedUsers;
		UxLabelAllocatedUserIsApprover.Text = Zalrivex.Skyline.Translations.Website.ApproversCannotApproveThemselves;
	}

	/// <summary>
	/// Administrators and hosts see the approver list and can assign users to any approver.
	/// Everyone else gets the approver list, the level dropdown and the set button hidden. They
	/// edit only their own allocations, loaded at once from their own user id.
	/// </summary>
	private void CreateUi()
	{
		// If the user is an admin or host then show all approvers
		if (User.IsInRole("Administrator") || User.IsInRole("Host"))
		{
			AdminTitle.Text = Zalrivex.Skyline.Translations.Website.AssignUsersToApprovers;
		}
		// Otherwise we just display the users for the current approver to select from.
		else
		{
			ApproverList.Visible = false;
			UxLabelApprovers.Visible = false;
			UxDropdownApproverLevel.Visible = false;
			UxButtonSet.Visible = false;

			AdminTitle.Text = Zalrivex.Skyline.Translations.Website.SelectUsers;
			PopulateUsers(CurrentUserGuid);
		}
	}

	#region Event Handlers

	/// <summary>
	/// Redirects only when the query-string returnURL passes IsLocalUrl. Otherwise the click does
	/// nothing.
	/// </summary>
	protected void UxButtonBack_Click(object sender, EventArgs e)
	{
		var requestedReturnUrl = Request.QueryString["returnURL"];
		if (!string.IsNullOrEmpty(requestedReturnUrl) && IsLocalUrl(requestedReturnUrl))
		{
			Response.Redirect(requestedReturnUrl);
		}
	}

	private static bool IsLocalUrl(string url)
	{
		if (string.IsNullOrEmpty(url)) return false;
		if (url.StartsWith("~/")) url = url.Substring(1);
		if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
		var pathEnd = url.IndexOfAny(new[] { '/', '?', '#' });
		var colon = url.IndexOf(':');
		if (colon >= 0 && (pathEnd < 0 || colon < pathEnd)) return false;
		Uri parsed;
		return Uri.TryCreate(url, UriKind.Relative, out parsed);
	}


	/// <summary>
	/// Records the picked approver and syncs the level dropdown to its stored level. A level-2
	/// approver cannot hold users, so choosing one empties both lists and also deletes that
	/// approver's stored allocations. Choosing the exempt entry (Guid.Empty) hides the level
	/// controls.
	/// </summary>
	protected void UxListApprovers_SelectedIndexChanged(object sender, EventArgs e)
	{
		Guid selectedApproverId;
		var approverListSelectedValue = UxListApprovers.SelectedValue;
		if (string.IsNullOrEmpty(approverListSelectedValue)) return;
		if (!Guid.TryParse(approverListSelectedValue, out selectedApproverId)) return;

		// Get the user to set their approver level
		SelectedApproverId.Value = approverListSelectedValue;

		var entityContext = GetEfContext();
		UxDropdownApproverLevel.ClearSelection();
		var approvalLevel = entityContext.Users.Where(u => u.UserId == selectedApproverId).Select(u => u.ApprovalLevel).FirstOrDefault();
		string level = approvalLevel == null ? "null" : approvalLevel.ToString();
		if (UxDropdownApproverLevel.FindItemByValue(level) != null)
		{
			UxDropdownApproverLevel.FindItemByValue(level).Selected = true;
		}

		if (approvalLevel == 2)
		{
			// You cannot allocate users to a level 2 approver so clear everything and display a message
			UxListBoxAllocated.Items.Clear();
			UxListBoxNotAllocated.Items.Clear();
			UxLabelAllocaltedUsers.Text = Zalrivex.Skyline.Translations.Website.AllocatedUsers;
			UxLabelNotAllocated.Text = Zalrivex.Skyline.Translations.Website.UsersCannotBeAllocatedToLevel2Approver;

			ClearAllocatedUsers(selectedApproverId);
		}
		else
		{
			UxListBoxNotAllocated.Enabled = true;
			UxLabelNotAllocated.Text = Zalrivex.Skyline.Translations.Website.UsersNotAllocatedToApprover;
			PopulateUsers(selectedApproverId);
		}

		UxDropdownApproverLevel.Visible = selectedApproverId != Guid.Empty;
		UxButtonSet.Visible = selectedApproverId != Guid.Empty;
	}

	/// <summary>
	/// Empties the allocated list and deletes this approver's ApproverUsers rows for the current
	/// portal. SaveChanges runs only when such rows exist.
	/// </summary>
	private void ClearAllocatedUsers(Guid selectedApproverId)
	{
		UxListBoxAllocated.Items.Clear();

		// Clear out any existing data for this approver.
		var context = GetEfContext();
		var users = context.ApproverUsers.Where(au => au.ApproverId == selectedApproverId && au.PortalId == PortalId);
		if (users.Any())
		{
			context.ApproverUsers.RemoveRange(users);
			context.SaveChanges();
		}
	}

	/// <summary>
	/// Fills the left list with users allocated to the approver in this portal and the right list
	/// with every other user of the application. Users on the exempt list are left out of the right
	/// list. A self-allocated approver is shown in red with a warning label.
	/// </summary>
	private void PopulateUsers(Guid selectedApproverId)
	{
		UxLabelAllocatedUserIsApprover.Visible = false;
		// Clear anything that's currently in the lists
		UxListBoxAllocated.Items.Clear();
		UxListBoxNotAllocated.Items.Clear();

		// Get all the users and select from them
		var context = GetEfContext();
		var portalId = PortalId;

		// Get all users that are already associated with the approver we are currently editing.
		var allocatedUsers = context.ApproverUsers.Where(au => au.ApproverId == selectedApproverId && au.PortalId == portalId).Join(context.Users, au => au.UserId, u => u.UserId, (au, u) => u).ToList();

		// Get all of the approvers that own users in this portal
		var approverIds = context.ApproverUsers.Where(au => au.PortalId == portalId).Select(au => au.ApproverId).ToList();
		// The allocated label shows a count only when there is at least one user, for example
		// "Allocated users (3)".
		var allocatedUsersCount = allocatedUsers.Count();
		UxLabelAllocaltedUsers.Text = allocatedUsersCount > 0 ? Zalrivex.Skyline.Translations.Website.AllocatedUsers + " (" + allocatedUsersCount + ")" : Zalrivex.Skyline.Translations.Website.AllocatedUsers;
		foreach (var user in allocatedUsers)
		{
			var item = new RadListBoxItem(user.UserName);
			item.Value = user.UserId.ToString();
			// The approval icon marks allocated users who are themselves approvers, that is, who
			// own any allocation in this portal.
			item.ImageUrl = approverIds.Contains(user.UserId) ? "~/images/Admin Icons/approval.png" : null;

			if (user.UserId == selectedApproverId)
			{
				item.ForeColor = System.Drawing.Color.Red;
				UxLabelAllocatedUserIsApprover.Visible = true;
			}

			UxListBoxAllocated.Items.Add(item);
		}

		UxListBoxAllocated.Sort = RadListBoxSort.Ascending;
		UxListBoxAllocated.SortItems();
		UxTextBoxSearch2.Text = string.Empty;

		// Get the users that are exempt from approval
		var exemptUsers = context.ApproverUsers.Where(au => au.ApproverId == Guid.Empty && au.PortalId == portalId).Select(au => au.UserId).ToList();

		// Next we need to filter out all the users already in the approver list.
		// We place it in a List first because we are going to sort it
		var applicationName = ApplicationName.ToLower();
		// Users are ordered in the query and then again in memory. The in-memory ordering is the
		// one the list keeps.
		var usersNotAllocated = context.Users.Where(u => u.ApplicationName.ToLower() == applicationName)
			.OrderBy(u => u.UserName)
			.Select(u => new UsersNotAllocated()
			{
				UserName = u.UserName,
				UserId = u.UserId
			})
			.ToList()
			.OrderBy(u => u.UserName)
			.ToList();
		UxTextBoxSearch3.Text = string.Empty;

		foreach (var user2 in usersNotAllocated)
		{
			var user2Id = user2.UserId;
			if (allocatedUsers.Any(a => a.UserId == user2Id) || exemptUsers.Contains(user2Id))
				continue;

			var item = new RadListBoxItem(user2.UserName);
			item.Value = user2Id.ToString();

			// Counts order lines in this portal that are confirmed, still require approval and
			// have no decision yet, for this user. The same filter is used by UserHasOrders and
			// ApproveUserDocument.
			var usedInOrder = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new
			{
				o = o,
				od = od
			})
				.Where(w => w.o.PortalId == PortalId && w.o.PendingConfirmation == false && w.od.ApprovalRequired == true && w.od.Approved == null && w.o.UserId == user2Id)
				.Select(q => q.o)
				.Count();

			// Unlike the portal-scoped queries above, these two lookups span all portals.
			var userIsApprover = context.ApproverUsers.Where(au => au.ApproverId == user2Id).Any();
			var userAllocated = context.ApproverUsers.Where(au => au.UserId == user2Id).ToList();

			item.ImageUrl = userIsApprover ? "~/images/Admin Icons/approval.png" : null;

			// A user already allocated to any approver gets a tooltip listing those approvers and
			// the #00c109 colour. Otherwise, pending orders turn the user #FF0000 with a count
			// tooltip: 1 gives "1 DocumentOrdered", and 2 gives "2 DocumentsOrdered".
			if (userAllocated.Any())
			{
				var allocated = Zalrivex.Skyline.Translations.Website.AllocatedToApprover + ":\n";
				foreach (var approver in userAllocated)
				{
					var approverName = context.Users.Where(u => u.UserId == approver.ApproverId).Select(u => u.UserName).FirstOrDefault();
					allocated += "- " + approverName + "\n";
				}

				item.ToolTip = allocated;
				item.ForeColor = System.Drawing.ColorTranslator.FromHtml("#00c109");
			}
			else if (usedInOrder > 0 && item.ForeColor != System.Drawing.ColorTranslator.FromHtml("#1b1e21"))
			{
				item.ForeColor = System.Drawing.ColorTranslator.FromHtml("#FF0000");
				item.ToolTip += usedInOrder > 1 ? usedInOrder + " " + Zalrivex.Skyline.Translations.Website.DocumentsOrdered : usedInOrder + " " + Zalrivex.Skyline.Translations.Website.DocumentOrdered;
			}

			// With "hide allocated users" ticked, every #00c109 item, meaning anyone already
			// allocated elsewhere, is left out of the right list.
			if (item.ForeColor == System.Drawing.ColorTranslator.FromHtml("#00c109") && UxCheckBoxHideAllocatedUsers.Checked) continue;

			UxListBoxNotAllocated.Items.Add(item);

		}
	}

	/// <summary>
	/// Save the approver's users
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void UxButtonSave_Click(object sender, EventArgs e)
	{
		var entityContext = GetEfContext();
		var isExemptionExists = false;
		var username = string.Empty;

		var approverId = Guid.Empty;
		if (UxListApprovers.Visible && !string.IsNullOrEmpty(UxListApprovers.SelectedValue))
			approverId = new Guid(UxListApprovers.SelectedValue);
		else
			approverId = CurrentUserGuid;

		foreach (RadListBoxItem item in UxListBoxAllocated.Items)
		{
			if (item.Value == approverId.ToString())
			{
				isExemptionExists = true;
				username = entityContext.Users.Where(u => u.UserId == approverId).Select(u => u.UserName).FirstOrDefault();
				break;
			}
		}

		if (isExemptionExists)
		{
			RadAjaxManager1.Alert(Zalrivex.Skyline.Translations.Website.ApproversCannotApproveThemselves + "\n\n" + username);

			if (UxListBoxAllocated.FindItemByText(username) != null)
			{
				UxListBoxAllocated.ClearSelection();
				UxListBoxAllocated.FindItemByText(username).Selected = true;
			}

			return;
		}

		// Clear out any existing data for this approver.
		var users = entityContext.ApproverUsers.Where(au => au.ApproverId == approverId && au.PortalId == PortalId).ToList();
		if (users.Any())
		{
			entityContext.ApproverUsers.RemoveRange(users);
			entityContext.SaveChanges();

		}

		// Loop through all the items currently in the list, get the username and save it
		foreach (RadListBoxItem item in UxListBoxAllocated.Items)
		{
			var user = new ApproverUser();
			user.ApprovalGroupId = Guid.NewGuid();
			user.ApproverId = approverId;
			user.UserId = entityContext.Users.Where(u => u.ApplicationName == ApplicationName && u.UserName == item.Text).Select(u => u.UserId).FirstOrDefault();
			user.PortalId = PortalId;
			entityContext.ApproverUsers.Add(user);

			// Each newly allocated user with pending orders triggers SendEmailToApprover. For the
			// exempt group, that call clears the approval flag on their orders instead.
			var hasOrder = UserHasOrders(user.UserId);
			if (hasOrder)
			{
				SendEmailToApprover(item.Text, user.UserId);
			}
		}
		entityContext.SaveChanges();

		// Levels are read back from the icons set in PopulateApprovers. An item with an
		// unrecognised or missing icon, or with no user behind its value, is left unchanged. The
		// exempt entry's Guid.Empty matches no user.
		if (UxListApprovers.Visible)
		{
			foreach (RadListBoxItem rAdListBoxItem in UxListApprovers.Items)
			{
				var userId = new Guid(rAdListBoxItem.Value);
				var user = entityContext.Users.Where(u => u.UserId == userId).FirstOrDefault();
				if (user != null)
				{
					var imageUrl = rAdListBoxItem.ImageUrl;
					switch (imageUrl)
					{
						case "~/images/Admin Icons/approval-default-24.png":
							user.ApprovalLevel = 0;
							break;
						case "~/images/Admin Icons/approval.png":
							user.ApprovalLevel = null;
							break;
						case "~/images/Admin Icons/approval1.png":
							user.ApprovalLevel = 1;
							break;
						case "~/images/Admin Icons/approval2.png":
							user.ApprovalLevel = 2;
							break;
					}
				}
			}
			entityContext.SaveChanges();
		}

		username = string.Empty;
		// This check covers every approver in the portal, not just the one being saved, so an
		// older self-allocation also triggers the alert and skips the refresh.
		var selfAllocatedUser = entityContext.ApproverUsers.Where(au => au.PortalId == PortalId && au.ApproverId == au.UserId).Select(au => au.UserId).FirstOrDefault();
		if (selfAllocatedUser != Guid.Empty)
		{
			username = entityContext.Users.Where(u => u.UserId == selfAllocatedUser).Select(u => u.UserName).FirstOrDefault();

			RadAjaxManager1.Alert(Zalrivex.Skyline.Translations.Website.ApproversCannotApproveThemselves + "\n\n" + username);

			if (UxListBoxAllocated.FindItemByText(username) != null)
			{
				UxListBoxAllocated.ClearSelection();
				UxListBoxAllocated.FindItemByText(username).Selected = true;
			}

			return;
		}
		PopulateUsers(approverId);
		UxLabelAllocatedUserIsApprover.Visible = false;
	}

	private bool UserHasOrders(Guid userId)
	{
		var context = GetEfContext();
		var ordersAwaitingApproval = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new
		{
			o = o,
			od = od
		})
			.Where(w => w.o.PortalId == PortalId && w.o.PendingConfirmation == false && w.od.ApprovalRequired == true && w.od.Approved == null && w.o.UserId == userId)
			.Select(q => q.o);

		return ordersAwaitingApproval.Any();
	}

	/// <summary>
	/// The recipient is the selected approver, or the current user when no approver list is shown.
	/// For the exempt group (Guid.Empty), nothing is sent, and the user's pending order lines are
	/// released instead. The subject and body come from the portal's CustomEmails row with
	/// EmailType 7, falling back to translated defaults. The link placeholder in the body is
	/// replaced with the approval page address.
	/// </summary>
	private void SendEmailToApprover(string username, Guid userId)
	{
		var usernameApprover = UxListApprovers.Visible && UxListApprovers.SelectedItem != null ? UxListApprovers.SelectedItem.Text : CurrentUserName;
		var approverListSelectedValue = UxListApprovers.Visible && UxListApprovers.SelectedItem != null ? new Guid(UxListApprovers.SelectedValue) : CurrentUserGuid;
		if (approverListSelectedValue == Guid.Empty)
		{
			ApproveUserDocument(userId);
			return;
		}
		var entityContext = GetEfContext();
		var subject = entityContext.CustomEmails.Where(ce => ce.PortalId == PortalId && ce.EmailType == 7).Select(ce => ce.EmailSubject).FirstOrDefault();
		subject = string.IsNullOrEmpty(subject) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval : subject;

		var body = entityContext.CustomEmails.Where(ce => ce.PortalId == PortalId && ce.EmailType == 7).Select(ce => ce.EmailContent).FirstOrDefault();
		body = string.IsNullOrEmpty(body) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApprovalEmail : body;
		var https = entityContext.Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS).FirstOrDefault();
		var isHttps = https != null ? (bool)https : false;
		var approvalLink = "<a href='http://" + Request.Url.Host + "/Approval.aspx'>http://" + Request.Url.Host + "/Approval.aspx</a>";
		if (isHttps)
			approvalLink = approvalLink.Replace("http", "https");
		body = body.Replace("{" + Zalrivex.Skyline.BusinessLayer.CustomEmailManager.Placeholder.Link + "}", approvalLink);
		var user = Membership.Provider.GetUser(usernameApprover, true);
		if (user != null)
		{
			var email = user.Email;
			string errorMessage;
			// The mail is sent only when the membership user and their email address exist. Any
			// error message returned is not used.
			if (email != null) Zalrivex.Skyline.BusinessLayer.Email.SendEmail(GetEfContext(), email, subject, body, PortalId, out errorMessage);
		}
	}

	/// <summary>
	/// Uses its own new context rather than GetEfContext. It sets ApprovalRequired to false on each
	/// matching order line and saves after every line.
	/// </summary>
	private void ApproveUserDocument(Guid userId)
	{
		var context = new SkylineEntities();
		var ordersAwaitingApproval = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new
		{
			o = o,
			od = od
		})
			.Where(w => w.o.PortalId == PortalId && w.o.PendingConfirmation == false && w.od.ApprovalRequired == true && w.od.Approved == null && w.o.UserId == userId)
			.Select(q => q.od).ToList();

		foreach (var l in ordersAwaitingApproval)
		{
			l.ApprovalRequired = false;
			context.SaveChanges();
		}
	}

	/// <summary>
	/// Filters the right-hand list by a case-insensitive substring of the user name. An empty
	/// search box restores the full list through PopulateUsers. Items built here have text only,
	/// and users allocated elsewhere are shaded #1b1e21 on #c6c8ca with their approvers in the
	/// tooltip.
	/// </summary>
	protected void UxButtonSearch3_Click(object sender, EventArgs e)
	{

		var selectedApproverId = Guid.Empty;
		if (UxListApprovers.Visible)
		{
			if (UxListApprovers.SelectedItems.Count == 0)
				return;
			selectedApproverId = new Guid(UxListApprovers.SelectedItem.Value);
		}
		else
			selectedApproverId = CurrentUserGuid;

		if (string.IsNullOrEmpty(UxTextBoxSearch3.Text))
		{
			PopulateUsers(selectedApproverId);
			return;
		}

		// An empty right-hand list ends the search without querying.
		if (UxListBoxNotAllocated.Items.Count == 0) return;

		var context = GetEfContext();
		// Exclusion by this approver's allocations is matched on user name and, unlike
		// PopulateUsers, is not limited to the current portal.
		var allocatedUsers = context.ApproverUsers.Where(au => au.ApproverId == selectedApproverId)
			.Join(context.Users, au => au.UserId, u => u.UserId, (au, u) => u.UserName);

		var exemptUsers = context.ApproverUsers.Where(au => au.ApproverId == Guid.Empty && au.PortalId == PortalId)
			.Select(au => au.UserId);

		var applicationName = ApplicationName.ToLower();
		var usersNotAllocated = context.Users.Where(u => u.ApplicationName.ToLower() == applicationName
				&& !allocatedUsers.Contains(u.UserName)
				&& !exemptUsers.Contains(u.UserId)
				&& u.UserName.ToLower().Contains(UxTextBoxSearch3.Text.ToLower()))
			.OrderBy(u => u.UserName)
			.Select(u => new
			{
				UserName = u.UserName,
				UserId = u.UserId
			});

		UxListBoxNotAllocated.Items.Clear();

		foreach (var user2 in usersNotAllocated)
		{
			var item = new RadListBoxItem(user2.UserName);

			var ordersAwaitingApproval = context.ApproverUsers.Where(au => au.UserId == user2.UserId);
			if (ordersAwaitingApproval.Any())
			{
				var approvers = Zalrivex.Skyline.Translations.Website.AllocatedToApprover + ":\n";
				foreach (var approver in ordersAwaitingApproval)
				{
					var approverName = context.Users.Where(u => u.UserId == approver.ApproverId).Select(u => u.UserName).FirstOrDefault();
					approvers += "- " + approverName + "\n";
				}

				item.ToolTip = approvers;
				item.ForeColor = System.Drawing.ColorTranslator.FromHtml("#1b1e21");
				item.BackColor = System.Drawing.ColorTranslator.FromHtml("#c6c8ca");
			}

			UxListBoxNotAllocated.Items.Add(item);
		}
	}

	protected void UxButtonSearch2_Click(object sender, EventArgs e)
	{
	}

	protected void UxListBoxAllocated_Transferred(object sender, RadListBoxTransferredEventArgs e)
	{
	}

	/// <summary>
	/// Rebuilds the lists so the hide-allocated setting takes effect. When the approver list is
	/// visible but nothing is selected, nothing happens.
	/// </summary>
	protected void UxCheckBoxHideAllocatedUsers_CheckedChanged(object sender, EventArgs e)
	{
		var selectedApproverId = Guid.Empty;
		if (UxListApprovers.Visible)
		{
			var id = UxListApprovers.SelectedValue;
			if (string.IsNullOrEmpty(id)) return;
			selectedApproverId = new Guid(id);
		}
		else
		{
			selectedApproverId = CurrentUserGuid;
		}
		PopulateUsers(selectedApproverId);
	}

	/// <summary>
	/// Stores the dropdown level on the selected approver. The value "null" clears the level, and
	/// an integer is stored as is. Setting level 2 also deletes that approver's allocations. A "-1"
	/// selection is ignored.
	/// </summary>
	protected void UxButtonSet_Click(object sender, EventArgs e)
	{
		if (UxDropdownApproverLevel.SelectedValue == "-1") return;

		var selectedApproverId = UxListApprovers.SelectedValue;
		if (string.IsNullOrEmpty(selectedApproverId))
		{
			RadAjaxManager1.Alert("Please select an approver");
			return;
		}

		Guid approverId;
		if (!Guid.TryParse(selectedApproverId, out approverId))
		{
			RadAjaxManager1.Alert("Unable to get the approver ID");
			return;
		}

		var selectedApprovalLevel = UxDropdownApproverLevel.SelectedValue;
		if (string.IsNullOrEmpty(selectedApprovalLevel))
		{
			RadAjaxManager1.Alert("Unable to get the approver level");
			return;
		}

		var entityContext = GetEfContext();
		if (selectedApprovalLevel.ToLower() == "null")
		{
			var user = entityContext.Users.FirstOrDefault(u => u.UserId == approverId);
			user.ApprovalLevel = null;
			entityContext.SaveChanges();
		}
		else
		{
			int approvalLevelInt;
			if (
				!Int32.TryParse(selectedApprovalLevel, out approvalLevelInt))
			{
				RadAjaxManager1.Alert("The approver level " + selectedApprovalLevel + " is not valid");
				return;
			}
			var user = entityContext.Users.FirstOrDefault(u => u.UserId == approverId);
			{
				user.ApprovalLevel = approvalLevelInt;
				entityContext.SaveChanges();
				if (approvalLevelInt == 2)
				{
					ClearAllocatedUsers(approverId);
				}
			}
		}

		// Redirecting to the same URL makes the next request a non-postback. Page_Load then
		// rebuilds the approver list, icons and dropdown from the saved levels.
		Response.Redirect(Request.RawUrl);
	}
	#endregion
}
