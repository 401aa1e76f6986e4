/*
 * Admin page for managing a portal's order detail statuses: one grid lists custom statuses and
 * another lists built-in system statuses flattened into a DataView. Changing the portal selector
 * runs a repair pass that creates missing quote and paper-originals-received statuses and removes
 * duplicate paper-originals-received rows, then binds both grids. The grids and handlers take the
 * portal from PortalSelector1.Selected, so a selection must exist before a grid binds. A
 * system-status edit is validated in a fixed order and stops at the first failure, with the grid
 * edit cancelled. The two email-mode handlers save a portal setting and rebind the system grid;
 * the price handler only saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
	public partial class Admin_OrderStatuses : AdminBasePage
	{
		/// <summary>
		/// Base initialization runs first, then both flags are set to true, so they are in place
		/// before later page events run.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			AllowHosts = true;
			AllowPortalAdmins = true;
		}

		/// <summary>
		/// Makes sure the portal has quote statuses (DisplayOrder -1) and exactly one
		/// paper-originals-received status. Quote statuses are created only when none exist. For
		/// paper-originals, none means one is created, and two or more means all but the first in
		/// query order are removed. A summary of what was created goes into UpdatedMessageLabel and
		/// the system grid is rebound. Removing duplicates alone leaves the message hidden and the
		/// grid unbound.
		/// </summary>
		private void CheckStatuses(Guid portalId)
		{
			// Collects the messages to show. It stays empty if nothing was created, which skips
			// the label and the rebind at the end.
			var values = string.Empty;
			var context = GetEfContext();
			// Example: a portal with no status at DisplayOrder -1 gets CreateQuoteStatuses, and
			// values becomes "Created quote statuses".
			var quoteStatuses = context.OrderDetailStatus.Where(ods => ods.DisplayOrder == -1 && ods.PortalId == portalId).ToList();
			var quoteStatusToCheck = quoteStatuses.Select(st => st.StatusName).ToList();
			if (!quoteStatusToCheck.Any())
			{
				ConfigHelper.CreateQuoteStatuses(portalId, context);
				values = "Created quote statuses";
			}

			// The null check together with == true selects only rows whose nullable flag is true;
			// null and false are both left out.
			var paperOrigStatus = context.OrderDetailStatus.Where(ods => ods.PaperOriginalsRecieved != null && ods.PaperOriginalsRecieved == true && ods.PortalId == portalId).ToList();
			var paperOrigStatusToCheck = paperOrigStatus.Select(st => st.StatusName).ToList();
			if (!paperOrigStatusToCheck.Any())
			{
				ConfigHelper.CreatePaperOriginalsReceivedStatus(portalId, context);
				// Joins the two messages with a comma, e.g. "Created quote statuses, Added Paper
				// Originals Received status".
				if (!string.IsNullOrEmpty(values))
				{
					values += ", ";
				}
				values += "Added Paper Originals Received status";
			}
			else
			{
				// Example: three matching rows give count 3, and the loop keeps the first
				// (currentNumber 1) and removes the second and third. With count 1 nothing is
				// removed.
				var count = paperOrigStatusToCheck.Count();
				var currentNumber = 0;
				if (count > 1)
				{
					foreach (var stat in paperOrigStatus)
					{
						currentNumber++;
						if (currentNumber != 1)
						{
							context.OrderDetailStatus.Remove(stat);
						}
					}
				}
				// Runs whenever at least one paper-originals row exists, persisting any removals
				// made above on the same context.
				context.SaveChanges();
			}

			// Rebinding here makes newly created statuses appear in the system grid.
			if (!string.IsNullOrEmpty(values))
			{
				UpdatedMessageLabel.Text = values;
				UpdatedMessageLabel.Visible = true;
				SystemStatusGrid.DataSource = GetSystemStatusesDataTable();
				SystemStatusGrid.DataBind();
			}

		}
		 
		/// <summary>
		/// Adds a custom status for the selected portal from the new-status form. An empty name
		/// shows the error label and returns with the form unchanged. The status counts as initial
		/// only when the end-user display text is empty: name "Proofing" with blank display text is
		/// added with initial true. After adding, the grid is rebound and every input is reset.
		/// </summary>
		protected void SubmitNewStatusButton_Click(object sender, EventArgs e)
		{
			var statusName = StatusNameTextbox.Text;
			var initial = false;
			var emailUser = EmailUserCheckBox.Checked;
			var allowDelete = AllowDeleteCheckBox.Checked;
			var endUserDisplay = EndUserDisplayTextbox.Text;
			var showPrintStation = showPrintStationCheckBox.Checked;
			if (statusName == string.Empty)
			{
				EmptyStatusNameErrorLabel.Visible = true;
				return;
			}

			// Initial is derived from a blank end-user display, not from a checkbox.
			if (endUserDisplay == string.Empty)
			{
				initial = true;
			}

			OrderDetailStatusManager.AddCustomStatus(statusName, new Guid(PortalSelector1.Selected.ToString()),
				initial, endUserDisplay, emailUser, allowDelete, showPrintStation);

			// Rebind raises grdStatuses_NeedDataSource, which fetches the list again and also
			// shows or hides the grid by its count.
			grdStatuses.Rebind();
			StatusNameTextbox.Text = string.Empty;
			EndUserDisplayTextbox.Text = string.Empty;
			EmailUserCheckBox.Checked = false;
			AllowDeleteCheckBox.Checked = false;
			showPrintStationCheckBox.Checked = false;
		}

		/// <summary>
		/// Deletes the status whose id arrives as the command argument. If the status is still in
		/// use, only the in-use label is shown and nothing is deleted. The argument must parse as a
		/// Guid or the constructor throws.
		/// </summary>
		protected void confirmButton_Clicked(object sender, CommandEventArgs e)
		{
			var statusID = new Guid(e.CommandArgument.ToString());
			if (OrderDetailStatusManager.IsOrderDetailStatusBeingUsed(statusID))
			{
				OrderStatusBeingUsedLabel.Visible = true;
				return;
			}
			OrderDetailStatusManager.DeleteStatus(statusID);
			grdStatuses.Rebind();
		}

		/// <summary>
		/// The message label is hidden first, so a message from an earlier portal does not linger;
		/// CheckStatuses shows it again only if it created something. CheckStatuses runs before the
		/// grids bind, so any statuses it creates are already present when both grids are bound.
		/// </summary>
		protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdatedMessageLabel.Visible = false;
			var profileId = new Guid(PortalSelector1.Selected.ToString());
			
			CheckStatuses(profileId);
			grdStatuses.DataSource = OrderDetailStatusManager.GetCustomPortalStatuses(profileId);
			grdStatuses.DataBind();
			SystemStatusGrid.DataSource = GetSystemStatusesDataTable();
			SystemStatusGrid.DataBind();

		}

		/// <summary>
		/// Supplies the custom statuses whenever the grid asks for data. The grid is hidden when
		/// the portal has none and shown again once at least one exists.
		/// </summary>
		protected void grdStatuses_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			var portalStatuses = OrderDetailStatusManager.GetCustomPortalStatuses(new Guid(PortalSelector1.Selected.ToString()));
			if (portalStatuses.Count == 0) grdStatuses.Visible = false;
			else grdStatuses.Visible = true;
			grdStatuses.DataSource = portalStatuses;
		}

		/// <summary>
		/// Rebuilds the system-status view from the database on each request for data, so it
		/// reflects saved edits.
		/// </summary>
		protected void SystemStatusGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			SystemStatusGrid.DataSource = GetSystemStatusesDataTable();
		}

		/// <summary>
		/// Fills the row by column position, so the argument order must match the order in which
		/// GetSystemStatusesDataTable adds its columns. Adding or reordering a column there needs
		/// the same change here.
		/// </summary>
		private void AddToDataTable(DataTable dataTable, Guid orderDetailStatusId, string type, string name, string endUserDisplay, bool emailUser, bool allowDelete, bool hidden, bool showUser, string emailSubject, string emailContent, int order)
		{
			var dataRow = dataTable.NewRow();
			dataRow[0] = orderDetailStatusId;
			dataRow[1] = type;
			dataRow[2] = name;
			dataRow[3] = endUserDisplay;
			dataRow[4] = emailUser;
			dataRow[5] = allowDelete;
			dataRow[6] = hidden;
			dataRow[7] = showUser;
			dataRow[8] = emailSubject;
			dataRow[9] = emailContent;
			dataRow[10] = order;
			dataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// Loads the selected portal's system statuses and turns them into DataTable rows tagged
		/// with a type label. DisplayOrder -1 gives "Waiting for Quote" and 0 gives "Quote Sent".
		/// Any DisplayOrder other than 0 runs through a flag chain where the first true flag picks
		/// the label, so a status flagged both Printed and Complete is labelled Printed. A status
		/// with no matching flag gets no row from the chain. The view is sorted by the Order
		/// column.
		/// </summary>
		private DataView GetSystemStatusesDataTable()
		{
			var custAcct = OrderDetailStatusHelper.GetSystemStatusesWithOrm(new Guid(PortalSelector1.Selected.ToString()), Setup.Database.ContextFactory.GetEfContextPerRequest());
			var dataTable = new DataTable();
			dataTable.Columns.Add("OrderDetailStatusId", typeof(Guid));
			dataTable.Columns.Add("Type", typeof(String));
			dataTable.Columns.Add("Name", typeof(String));
			dataTable.Columns.Add("EndUserDisplay", typeof(String));
			dataTable.Columns.Add("EmailUser", typeof(bool));
			dataTable.Columns.Add("AllowDelete", typeof(bool));
			dataTable.Columns.Add("Hidden", typeof(bool));
			dataTable.Columns.Add("ShowUser", typeof(bool));
			dataTable.Columns.Add("EmailSubject", typeof(string));
			dataTable.Columns.Add("EmailContent", typeof(string));
			dataTable.Columns.Add("Order", typeof(int));

			string ref_Entity;
			// Each status is handled on its own; its type label depends only on DisplayOrder and
			// the boolean flags.
			foreach (OrderDetailStatus obj in custAcct)
			{
				if (obj.DisplayOrder == -1 && obj.DisplayOrder != null)
				{
					ref_Entity = "Waiting for Quote";
					// The Order value is DisplayOrder, or 0 when it is null; in this branch it is
					// -1, so these rows sort ahead of rows with order 0 or more.
					AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
				}

				// Only a DisplayOrder of exactly 0 takes this branch. Null, -1 and every other
				// value go to the else chain.
				if (obj.DisplayOrder == 0 && obj.DisplayOrder != null)
				{
					ref_Entity = "Quote Sent";
					AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
				}
				else
				{
					if (obj.AwaitingPaperOriginals)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.AwaitingPaperOriginals;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.PaperOriginalsRecieved != null && obj.PaperOriginalsRecieved == true)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.PaperOriginalsRecieved;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.InitialStatus)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.InitialStatus;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.Downloaded)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.Downloaded;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.QueryOutstanding)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.QueryOutstanding;
						// Query-outstanding rows use a fixed Order of 4 whatever DisplayOrder
						// holds, so a status with DisplayOrder 9 still sorts among the rows with
						// order 4.
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, 4);
					}
					else if (obj.InProduction)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.InProduction;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.Printed)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.Printed;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.Complete)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.Completed;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.Archived)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.Archived;
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, obj.EmailUser, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, obj.EmailSubject, obj.EmailContent, (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
					else if (obj.Deleted)
					{
						ref_Entity = Zalrivex.Skyline.Translations.Common.Deleted;
						// Deleted rows are shown with email turned off and a fixed subject and
						// content, whatever is stored on the status.
						AddToDataTable(dataTable, obj.OrderDetailStatusId, ref_Entity, obj.StatusName, obj.EndUserDisplay, false, obj.AllowDelete, obj.ShowPrintStation, obj.ShowUser, "email not supported", "email not supported for this status", (int)(obj.DisplayOrder.HasValue ? obj.DisplayOrder.GetValueOrDefault() : 0));
					}
				}
			} // End Foreach

			// Sorts ascending on the Order column, so the grid lists -1 first, then 0, then higher
			// values.
			dataTable.DefaultView.Sort = "order";
			return dataTable.DefaultView;
		}
 
		/// <summary>
		/// Saves an inline edit of a custom status, reading each value from the edit form's
		/// controls by ID. A non-empty end-user display makes the status non-initial, and an empty
		/// one keeps initial true. With emailing on, a blank subject or body shows EmailBlankError
		/// and cancels the edit without saving.
		/// </summary>
		protected void grdStatuses_OnUpdateCommand(object source, GridCommandEventArgs e)
		{
			var item = e.Item as GridEditableItem;

			var newValues = new System.Collections.Hashtable();
			item.ExtractValues(newValues);
			// The status id comes from the grid's data keys at this item's index, so
			// OrderDetailStatusId must be declared as a data key on the grid.
			var statusID = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["OrderDetailStatusId"].ToString());

			var initial = true;
			var nameTextbox = (RadTextBox)e.Item.FindControl("NameTextbox");
			var name = nameTextbox.Text;
			var emailUser = ((CheckBox)e.Item.FindControl("EmailUserCheckBox")).Checked;
			var allowDelete = ((CheckBox)e.Item.FindControl("AllowDeleteCheckBox")).Checked;
			var showOnPs = ((CheckBox)e.Item.FindControl("ShowOnPsCheckbox")).Checked;
			var endUserDisplay = ((RadTextBox)e.Item.FindControl("EndUserDisplayTextBox")).Text;
			var emailSubject = ((RadTextBox)e.Item.FindControl("SubjectTextBox")).Text;
			var editor = (RadEditor)e.Item.FindControl("EmailEditor");
			// The editor's tools file is loaded and two inspector modules are removed before its
			// Content is read.
			editor.EnsureToolsFileLoaded();
			editor.Modules.Remove("RadEditorDomInspector");
			editor.Modules.Remove("RadEditorNodeInspector");

			var emailBody = ((RadEditor)e.Item.FindControl("EmailEditor")).Content;

			if (!String.IsNullOrEmpty(endUserDisplay))
			{
				initial = false;
			}
			else
			{
				endUserDisplay = string.Empty;
			}

			if (emailUser)
			{
				if (emailBody == string.Empty || emailSubject == string.Empty)
				{
					EmailBlankError.Visible = true;
					// Cancelling the command keeps the row in edit mode so the user can correct
					// the input.
					e.Canceled = true;
					return;
				}
			}

			OrderDetailStatusManager.UpdateCustomStatus(statusID, name, initial, endUserDisplay, emailUser, allowDelete, showOnPs, emailSubject, emailBody);

			grdStatuses.Rebind();
		}

		/// <summary>
		/// Saves an inline edit of a system status together with its CC list. Checks run in this
		/// order, and the first failure cancels the edit: CC list length and addresses, subject
		/// over 100 characters, body over 1000 characters, placeholder fields in a one-per-order
		/// initial-status email, then a blank subject or body when emailing is on. Only after every
		/// check passes is the CC list written and SaveChanges called, followed by
		/// UpdateSystemStatus. The CC list is therefore already stored if that last call fails.
		/// </summary>
		protected void SystemStatusGrid_UpdateCommand(object source, GridCommandEventArgs e)
		{
			var item = e.Item as GridEditableItem;

			var newValues = new System.Collections.Hashtable();
			item.ExtractValues(newValues);
			var statusID = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["OrderDetailStatusId"].ToString());

			var initial = true;
			var nameTextbox = (RadTextBox)e.Item.FindControl("NameTextbox");
			var name = nameTextbox.Text;
			var emailUser = ((CheckBox)e.Item.FindControl("EmailUserCheckBox")).Checked;
			var allowDelete = ((CheckBox)e.Item.FindControl("AllowDeleteCheckBox")).Checked;
			var showOnPs = ((CheckBox)e.Item.FindControl("ShowOnPsCheckbox")).Checked;
			var endUserDisplay = ((RadTextBox)e.Item.FindControl("EndUserDisplayTextBox")).Text;
			var emailSubject = ((RadTextBox)e.Item.FindControl("SubjectTextBox")).Text;

			var emailBody = ((RadEditor)e.Item.FindControl("EmailEditor")).Content;
			// Line breaks are stripped before the 1000-character check, so CRLF pairs in the
			// editor content do not count toward the limit.
			emailBody = emailBody.Replace("\r\n", "");

			var ccBox = (RadTextBox)e.Item.FindControl("UxTextBoxCC");
			var ccList = ((RadTextBox)e.Item.FindControl("UxTextBoxCC")).Text;
			if (!String.IsNullOrEmpty(ccList))
			{
				ccList = ccList.Replace(" ", "");

				// The limit is measured after spaces are removed but before a trailing semicolon
				// is trimmed, so that semicolon counts toward the 200.
				if (ccList.Length > 200)
				{
					RadWindowManager1.RadAlert("The CC List is limited to 200 characters", 330, 180,
					  "CC List to long",
					  null);
					e.Canceled = true;
					return;
				}

				// Only one trailing semicolon is removed, and this trimmed string is the one
				// stored later.
				if (ccList.EndsWith(";"))
				{
					ccList = ccList.Remove((ccList.Length - 1), 1);				
				}

				var emails = new List<string>();
				// if there is only one address it won't come with a semi-colon
				if (ccList.Contains(";"))
				{
					emails = ccList.Split(';').ToList();
				}
				else
				{
					emails.Add(ccList);
				}

				foreach (var emailAddress in emails)
				{
					if (!string.IsNullOrEmpty(emailAddress) && !Email.IsValidEmail(emailAddress))
					{
						RadWindowManager1.RadAlert("One of the email addresses in the CC List is not valid", 330, 180, "Invalid email address in CC List", null); 						
						e.Canceled = true;
						return;
					}
				}

			}


			// Clears any earlier message so that only a failure from this save is shown.
			UpdatedMessageLabel.Text = string.Empty;
			UpdatedMessageLabel.Visible = false;
			if (emailSubject.Length > 100)
			{
				UpdatedMessageLabel.Text = "The Email Subject text is limited to 100 characters. Your changes to '" + name + "' have not been saved";
				UpdatedMessageLabel.Visible = true;
				RadWindowManager1.RadAlert("The Email Subject text is limited to 100 characters. Your changes have not been saved", 330, 180,
					  "Maximum number of characters",
					  null);
				e.Canceled = true;
				return;
			}

			if (emailBody.Length > 1000)
			{
				UpdatedMessageLabel.Text = "The Email Body text is limited to 1000 characters. Your changes to '" + name + "' have not been saved";
				UpdatedMessageLabel.Visible = true;
				RadWindowManager1.RadAlert("The Email Body text is limited to 1000 characters. Your changes have not been saved", 330, 180,
					  "Maximum number of characters",
					  null);
				e.Canceled = true;
				return;
			}

			var context = GetEfContext();
			// Selecting InitialStatus with FirstOrDefault gives false when no status has this id,
			// which skips the placeholder check below.
			var os = context.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == statusID).Select(ods => ods.InitialStatus).FirstOrDefault();
			// The placeholder restriction applies only to the initial status while the
			// one-email-per-order option is checked.
			if (os && UxOnePerOrder.Checked)
			{
				if (emailBody.Contains("{DocumentName}") || emailBody.Contains("{ProductName}") || 
				    emailBody.Contains("{Pages}") || emailBody.Contains("{Copies}") || 
				    emailBody.Contains("{Price}"))
				{
					RadWindowManager1.RadAlert("When sending one email per order, the email body should not contain any of the following fields: " +
					                           "{DocumentName}, {ProductName}, {Pages}, {Copies} or  {Price}",
						330, 180, "Invalid field name in email", null);
					e.Canceled = true;
					return;
				}
			}

			// Same rule as for custom statuses: a blank end-user display keeps the status initial.
			if (!String.IsNullOrEmpty(endUserDisplay))
			{
				initial = false;
			}
			else
			{
				endUserDisplay = string.Empty;
			}

			if (emailUser)
			{
				if (emailBody == string.Empty || emailSubject == string.Empty)
				{
					EmailBlankError.Visible = true;
					e.Canceled = true;
					return;
				}
			}

			// Upserts the status's CC list. When no row exists, one is created with a fresh id;
			// otherwise the existing row's text is replaced. An empty CC box stores its empty
			// text.
			var statusCcList = context.OrderDetailStatusCClists.Where(odscc => odscc.OrderDetailStatusId == statusID).FirstOrDefault();
			if (statusCcList == null)
			{
				statusCcList = new OrderDetailStatusCClist
				{
					OrderDetailStatusCClistId = Guid.NewGuid(),
					OrderDetailStatusId = statusID,
					CClist = ccList
				};
				context.OrderDetailStatusCClists.Add(statusCcList);
			}
			else
			{
				statusCcList.CClist = ccList;
			}
			context.SaveChanges();

			// This assignment comes after SaveChanges, so it only changes the tracked entity in
			// memory.
			statusCcList.CClist = ccList;
			OrderDetailStatusManager.UpdateSystemStatus(statusID, name, endUserDisplay, emailUser, allowDelete, showOnPs, initial, emailSubject, emailBody);

			// Rebinds the system grid so it shows the saved values.
			SystemStatusGrid.Rebind();

		}

		/// <summary>
		/// Builds a client-side call string by plain concatenation, with the id inserted unquoted:
		/// statusId "12" gives "OpenEmailEditor(12)".
		/// </summary>
		public string GetEditEmailLink(string statusId)
		{
			return "OpenEmailEditor(" + statusId + ")";
		}

		/// <summary>
		/// Sets label texts, button text and system-grid column headers from translation resources.
		/// Columns are looked up by unique name, so a column missing from the markup makes its
		/// header assignment throw.
		/// </summary>
		private void Translate()
		{
			EmailBlankError.Text = Zalrivex.Skyline.Translations.Website.StatusEmailBlankError;
			SystemStatusesLabel.Text = Zalrivex.Skyline.Translations.Website.SystemStatuses;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("Type").HeaderText = Zalrivex.Skyline.Translations.Website.Type;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("Name").HeaderText = Zalrivex.Skyline.Translations.Common.Name;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("EndUserDisplay").HeaderText = Zalrivex.Skyline.Translations.Website.EndUserDisplay;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("EmailUser").HeaderText = Zalrivex.Skyline.Translations.Website.EmailUser;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("AllowDelete").HeaderText = Zalrivex.Skyline.Translations.Website.AllowOrderDelete;
			SystemStatusGrid.MasterTableView.Columns.FindByUniqueName("ShowOnPS").HeaderText = Zalrivex.Skyline.Translations.Website.ShowOnPs;
			CustomStatusLabel.Text = Zalrivex.Skyline.Translations.Website.CustomStatuses;
			NewStatusLabel.Text = Zalrivex.Skyline.Translations.Website.NewStatus;
			StatusNameLabel.Text = Zalrivex.Skyline.Translations.Website.StatusName;
			EndUserDiplayLabel.Text = Zalrivex.Skyline.Translations.Website.EndUserDisplay;
			EmailUserLabel.Text = Zalrivex.Skyline.Translations.Website.EmailUser;
			AllowDeleteLabel.Text = Zalrivex.Skyline.Translations.Website.AllowOrderDelete;
			showPrintStationlabel.Text = Zalrivex.Skyline.Translations.Website.ShowOnPs;
			SubmitNewStatusButton.Text = Zalrivex.Skyline.Translations.Website.CreateNewStatus;
		}

		/// <summary>
		/// Prepares a system-status row when it enters edit mode. Priority and delivery labels come
		/// from portal configuration, falling back to translations when the setting is empty, and
		/// replace {Priority} and {Delivery} in the appended label. For the initial status,
		/// PanelShowSome is shown only when one email per order is checked and PanelShowAll
		/// otherwise; every other status shows PanelShowAll. The stored CC list is loaded into the
		/// CC box, and each edit field gets a key-press call to doButtonClick with the update
		/// button's client id.
		/// </summary>
		protected void SystemStatusGrid_ItemDataBound(object sender, GridItemEventArgs e)
		{
			if (e.Item is GridEditableItem && e.Item.IsInEditMode)
			{
				
				var item = e.Item as GridEditableItem;
				var statusID = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["OrderDetailStatusId"].ToString());
				var context = GetEfContext();
				var os = context.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == statusID).Select(ods => ods.InitialStatus).FirstOrDefault();

				// Configuration is read here with the page's PortalId, not the selector value used
				// by the other handlers.
				var orgPriorityLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
				var priorityLabel = string.IsNullOrEmpty(orgPriorityLabel) ? Zalrivex.Skyline.Translations.Common.Priority : orgPriorityLabel;
				// orgPriorityLabel is reused to hold the delivery setting.
				orgPriorityLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
				var deliveryLabel = string.IsNullOrEmpty(orgPriorityLabel) ? Zalrivex.Skyline.Translations.Common.Delivery : orgPriorityLabel;
				var priority = (Label)e.Item.FindControl("UxLabelPriority");
				priority.Text = priorityLabel;
				var delivery = (Label)e.Item.FindControl("UxLabelDelivery");
				delivery.Text = deliveryLabel;
				var labelVals = (Label)e.Item.FindControl("UxLabelAppended");
				// Example: with no configured labels, "{Priority} / {Delivery}" becomes the two
				// translated labels in place of the tokens.
				labelVals.Text = labelVals.Text.Replace("{Priority}", priorityLabel);
				labelVals.Text = labelVals.Text.Replace("{Delivery}", deliveryLabel);

				var panelShowSome = (Panel)e.Item.FindControl("PanelShowSome");
				var panelShowAll = (Panel)e.Item.FindControl("PanelShowAll");
				// os is false when the status id is not found, which takes the show-all path.
				if (os)
				{
					if (panelShowSome != null) panelShowSome.Visible = (bool)UxOnePerOrder.Checked;
					if (panelShowAll != null) panelShowAll.Visible = (bool)!UxOnePerOrder.Checked;
				}
				else
				{
					if (panelShowSome != null) panelShowSome.Visible = false;
					if (panelShowAll != null) panelShowAll.Visible = true;
				}

				var ccBox = (RadTextBox)e.Item.FindControl("UxTextBoxCC");
				ccBox.EmptyMessage = Zalrivex.Skyline.Translations.Website.CCListEmpty;
				var ccContent = context.OrderDetailStatusCClists.Where(odscc => odscc.OrderDetailStatusId == statusID).Select(odscc => odscc.CClist).FirstOrDefault();
				// The stored CC list replaces the box text only when it is non-empty; otherwise
				// the box shows its empty message.
				if (!String.IsNullOrEmpty(ccContent))
				{
					ccBox.Text = ccContent;
				}
				var o = (Button)e.Item.FindControl("UpdateButton");
				var nameTextbox = (RadTextBox)e.Item.FindControl("NameTextbox");
				var showOnPsCheckBox = (CheckBox)e.Item.FindControl("ShowOnPsCheckbox");
				var emailUserCheckBox = (CheckBox)e.Item.FindControl("EmailUserCheckBox");
				var endUserDisplayTextBox = (RadTextBox)e.Item.FindControl("EndUserDisplayTextBox");
				var allowDeleteCheckBox = (CheckBox)e.Item.FindControl("AllowDeleteCheckBox");
				var subjectTextBox = (RadTextBox)e.Item.FindControl("SubjectTextBox");

				// Every field gets the same key-press handler, pointed at this row's update
				// button.
				nameTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				showOnPsCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				emailUserCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				endUserDisplayTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				allowDeleteCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				subjectTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
			}
		}

		/// <summary>
		/// Adds the same key-press handler as the system grid to each field of a custom-status row
		/// in edit mode. Each FindControl ID must exist in the edit template, or the attribute
		/// calls throw.
		/// </summary>
		protected void grdStatuses_ItemDataBound(object sender, GridItemEventArgs e)
		{
			if (e.Item is GridEditableItem && e.Item.IsInEditMode)
			{
				var o = (Button)e.Item.FindControl("UpdateButton");
				var nameTextbox = (RadTextBox)e.Item.FindControl("NameTextbox");
				var showOnPsCheckBox = (CheckBox)e.Item.FindControl("ShowOnPsCheckbox");
				var emailUserCheckBox = (CheckBox)e.Item.FindControl("EmailUserCheckBox");
				var endUserDisplayTextBox = (RadTextBox)e.Item.FindControl("EndUserDisplayTextBox");
				var allowDeleteCheckBox = (CheckBox)e.Item.FindControl("AllowDeleteCheckBox");
				var subjectTextBox = (RadTextBox)e.Item.FindControl("SubjectTextBox");

				nameTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				showOnPsCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				emailUserCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				endUserDisplayTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				allowDeleteCheckBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
				subjectTextBox.Attributes.Add("onKeyPress", "doButtonClick('" + o.ClientID + "',event)");
			}
		}

		/// <summary>
		/// Stores "false" for the one-email-per-order setting of the selected portal, or of the
		/// page's PortalId when nothing is selected. The system grid is then rebound so
		/// ItemDataBound recomputes panel visibility.
		/// </summary>
		protected void UxOnePerDocument_CheckedChanged(object sender, EventArgs e)
		{
			var portalId = PortalSelector1.Selected ?? PortalId;
			ConfigHelper.SaveConfigString("email.OneOrderPlacedEmailPerOrder", "false", portalId, GetEfContext());
			SystemStatusGrid.Rebind();
		}

		/// <summary>
		/// Counterpart that stores "true"; like the handler above, it saves the value as a string.
		/// </summary>
		protected void UxOnePerOrder_CheckedChanged(object sender, EventArgs e)
		{
			var portalId = PortalSelector1.Selected ?? PortalId;
			ConfigHelper.SaveConfigString("email.OneOrderPlacedEmailPerOrder", "true", portalId, GetEfContext());
			SystemStatusGrid.Rebind();
		}
		/// <summary>
		/// Stores the checkbox as bool.ToString(), so the setting holds "True" or "False" with a
		/// capital letter, unlike the lowercase values written by the email handlers. No grid is
		/// rebound.
		/// </summary>
		protected void UxCheckboxPrice_CheckedChanged(object sender, EventArgs e)
		{
			var portalId = PortalSelector1.Selected ?? PortalId;
			var check = UxCheckboxPrice.Checked.ToString();
			ConfigHelper.SaveConfigString("Quotes.SetToWaitingForQuote", check, portalId, GetEfContext());
		}
	}
}
