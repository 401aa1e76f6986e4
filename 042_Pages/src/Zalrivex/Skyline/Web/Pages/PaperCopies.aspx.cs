/*
 * Collects a document name and page count for paper originals and passes them on to
 * ChooseDocumentType.aspx in the query string. Labels come from portal configuration with
 * translated fallbacks, and the form is hidden behind a notice when the portal's
 * Upload.AllowPaperOriginals setting is false.
 */
using System;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using eWorld.UI;
using Telerik.Web.UI;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class PaperCopies : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

			// Convert.ToBoolean turns a null value into false, so a missing setting hides the
			// form.
			bool allowPaperOriginals = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.AllowPaperOriginals", this.PortalId));
			if (!allowPaperOriginals)
			{
				this.PaperCopiesNotAllowedLabel.Visible = true;
				this.wrapper.Visible = false;
			}
            this.CreateUi();
        }

        private void CreateUi()
        {
            this.PaperOriginalsSubmitButton.Text = Zalrivex.Skyline.Translations.Common.Next;

            string documentNameLabel = ConfigHelper.GetConfigString("PaperOriginals.DocumentNameLabel", this.PortalId, this.GetEfContext());
            // A null or empty portal setting falls back to the translated text.
            this.DocumentNamLabel.Text = String.IsNullOrEmpty(documentNameLabel) ? Zalrivex.Skyline.Translations.Common.DocumentName : documentNameLabel;

            string documentNameErrorLabel = ConfigHelper.GetConfigString("PaperOriginals.DocumentNameErrorLabel", this.PortalId, this.GetEfContext());
            this.documentNameErrorLabel.Text = String.IsNullOrEmpty(documentNameErrorLabel) ? Zalrivex.Skyline.Translations.Website.PaperCopiesMissingDetails : documentNameErrorLabel;

            this.NumberOfPageLabel.Text = Zalrivex.Skyline.Translations.Common.NumberOfPages;
            this.PaperCopiesNotAllowedLabel.Text = Zalrivex.Skyline.Translations.Website.PaperCopiesNoPermission;
        }

		protected void PaperOriginalsSubmitButton_click(object sender, EventArgs e)
		{
			this.doSubmit();
		}

		protected void PaperOriginalsSubmitButtonImage_Click(object sender, ImageClickEventArgs e)
		{
			this.doSubmit();
		}

		/// <summary>
		/// Shared by both submit buttons: a blank name or a page count that is blank or exactly "0"
		/// shows the error label instead of redirecting.
		/// </summary>
		private void doSubmit()
		{
			if (this.DocumentNameTextbox.Text.Trim() != string.Empty && this.NumberOfPagesTextbox.Text != "0" && this.NumberOfPagesTextbox.Text.Trim() != string.Empty)
			{
			    // Colons become spaces and the name is URL-encoded, so 'A:B & C' arrives as 'A B &
			    // C' in the n value.
			    string docName = HttpUtility.UrlEncode(this.DocumentNameTextbox.Text.Replace(":", " "));
				Response.Redirect("ChooseDocumentType.aspx?pc=y&pg=" + this.NumberOfPagesTextbox.Text + "&n=" + docName);
           
            }
			else
			{
				this.documentNameErrorLabel.Visible = true;
			}
		}
    }
}
