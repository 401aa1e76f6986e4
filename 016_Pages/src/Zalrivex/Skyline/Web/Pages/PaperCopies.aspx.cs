/*
 * Collects a document name and a page count for paper originals, then redirects to document-type
 * selection with both values in the query string. When the portal setting does not allow paper
 * originals, the form wrapper is hidden and a no-permission label is shown. The labels are still
 * filled in that case. The link and the image button both submit through the same validation.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Linq.Expressions;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using Zalrivex.Skyline.BusinessLayer;
  using Zalrivex.Skyline.DatabaseLayer.Helpers;
  using Zalrivex.Skyline.DatabaseLayer;
  using Zalrivex.Skyline.EntityFramework;
  using Telerik.Web.UI;
  using Zalrivex.Skyline.Translations;

  public partial class PaperCopies : BasePage {
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

      // Convert.ToBoolean needs the text "true" or "false" in any letter case; any other non-null
      // text throws a FormatException.
      if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.AllowPaperOriginals", this.PortalId))) {
        this.PaperCopiesNotAllowedLabel.Visible = true;
        this.wrapper.Visible = false;
      }
      this.CreateUi();
    }

    private void CreateUi() {
      this.PaperOriginalsSubmitButton.Text = Skyline.Translations.Common.Next;
      var docLabel = ConfigHelper.GetConfigString("PaperOriginals.DocumentNameLabel", this.PortalId, GetEfContext());
      // A configured label overrides the translated default; an empty setting falls back to the
      // translation.
      DocumentNamLabel.Text = string.IsNullOrEmpty(docLabel) ? Skyline.Translations.Common.DocumentName : docLabel;
      var docErrorLabel = ConfigHelper.GetConfigString("PaperOriginals.DocumentNameErrorLabel", this.PortalId, GetEfContext());
      this.documentNameErrorLabel.Text = string.IsNullOrEmpty(docErrorLabel) ? Website.PaperCopiesMissingDetails : docErrorLabel;
      this.NumberOfPageLabel.Text = Skyline.Translations.Common.NumberOfPages;
      this.PaperCopiesNotAllowedLabel.Text = Website.PaperCopiesNoPermission;
    }

    protected void PaperOriginalsSubmitButton_click(object sender, EventArgs e) {
      this.doSubmit();
    }

    protected void PaperOriginalsSubmitButtonImage_Click(object sender, ImageClickEventArgs e) {
      this.doSubmit();
    }

    private void doSubmit() {
      // Rejects a blank name, a blank page count, and a count that is exactly "0". The count text
      // is passed on otherwise unchanged.
      if (this.DocumentNameTextbox.Text.Trim() != string.Empty && this.NumberOfPagesTextbox.Text != "0" && this.NumberOfPagesTextbox.Text.Trim() != string.Empty) {
        // Colons become spaces before URL encoding, so "Report: Q1" becomes "Report  Q1" and then
        // "Report++Q1".
        var encodedDocName = System.Web.HttpUtility.UrlEncode(this.DocumentNameTextbox.Text.Replace(":", " "));
        this.Response.Redirect("ChooseDocumentType.aspx?pc=y&pg=" + this.NumberOfPagesTextbox.Text + "&n=" + encodedDocName);
      } else {
        this.documentNameErrorLabel.Visible = true;
      }
    }
  }
}
