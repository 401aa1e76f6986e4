/*
 * Records a manual "marked as printed" entry for one job row of the admin orders grid, and drives
 * how that grid shows print status. RecordAsPrinted reads the row's ids and stops if the job
 * already has a printed-tracking record. Otherwise it builds an OrderDetailFields, either from the
 * details panel's controls when PanelDetails is visible or from the stored job ticket. It then
 * adds media details for each paper name and sheet counts, and hands the result to
 * PrintStationProxyHelper.SavePrintedTracking. Every member reads data through the page's shared
 * context field. RadGrid1_ItemDataBound sets each row's printer icon from its print count and
 * copies cell text into tooltips.
 */
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using System.Runtime.CompilerServices;
using Zalrivex.Skyline.Translations; 
using Website = Zalrivex.Skyline.Translations.Website;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
	public partial class Admin_Orders : ManagerBasePage
	{

		/// <summary>
		/// Marks the job as printed allowing it to be used in invoicing
		/// </summary>
		/// <param name="item">target job</param>
		/// <returns>result message</returns>
		private string RecordAsPrinted(GridDataItem item) {
			Guid id;
			// Only an empty OrderDetailId cell is reported as a message; a non-Guid value makes
			// new Guid throw, because this parse sits outside the try blocks below.
			string odId = ((GridEditableItem)item)["OrderDetailId"].Text;

			if (string.IsNullOrEmpty(odId))
			{
				return "OrderDetailId is Null or empty";
			}
			id = new Guid(odId);

			// OrderId is read the same way and is also parsed outside the try blocks, so it must
			// hold a Guid once it is not empty.
			string oe = GetGridValue(item, "OrderId");

			if (string.IsNullOrEmpty(oe))
			{
				return "OrderId is Null or empty";
			}

			// Any existing printed-tracking row for this order detail ends the method before
			// anything is built or saved, so a repeated mark returns a message instead of adding a
			// second record.
			var printedTrackings = context.PrintedTrackings.Where(pt => pt.OrderDetailId == id);
			if (printedTrackings.Any())
			{
				return "Already marked as printed";
			}

			// The portal's local time is taken once and used as PrintedDate in both branches.
			DateTime date = DocumentManager.LocalDateTime(PortalId, context);

			Guid orderId = new Guid(oe);

			// When the details panel is shown, the values typed or selected there are recorded,
			// with grid cells as the fallback for copies and pages; otherwise the job's stored
			// ticket is copied.
			if (PanelDetails.Visible)
			{
				try
				{
				   OrderDetailFields d = new OrderDetailFields();
				   d.OrderDetailId = id;
				   d.OrderId = orderId;
				   d.ShortOrderId = GetGridValue(item, "ShortOrderId");
				   d.Username = GetGridValue(item, "UserName");
				   d.PrintedDate = date;
				   d.ProductName = GetGridValue(item, "Product");
				   d.DocumentName = GetGridValue(item, "DocumentName");
				   int copies = 0;
				   // Copies come from the text box if it parses as an integer, else from the
				   // grid's Copies cell, else 0, since TryParse sets its out value to 0 on
				   // failure.
				   if (!int.TryParse(UxTextBoxCopies.Text, out copies))
				   {
					   int.TryParse(GetGridValue(item, "Copies"), out copies);
				   }
				   d.RequestedCopies = copies;
				   d.DateRequired = RequiredDate.SelectedDate;
				   d.Priority = UxDropDownPriority.SelectedText;
				   d.DeliveryMethod = UxDropDownDelivery.SelectedText;
				   d.AccountCode = this.UxTextBoxAccountCode.Text;

				   // en-GB uses '.' as the decimal separator, so "12.50" parses as 12.5 whatever
				   // the server culture; text that does not parse throws FormatException, which
				   // the catch below returns as the message.
				   System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-GB");

				   if (!string.IsNullOrEmpty(UxTextBoxPrice.Text))
				   {
					   // Price is left unset when the box is empty.
					   d.Price = Convert.ToDecimal(UxTextBoxPrice.Text, provider);
				   }

				   // The fixed printer name and type label the record as a manual mark made from
				   // this page.
				   d.PrinterName = "Marked as printed";
				   d.PrinterType =  "Live Orders page";
				   int printPages = 0;

				   if (!int.TryParse(UxTextBoxPages.Text, out printPages))
				   {
					   int.TryParse(GetGridValue(item, "Pages"), out printPages);
				   }
				   d.TotalPages = printPages;

				   d.PrintedCopies = copies;
				   // For example, 10 pages and 3 copies record 30 printed pages.
				   d.PrintedPages = printPages * copies;
				   d.Collated = null;
				   d.Scaling = UxDropDownScaling.SelectedText;
				   d.Binding = UxDropDownListBinding.SelectedText;
				   d.Folding = UxDropDownFolding.SelectedText;
				   d.HolePunching = UxDropDownHolePunching.SelectedText;
				   d.Stapling = UxDropDownStapling.SelectedText;
				   d.AccountCodeDescription = UxTextBoxAccountDesc.Text;
				   d.AccountCodeName = UxTextBoxAccountName.Text;
				   d.BodyPaperName = UxDropDownBodyPaper.SelectedText;
				   d.BodyPrintedSides = UxDropDownBodyPrintedSides.SelectedValue;
				   d.BodyPrinterType = UxDropDownBodyColour.SelectedValue;
				   d.FrontCoverPaperName = UxDropDownFrontPaper.SelectedText;
				   d.FrontCoverPrintedSides = UxDropDownFrontPrintedSides.SelectedValue;
				   d.FrontCoverPrinterType = UxDropDownFrontColour.SelectedValue;
				   // In this branch the cover flags depend on whether a cover paper is chosen,
				   // while frontPages and backPages further down depend on the printed-sides
				   // selection; each flag adds one sheet per copy.
				   int fCover;
				   if (string.IsNullOrEmpty(d.FrontCoverPaperName))
				   {
					   fCover = 0;
				   }
				   else
				   {
					   fCover = 1;
				   }

				   d.BackCoverPaperName = UxDropDownBackPaper.SelectedText;
				   d.BackCoverPrintedSides = UxDropDownBackPrintedSides.SelectedValue;
				   d.BackCoverPrinterType = UxDropDownBackColour.SelectedValue;
				   int BackCover;
				   if (string.IsNullOrEmpty(d.BackCoverPaperName))
				   {
					   BackCover = 0;
				   }
				   else
				   {
					   BackCover = 1;
				   }

				   // The hidden field must hold a Guid; an empty or malformed value throws here
				   // and is returned as the message.
				   Guid? portalId = new Guid(HiddenFieldPortalId.Value);

				   //see if default media types are enabled, if so we will not allow 
				   //print details of media.
				   string alt = context.Configurations
						  .Where(c =>
							  c.Key.ToLower() == "formscreator.usedefault" &&
							  c.PortalId == portalId)
						  .Select(c => c.Value)
						  .FirstOrDefault();

				   // The setting value is compared case-insensitively, so "True" also switches
				   // every paper lookup below to a null portal id.
				   if (alt != null && alt.ToLower() == "true")
				   {
					   portalId = null;
				   }

				   // The same lookup runs three times, keyed by the body, front cover and back
				   // cover paper names, and each result fills that part's media fields.
				   var cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.BodyPaperName);
				   d.BodyMediaType = cd.MediaType;
				   d.BodyMediaColour = cd.MediaColour;
				   d.BodyMediaWeight = cd.MediaWeight;
				   d.BodyFinishedSize = cd.FinishedSize;
				   d.BodyNumUp = cd.NumUp;
				   d.BodyProductionType = cd.ProductionType;

				   cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.FrontCoverPaperName);
				   d.FrontCoverMediaType = cd.MediaType;
				   d.FrontCoverMediaColour = cd.MediaColour;
				   d.FrontCoverMediaWeight = cd.MediaWeight;
				   d.FrontCoverFinishedSize = cd.FinishedSize;
				   d.FrontCoverNumUp = cd.NumUp;
				   d.FrontCoverProductionType = cd.ProductionType;

				   cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.BackCoverPaperName);
				   d.BackCoverMediaType = cd.MediaType;
				   d.BackCoverMediaColour = cd.MediaColour;
				   d.BackCoverMediaWeight = cd.MediaWeight;
				   d.BackCoverFinishedSize = cd.FinishedSize;
				   d.BackCoverNumUp = cd.NumUp;
				   d.BackCoverProductionType = cd.ProductionType;

				   d.DocumentUserNotes = this.UxDocumentUserNotes.Text;
				   // Change notes and contact fields are HTML-decoded before saving, while
				   // DocumentUserNotes is stored as typed.
				   d.ChangeNotes = this.ReplaceHtmlCode(this.UxChangeNotes.Text);
				   d.NamePrefix = this.ReplaceHtmlCode(this.UxNamePrefix.Text);
				   d.FirstName = this.ReplaceHtmlCode(this.UxFirstName.Text);
				   d.FamilyName = this.ReplaceHtmlCode(this.UxFamilyName.Text);
				   d.EmailAddress = this.ReplaceHtmlCode(this.UxEmailAddress.Text);
				   d.PhoneNumber = this.ReplaceHtmlCode(this.UxPhoneNumber.Text);
				   d.OrganisationName = this.ReplaceHtmlCode(this.UxOrganisationName.Text);
				   d.Street = this.ReplaceHtmlCode(this.UxStreet.Text);
				   d.City = this.ReplaceHtmlCode(this.UxCity.Text);
				   d.Region = this.ReplaceHtmlCode(this.UxRegion.Text);
				   d.PostCode = this.ReplaceHtmlCode(this.UxPostCode.Text);
				   // Formatting with "G" in en-GB and parsing back keeps whole seconds only, so a
				   // submit time of 14:05:30.750 is stored as 14:05:30.
				   string sub = GetGridDate(item, "SubmittedDate").ToString("G", provider);
				   d.DateSubmitted = Convert.ToDateTime(sub, provider);
				   d.PortalId = this.HiddenFieldPortalId.Value;
				   d.PortalName = null;

				   //Double sided = 2 pages per sheet. 
				   string sides = string.Empty;
				   // A two-sided cover takes 2 pages and a one-sided cover takes 1; any other
				   // selection counts 0. These are subtracted from the total to get the body
				   // pages.
				   int frontPages = 0;
				   if (this.UxDropDownFrontPrintedSides.SelectedValue == "TwoSidedHeadToHead" || this.UxDropDownFrontPrintedSides.SelectedValue == "TwoSidedHeadToFoot")
				   {
					   frontPages = 2;
				   }

				   if (this.UxDropDownFrontPrintedSides.SelectedValue == "OneSided")
				   {
					   frontPages = 1;
				   }

				   int backPages = 0;
				   if (this.UxDropDownBackPrintedSides.SelectedValue == "TwoSidedHeadToHead" || this.UxDropDownBackPrintedSides.SelectedValue == "TwoSidedHeadToFoot")
				   {
					   backPages = 2;
				   }

				   if (this.UxDropDownBackPrintedSides.SelectedValue == "OneSided")
				   {
					   backPages = 1;
				   }

				   int totalPages = 0;

				   // Same source and fallback as printPages above: text box first, then the grid's
				   // Pages cell, then 0.
				   if (!int.TryParse(UxTextBoxPages.Text, out totalPages))
				   {
					   int.TryParse(GetGridValue(item, "Pages"), out totalPages);
				   }

				   // For example, 10 pages with a two-sided front (2) and a one-sided back (1)
				   // leave 7 body pages; if the covers use all the pages or more, as with 2 pages
				   // and a two-sided front, the whole total counts as body.
				   int bodyPages = totalPages - (frontPages + backPages);
				   if (bodyPages <= 0)
				   {
					   bodyPages = totalPages;
				   }

				   // Duplex rounds an odd body up to a full sheet: 7 pages become 8, giving 4
				   // sheets per copy, or 12 for 3 copies. Simplex uses one sheet per page, so the
				   // same job needs 21.
				   if (this.UxDropDownBodyPrintedSides.SelectedValue == "TwoSidedHeadToHead" || this.UxDropDownBodyPrintedSides.SelectedValue == "TwoSidedHeadToFoot")
				   {
					   if ((bodyPages % 2) != 0)
					   {
						   bodyPages++;
					   }

					   d.BodySheets = (bodyPages / 2) * copies;
					   d.FrontCoverSheets = fCover * copies;
					   d.BackCoverSheets = BackCover * copies;
					   sides = "duplex";
				   }
				   else
				   {
					   d.BodySheets = bodyPages * copies;
					   d.FrontCoverSheets = fCover * copies;
					   d.BackCoverSheets = BackCover * copies;
					   sides = "simplex";
				   }

				   d.PrintedSides = sides;

				   // The helper's returned string becomes this method's message unchanged.
				   string result = PrintStationProxyHelper.SavePrintedTracking(d, context);
				   return result;
			   }
			   catch (Exception ex)
			   {
				   return ex.Message;
			   }

			}
			else
			{
				try
				{
					// In this branch every job field is copied from the stored ticket; of the
					// panel's controls, only HiddenFieldPortalId is read.
					OrderDetailFields ticket = PrintStationProxyHelper.GetJobTicketDetails(id, context);
					OrderDetailFields d = new OrderDetailFields();

					d.OrderDetailId = id;
					d.OrderId = orderId;
					d.ShortOrderId = ticket.ShortOrderId;
					d.Username = ticket.Username;
					d.PrintedDate = date;
					d.ProductName = ticket.ProductName;
					d.DocumentName = ticket.DocumentName;
					d.RequestedCopies = ticket.RequestedCopies; 
					d.DateRequired = ticket.DateRequired;
					d.Priority = ticket.Priority;
					d.DeliveryMethod = ticket.DeliveryMethod;
					d.AccountCode = ticket.AccountCode;
					d.Price = ticket.Price;

					d.PrinterName = "Marked as printed";
					d.PrinterType =  "Live Orders page";

					// TotalPages takes the ticket's PrintedPages value, not a count from the grid.
					d.TotalPages = ticket.PrintedPages;
					d.PrintedCopies = ticket.PrintedCopies;
					// PrintedPages multiplies by PrintedCopies, the same as the sheet counts
					// further down.
					d.PrintedPages = ticket.PrintedPages * ticket.PrintedCopies;
					d.Collated = ticket.Collated;
					d.Scaling = ticket.Scaling;
					d.Binding = ticket.Binding;
					d.Folding = ticket.Folding;
					d.HolePunching = ticket.HolePunching;
					d.Stapling = ticket.Stapling;
					d.AccountCodeDescription = ticket.AccountCodeDescription;
					d.AccountCodeName = ticket.AccountCodeName;
					d.BodyPaperName = ticket.BodyPaperName;
					d.BodyPrintedSides = ticket.BodyPrintedSidesType;
					d.BodyPrinterType = ticket.BodyPrinterType;
					d.FrontCoverPaperName = ticket.FrontCoverPaperName;
					d.FrontCoverPrintedSides = ticket.FrontCoverPrintedSidesType;
					d.FrontCoverPrinterType = ticket.FrontCoverPrinterType;

					d.BackCoverPaperName = ticket.BackCoverPaperName;
					d.BackCoverPrintedSides = ticket.BackCoverPrintedSidesType;
					d.BackCoverPrinterType = ticket.BackCoverPrinterType;

					// Same portal lookup and default-media switch as in the panel branch.
					Guid? portalId = new Guid(HiddenFieldPortalId.Value);

					//see if default media types are enabled, if so we will not allow 
					//print details of media.
					string alt = context.Configurations
						   .Where(c =>
							   c.Key.ToLower() == "formscreator.usedefault" &&
							   c.PortalId == portalId)
						   .Select(c => c.Value)
						   .FirstOrDefault();

					if (alt != null && alt.ToLower() == "true")
					{
						portalId = null;
					}

					var cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.BodyPaperName);
					d.BodyMediaType = cd.MediaType;
					d.BodyMediaColour = cd.MediaColour;
					d.BodyMediaWeight = cd.MediaWeight;
					d.BodyFinishedSize = cd.FinishedSize;
					d.BodyNumUp = cd.NumUp;
					d.BodyProductionType = cd.ProductionType;

					cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.FrontCoverPaperName);
					d.FrontCoverMediaType = cd.MediaType;
					d.FrontCoverMediaColour = cd.MediaColour;
					d.FrontCoverMediaWeight = cd.MediaWeight;
					d.FrontCoverFinishedSize = cd.FinishedSize;
					d.FrontCoverNumUp = cd.NumUp;
					d.FrontCoverProductionType = cd.ProductionType;

					cd = PrintStationProxyHelper.GetPaperDetails(portalId, context, d.BackCoverPaperName);
					d.BackCoverMediaType = cd.MediaType;
					d.BackCoverMediaColour = cd.MediaColour;
					d.BackCoverMediaWeight = cd.MediaWeight;
					d.BackCoverFinishedSize = cd.FinishedSize;
					d.BackCoverNumUp = cd.NumUp;
					d.BackCoverProductionType = cd.ProductionType;

					d.DocumentUserNotes = ticket.DocumentUserNotes;
					d.ChangeNotes = ticket.ChangeNotes;
					// Contact fields are HTML-decoded, while both note fields are copied as
					// stored.
					d.NamePrefix = ReplaceHtmlCode(ticket.NamePrefix);
					d.FirstName = ReplaceHtmlCode(ticket.FirstName);
					d.FamilyName = ReplaceHtmlCode(ticket.FamilyName);
					d.EmailAddress = ReplaceHtmlCode(ticket.EmailAddress);
					d.PhoneNumber = ReplaceHtmlCode(ticket.PhoneNumber);
					d.OrganisationName = ReplaceHtmlCode(ticket.OrganisationName);
					d.Street = ReplaceHtmlCode(ticket.Street);
					d.City = ReplaceHtmlCode(ticket.City);
					d.Region = ReplaceHtmlCode(ticket.Region);
					d.PostCode = ReplaceHtmlCode(ticket.PostCode);
					d.DateSubmitted = ticket.DateSubmitted;
					d.PortalId = this.HiddenFieldPortalId.Value;
					d.PortalName = null;

					//Double sided = 2 pages per sheet. 
					string sides = string.Empty;
					// Null printed copies count as 0, which makes every sheet count below 0.
					int printedCopies = ticket.PrintedCopies ?? 0;

					int frontPages = 0;
					int fCover = 0;
					// Here the cover flag and the cover page count both come from the
					// printed-sides type, so a cover whose sides value matches none of these
					// strings adds no sheet and no page.
					if (ticket.FrontCoverPrintedSidesType == "TwoSidedHeadToHead" || ticket.FrontCoverPrintedSidesType == "TwoSidedHeadToFoot")
					{
						frontPages = 2;
						fCover = 1;
					}

					if (ticket.FrontCoverPrintedSidesType == "OneSided")
					{
						frontPages = 1;
						fCover = 1;
					}

					int backPages = 0;
					int BackCover = 0;
					if (ticket.BackCoverPrintedSidesType == "TwoSidedHeadToHead" || ticket.BackCoverPrintedSidesType == "TwoSidedHeadToFoot")
					{
						backPages = 2;
						BackCover = 1;
					}

					if (ticket.BackCoverPrintedSidesType == "OneSided")
					{
						backPages = 1;
						BackCover = 1;
					}

					// Null PrintedPages counts as 0, which leaves 0 body pages.
					int totalPages = ticket.PrintedPages ?? 0;

					// Same body-page rule as the panel branch: for example, 12 pages with a
					// one-sided front and back leave 10.
					int bodyPages = totalPages - (frontPages + backPages);
					if (bodyPages <= 0)
					{
						bodyPages = totalPages;
					}

					// For example, 10 duplex body pages make 5 sheets per copy; with 2 copies that
					// gives 10 body sheets, plus 2 for each cover that is present.
					if (ticket.BodyPrintedSidesType == "TwoSidedHeadToHead" || ticket.BodyPrintedSidesType == "TwoSidedHeadToFoot")
					{
						if ((bodyPages % 2) != 0)
						{
							bodyPages++;
						}

						// Sheets here are multiplied by the ticket's printed copies, with null
						// counted as 0, the same copies that PrintedPages above uses.
						d.BodySheets = (bodyPages / 2) * printedCopies;
						d.FrontCoverSheets = fCover * printedCopies;
						d.BackCoverSheets = BackCover * printedCopies;
						sides = "duplex";
					}
					else
					{
						d.BodySheets = bodyPages * printedCopies;
						d.FrontCoverSheets = fCover * printedCopies;
						d.BackCoverSheets = BackCover * printedCopies;
						sides = "simplex";
					}

					d.PrintedSides = sides;

					string result = PrintStationProxyHelper.SavePrintedTracking(d, context);
					return result;
				}
				catch (Exception ex)
				{
					return ex.Message;
				}
			}
		}

		/// <summary>
		/// Decodes HTML encoded text
		/// </summary>
		/// <param name="value">text to decode</param>
		/// <returns>decoded text</returns>
		private string ReplaceHtmlCode(string value)
		{

             // HtmlDecode turns entities such as &amp; back into their characters.
             return System.Web.HttpUtility.HtmlDecode(value);
		}

		/// <summary>
		/// Update history tracking table
		/// </summary>
		/// <param name="orderDetailId">order detail id</param>
		/// <param name="orderDetailStatusId">job status id</param>
		/// <param name="printStationId">printstation id</param>
		/// <param name="userId">asp.net user id</param>
		/// <param name="date">date job printed</param>
		private void UpdateHistory(
			Guid orderDetailId,
			Guid orderDetailStatusId,
			Guid? printStationId,
			Guid? userId,
			DateTime date
			)
		{
			OrderStatusTracking ost = new OrderStatusTracking();
			ost.OrderDetailId = orderDetailId;
			ost.OrderDetailStatusId = orderDetailStatusId;
			ost.PrinstationId = printStationId;
			ost.Date = date;
			ost.UserId = userId;
			context.OrderStatusTrackings.Add(ost);
			// SaveChanges commits this row together with any other pending changes held by the
			// shared context.
			context.SaveChanges();
		}

		/// <summary>
		/// Find out if this job has been printed. 
		/// </summary>
		/// <param name="orderDetailId">target order detail</param>
		private void ShowDatePrinted(Guid orderDetailId)
		{
			// A returned DateTime.MinValue is treated as "never printed".
			DateTime dtPrinted = PrintStationProxyHelper.GetDateLastPrinted(orderDetailId, context);

			if (dtPrinted > DateTime.MinValue)
			{
				this.UxLabelPrinted.Text = Website.DateLastPrinted;
				// The date is shown in the user's language culture with the "f" pattern, which
				// gives a long date and a short time.
				System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo(PreferenceHelper.GetUserLanguage());
				this.UxLabelPrinted.Text += ": " + dtPrinted.ToString("f", provider);
				// The not-printed button appears only when a print date exists.
				this.UxButtonNotPrinted.Visible = true;
			}
			else {
				this.UxLabelPrinted.Text = "";
				this.UxButtonNotPrinted.Visible = false;
			}
		}

		// * * * * Radgrid Events * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
		#region RadGrid events
		protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
		{
			if (e.Item is GridDataItem)
			{
				GridDataItem item = (GridDataItem)e.Item;
				// The Printed cell is read as a count; empty or non-numeric text counts as 0.
				string printCount = ((GridEditableItem)item)["Printed"].Text;
				int count = 0;
				int.TryParse(printCount, out count);

				// One print shows the normal printer icon; more than one shows the red icon with
				// the count in its tooltip, and a count of 0 keeps the column's own image.
				if (count == 1)
				{
					ImageButton icon = (ImageButton)((GridEditableItem)item)["PrintedIcon"].Controls[0];
					icon.ImageUrl = "~/images/Admin Icons/printer24x24.png";
					icon.OnClientClick = "return false;";
					icon.ToolTip = Common.Printed;
				}

				if (count > 1)
				{
					//this order has been printed multiple times, show warning
					ImageButton icon = (ImageButton)((GridEditableItem)item)["PrintedIcon"].Controls[0];
					icon.ImageUrl = "~/images/Admin Icons/printer-red24x24.png";
					icon.OnClientClick = "return false;";
					icon.ToolTip = Common.Printed + ": " + count;
				}
				else
				{
					//disable the click on the icon
					ImageButton icon = (ImageButton)((GridEditableItem)item)["PrintedIcon"].Controls[0];
					// This else also runs for counts of 0 and 1, so in every case the icon's
					// client click returns false and does not post back.
					icon.OnClientClick = "return false;";
				}

				// Every bound column's cell text is also set as that cell's tooltip.
				foreach (GridColumn column in RadGrid1.MasterTableView.RenderColumns)
				{
					if (column is GridBoundColumn)
					{
						// Empty bound cells render as &nbsp;, which is cleared here so the tooltip
						// and the cell text stay empty.
						if (((GridEditableItem)item)[column.UniqueName].Text == "&nbsp;")
						{
							((GridEditableItem)item)[column.UniqueName].Text = "";
						}

						string val = ((GridEditableItem)item)[column.UniqueName].Text;
						((GridEditableItem)item)[column.UniqueName].ToolTip = val;
					}
				}
			}

			//Hide the select all check box in case it was switched on before
			if (e.Item is GridHeaderItem)
			{
				// The select-all checkbox in the ClientSelectColumn header is disabled and hidden
				// each time the header binds.
				CheckBox headerSelect = (CheckBox)(e.Item as GridHeaderItem)["ClientSelectColumn"].Controls[0];
				headerSelect.Enabled= false;
				headerSelect.Visible = false;
			}
		}


		#endregion

	}
}
