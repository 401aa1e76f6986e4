/*
 * Searches library documents for the Searchtxt query value and shows the matches as thumbnails
 * through a pager, or clears the results. Page_Load runs the search only on first load, and
 * Pager1_Paged runs it again to bind another page. The search button does not search itself: it
 * redirects back to this page with the text in the query string, so every search goes through the
 * same query-driven path. TitleWidth and ListWidth read column visibility from the database each
 * time they are read, and ListWidth also hides grid columns and writes the static column flags.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Data;
  using System.Linq;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI.WebControls;
  using Zalrivex.Skyline.BusinessLayer;
  using Zalrivex.Skyline.DatabaseLayer;
  using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
  using Zalrivex.Skyline.EntityFramework;
  using Zalrivex.Skyline.Web.Controls;
  using Telerik.Web.UI;
  using App_Code;
  using Zalrivex.Skyline.Translations;
  using Zalrivex.Skyline.DatabaseLayer.Helpers;
  using System.Web.UI.HtmlControls;

  public partial class LibrarySearch : BasePage {
    /// <summary>
    /// Static, so these flags are shared by every request and page instance in the application.
    /// Each GetListWidth call overwrites them with the values it reads.
    /// </summary>
    public static bool rightColVisible;
    public static bool leftColVisible;

    public static string vl = "";
    public static Guid bookdocid = Guid.Empty;


    protected override void Page_Load(object sender, EventArgs e) {
      base.Page_Load(sender, e);
      Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
      // The Lib query value takes precedence. When it is absent, the profile's default library is
      // used, and this runs on postbacks too.
      this.hidId.Value = this.Request.QueryString["Lib"] ?? this.Profile.DefaultLibrary;

      if (!Page.IsPostBack) {
        this.bin_Search_Result();
        // Pressing Enter in the text box calls the client script with the button's rendered
        // ClientID, so the key triggers the same button as a click.
        this.TxtSearch.Attributes.Add("onkeypress", "return enterPress(event,'" + this.BtnSearch.ClientID + "')");
      }

      if (!this.IsPostBack) {
        var win1 = (RadWindowManager)this.Master.FindControl("MasterRadWindowManager1");
        win1.VisibleStatusbar = false;
        win1.Title = "";
        // Configures the master page's shared window manager once, on first load, as a close-only
        // window with no status bar and an empty title.
        win1.Behaviors = Telerik.Web.UI.WindowBehaviors.Close;
      }
      this.TranslateUi();
    }

    private void TranslateUi() {
    }

    public void Pager1_Paged(object sender) {
      this.bin_Search_Result();
    }

    public int TitleWidth { get { return GetTitleWidth(); } }

    public int ListWidth { get { return GetListWidth(); } }

    /// <summary>
    /// Returns without doing anything when Searchtxt is missing or empty. It redirects to
    /// Libraries.aspx when Searchtxt is only whitespace. Otherwise the library setting picks which
    /// search runs, and a null or empty result clears the repeater and hides the pager.
    /// </summary>
    private void bin_Search_Result() {
      if (string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["Searchtxt"])) {
        return;
      }

      if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["Searchtxt"].Trim())) {
        var searchText = HttpContext.Current.Request.QueryString["Searchtxt"];
        var searchword = searchText.Trim();
        this.TxtSearch.Text = searchword;
        var efContext = GetEfContext();

        // Only the text "true" in any letter case turns on the combined search; any other value
        // falls through to the shared-only search.
        string config = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "library.allowlibraries", PortalId);
        if (config.ToLower() == "true") {
          var docs1 = LibraryManager.SearchUserAndSharedDocuments(this.CurrentUserGuid, Roles.GetRolesForUser(), searchword, efContext);
          if (docs1 != null) {
            if (docs1.Any()) {
              this.Pager1.Visible = true;
              // The pager slices the full result and returns the rows for its current page, so
              // only that page is bound.
              this.rptThumbs.DataSource = this.Pager1.GetData(docs1);
              this.rptThumbs.DataBind();
              this.AlertPanel.Visible = false;
              this.UxLabelAlert.Text = string.Empty;
              return;
            }
              // An empty result and a null result (below) are handled the same way: the list is
              // cleared and the not-found alert is shown.
              this.rptThumbs.DataSource = null;
              this.rptThumbs.DataBind();
              this.Pager1.Visible = false;
              this.AlertPanel.Visible = true;
              UxLabelAlert.Text = Zalrivex.Skyline.Translations.Website.NoDocumentsFound;
            return;
          }
            this.rptThumbs.DataSource = null;
            this.rptThumbs.DataBind();
            this.Pager1.Visible = false;
            this.AlertPanel.Visible = true;
            UxLabelAlert.Text = Zalrivex.Skyline.Translations.Website.NoDocumentsFound;
          return;
        }
        // This shared-only branch never changes the alert panel or its text, so they keep whatever
        // state the page already has.
        var docs = LibraryManager.SearchSharedDocuments(this.CurrentUserGuid, Roles.GetRolesForUser(), searchword, efContext);
        if (docs != null) {
          if (docs.Any()) {
            this.Pager1.Visible = true;
            this.rptThumbs.DataSource = this.Pager1.GetData(docs);
            this.rptThumbs.DataBind();
            return;
          }
            this.rptThumbs.DataSource = null;
            this.rptThumbs.DataBind();
            this.Pager1.Visible = false;
            return;
        }
          this.rptThumbs.DataSource = null;
          this.rptThumbs.DataBind();
          this.Pager1.Visible = false;
          return;
      }

      HttpContext.Current.Response.Redirect("~/Libraries.aspx");
    }

    protected void BtnSearch_Click(object sender, EventArgs e) {
      if (!string.IsNullOrEmpty(this.TxtSearch.Text)) {
        // The Lib parameter comes from the profile's default library, not from hidId, so a library
        // chosen through the query string is not carried into the new search.
        HttpContext.Current.Response.Redirect("~/LibrarySearch.aspx?Searchtxt=" + HttpUtility.UrlEncode(this.TxtSearch.Text) + "&Lib=" + this.Profile.DefaultLibrary);
        return;
      }

      HttpContext.Current.Response.Redirect("~/Libraries.aspx");
    }

    protected void UxHomeButton_Click(object sender, EventArgs e) {
      this.Response.Redirect("~/Libraries.aspx");
    }

    public bool PullPrintLicensed {
      get { return false; }
    }
    public string ShowPrintQueueIcon {
      get { return "True"; }
    }

    public bool ColourAnalysisOn {
      get { return false; }
    }

    public bool RemoteDocumentStore = false;

    public void DocSearch_LibraryClick(Guid libraryId) {
      Page.Response.Redirect("Libraries.aspx?lid=" + libraryId);
    }

    public string GetFileSize(int kb) {
      return LibraryManager.FileSizeDisplay(kb);
    }

    /// <summary>
    /// Both side columns visible gives 685, exactly one gives 480, and neither gives 320. Each call
    /// queries column visibility again.
    /// </summary>
    private int GetTitleWidth() {
      var painosContext = GetEfContext();
      var preferenceLanguage = App_Code.PreferenceHelper.GetUserLanguage();
      var defaultPortalLanguage = LanguageManager.GetPortalLanguage(PortalId, preferenceLanguage).LanguageId;
      var pageName = "Zalrivex.Skyline.Web.Pages";
      var right = TabHelper.IsRightColVisible(painosContext, PortalId, defaultPortalLanguage, pageName);
      var left = TabHelper.IsLeftColVisible(painosContext, PortalId, defaultPortalLanguage, pageName);

      if (right) {
        if (left) {
          return 685;
        }
        return 480;
      }
      if (left) {
        return 480;
      }
      return 320;
    }

      /// <summary>
      /// Both columns visible gives 530 with every grid column shown. One column visible hides grid
      /// column 4 and gives 410. Neither hides columns 2 and 4 and gives 320.
      /// </summary>
      private int GetListWidth() {
      var painosContext = GetEfContext();
      var preferenceLanguage = App_Code.PreferenceHelper.GetUserLanguage();
      var defaultPortalLanguage = LanguageManager.GetPortalLanguage(PortalId, preferenceLanguage).LanguageId;
      var pageName = "Zalrivex.Skyline.Web.Pages";
      rightColVisible = TabHelper.IsRightColVisible(painosContext, PortalId, defaultPortalLanguage, pageName);
      leftColVisible = TabHelper.IsLeftColVisible(painosContext, PortalId, defaultPortalLanguage, pageName);

      if (rightColVisible && leftColVisible) {
        return 530;
      }
      if (rightColVisible || leftColVisible) {
        this.GridView1.Columns[4].Visible = false;
        return 410;
      }
      this.GridView1.Columns[2].Visible = false;
      this.GridView1.Columns[4].Visible = false;
      return 320;
    }
  }
}
