/*
 * Lets a user rename a document and edit its description. The first request fills the form and
 * hidden fields from the document named by the query-string id, and redirects to Default.aspx
 * unless the user has full permission over its library. Saving reloads the document by the hidden
 * id, repeats that check, renames it and returns to the library page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;

using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.Web.Pages
{
	public partial class RenameDoc : BasePage
	{
		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);

			if (!IsPostBack)
			{
				// The master page's UniqueID and the separator after it are cut off, so pressing
				// Enter triggers the rename button; e.g. "ctl00$Main$RenameButton" under master
				// "ctl00" becomes "Main$RenameButton".
				Page.Form.DefaultButton = this.RenameButton.UniqueID.Substring(this.Master.UniqueID.Length + 1);

				object docIdString = Request.QueryString["id"];
				if (docIdString == null)
				{
					Response.Redirect("Default.aspx");
				}

				hidId.Value = (string)docIdString;
				var document = DocumentManager.GetDocument(new Guid(hidId.Value));
				hidLibId.Value = document.LibraryId.ToString();
				txtName.Text = document.FileName;
				txtDescription.InnerText = document.Description;

				if (!CheckPermission(document))
				{
					Response.Redirect("Default.aspx");
				}
			}
			Translate();
		}

		private void Translate()
		{
			NewDocumentNameLabel.Text = Website.NewDocumentName;
			DescriptionLabel.Text = Common.Description;
			RenameButton.Text = Website.Save;
			CancelButton.Text = Website.Cancel;
		}

		/// <summary>
		/// True only when the document's library id equals one of the libraries the current user,
		/// by id and roles, has full permission over; a document with no library always fails.
		/// </summary>
		private bool CheckPermission(DocumentEntity document)
		{
			foreach (LibraryEntity library in LibraryManager.GetLibrariesUserHasFullPermissionOver(CurrentUserGuid, Roles.GetRolesForUser(), ApplicationName))
			{
				if (document.LibraryId.HasValue &&
					document.LibraryId.Value == library.LibraryId)
				{
					return true;
				}
			}
			return false;
		}

		protected void btnRename_Click(object sender, EventArgs e)
		{
			if (txtDescription.InnerText.Length > 500)
			{
				txtDescription.InnerText = txtDescription.InnerText.Substring(0, 499);
			}
			if (txtName.Text.Length > 256)
			{
				txtName.Text = txtName.Text.Substring(0, 255);
			}
			var documentId = new Guid(hidId.Value);
			var document = DocumentManager.GetDocument(documentId);
			// Permission is checked again on postback because the id now comes from the posted
			// hidden field, not from the checked first load.
			if (document == null || !CheckPermission(document))
			{
				Response.Redirect("Default.aspx");
				return;
			}
			DocumentManager.Rename(documentId, txtName.Text, txtDescription.InnerText);
			Response.Redirect("Libraries.aspx?lid=" + hidLibId.Value);
		}

		protected void CancelButton_Click(object sender, EventArgs e)
		{
			Response.Redirect("Libraries.aspx?lid=" + hidLibId.Value);
		}

	}
}
