/*
 * Builds the shared frame around every page. It loads the portal's languages into the picker and
 * applies the user's culture. In Page_Load it then shows or hides the accessibility theme picker,
 * menu tabs, admin, management, downloads, basket and preference links, using the user's roles and
 * portal config values. Client-side helpers are registered as named script blocks, so repeated
 * calls add each block once. Edit mode lives in the profile's IsInEdit string; it drives the edit
 * controls' visibility and the flag passed to MasterPageLoaded handlers. Culture moves between the
 * query string, preference cookie and session, and the theme is kept in a UserTheme cookie.
 */
namespace Zalrivex.Skyline.Web.Pages
{
  #region Namespaces
  using App_Code;
  using BusinessLayer;
  using DatabaseLayer;
  using DatabaseLayer.Helpers;
  using EntityClasses;
  using EntityFramework;
  using EntityLayer;
  using Globals;
  using Licence.Enums;
  using Setup.Database;
  using System;
  using System.Collections;
  using System.Globalization;
  using System.IO;
  using System.Threading;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using Telerik.Web.UI;

  #endregion

  /// <summary>
  ///   Summary description for MasterPage
  /// </summary>
  public partial class MasterPage : System.Web.UI.MasterPage
  {
    /// <summary>
    /// Backing delegate for MasterPageLoaded. Page_Load invokes it only on the authenticated path,
    /// passing whether the profile is in edit mode.
    /// </summary>
    private OnMasterPageLoaded PageLoaded;

    /// <summary>
    /// Backing delegate for LanguageHasChanged, swapped lock-free by that event's accessors.
    /// </summary>
    private MasterPageLanguageChanged LanguageChanged;

    /// <summary>
    /// Server controls declared in the master page markup, bound by matching IDs.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlHead head;
    protected PlaceHolder plSm;
    protected Label JavascripDisabledLabel;
    protected Literal litVars;
    protected Literal topCSS;
    protected Literal headerCSS;
    protected Literal centerbarCSS;
    protected Literal leftbarCSS;
    protected Literal rightbarCSS;
    protected Literal footerCSS;
    protected Literal ColumnCSS;
    protected RadWindow HTMLEditor;
    protected RadWindow CSSEditor;
    protected RadWindow ColumnEditor;
    protected RadWindow ConfigEditor;
    protected RadWindow LanguageEditor;
    protected RadWindow DocumentPreview;
    protected RadWindow SupportedFiles;
    protected RadWindowManager MasterRadWindowManager1;
    protected LoginView LoginView1;
    protected LoginStatus LoginStatus1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lnkLogout;
    protected global::WebControls_LanguagePicker LanguagePicker1;
    protected Zalrivex.Skyline.Web.Controls.EditMode EditLogo;
    protected Literal Logo;
    protected Zalrivex.Skyline.Web.Controls.Tabs Tabs1;
    protected Zalrivex.Skyline.Web.Controls.EditMode EditLeftBar;
    protected Literal LeftBar;
    protected Label AdminPageHeaderLabel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl centerbarHeader;
    protected Label PageCaption;
    protected Zalrivex.Skyline.Web.Controls.EditMode EditContentTop;
    protected Literal ContentTop;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected Zalrivex.Skyline.Web.Controls.EditMode EditRightBar;
    protected Literal RightBar;
    protected Zalrivex.Skyline.Web.Controls.EditMode EditFooter;
    protected Literal Footer;
    protected RadLabel UxLabelAccessibility;
    protected System.Web.UI.WebControls.Image UxImageAccessibily;
    protected RadDropDownList UxDropdownTheme;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    public event OnMasterPageLoaded MasterPageLoaded
    {
      add
      {
        // Handlers are added without a lock. The loop takes a snapshot, builds a new combined
        // delegate and swaps it in only if the field still holds the snapshot. If another thread
        // changed PageLoaded in the meantime, CompareExchange returns that newer value and the
        // loop retries with it.
        var wr = PageLoaded;
        OnMasterPageLoaded wl;
        do
        {
          wl = wr;
          var wx = (OnMasterPageLoaded) Delegate.Combine(wl, value);
          // CompareExchange returns what the field held before the call; equality with wl means
          // this swap took effect.
          wr = Interlocked.CompareExchange(ref PageLoaded, wx, wl);
        } while (wr != wl);
      }
      remove
      {
        var wr = PageLoaded;
        OnMasterPageLoaded wl;
        do
        {
          wl = wr;
          var wx = (OnMasterPageLoaded) Delegate.Remove(wl, value);
          wr = Interlocked.CompareExchange(ref PageLoaded, wx, wl);
        } while (wr != wl);
      }
    }


    /// <summary>
    /// These properties search LoginView1's current template on every access. FindControl returns
    /// null when the template being shown has no control with that ID.
    /// </summary>
    protected Control tabEditor
    {
      get { return LoginView1.FindControl("tabEditor"); }
    }


    protected Control tabDownloads
    {
      // The control ID here is "tabDownload", singular.
      get { return LoginView1.FindControl("tabDownload"); }
    }


    protected Control tabAdministrator
    {
      get { return LoginView1.FindControl("tabAdministrator"); }
    }


    protected Control tabManagement
    {
      get { return LoginView1.FindControl("tabManagement"); }
    }


    protected HyperLink lnkBasket
    {
      // A hard cast: a control found under this ID that is not a HyperLink throws
      // InvalidCastException, while a missing one yields null.
      get { return (HyperLink) LoginView1.FindControl("lnkBasket"); }
    }


    protected Control liPreferences
    {
      get { return LoginView1.FindControl("LiPreferences"); }
    }


    protected Control LiBasket
    {
      get { return LoginView1.FindControl("LiBasket"); }
    }


    protected HyperLink lnkAdmin
    {
      get { return (HyperLink) LoginView1.FindControl("lnkAdmin"); }
    }


    protected HyperLink lnkManage
    {
      get { return (HyperLink) LoginView1.FindControl("lnkManage"); }
    }

    /// <summary>
    /// Sets available language contexts on Language Picker.
    /// </summary>
    public void Refresh()
    {
      // Repeats the language load done in OnInit, so the picker reflects the portal's current
      // language list when called later in the request.
      var context = ContextFactory.GetEfContextPerRequest();
      var availableLanguges = ConfigHelper.GetLanguages(PortalId, context);
      LanguagePicker1.AvailableLanguages = availableLanguges;
    }

    public bool RadWindowReloadOnClose
    {
      // The assigned value is not read: any assignment clears the window manager's client-side
      // close handler.
      set { MasterRadWindowManager1.OnClientClose = null; }
    }

    /// <summary>
    /// Session timeout passed to the client side session timeout script.
    /// </summary>
    public string configtime { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance is in edit mode.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is edit mode; otherwise, <c>false</c>.
    /// </value>
    public bool IsEditMode
    {
      // The comparison is case-sensitive, so a stored "True" counts as not in edit mode.
      get { return Profile.IsInEdit.Equals("true"); }
    }

    /// <summary>
    /// Inits the event.
    /// </summary>
    /// <param name="e">The e.</param>
    protected override void OnInit(EventArgs e)
    {
      // The language list is given to the picker before SetDefaultCulture assigns SelectedLanguage
      // below.
      var context = ContextFactory.GetEfContextPerRequest();
      var availableLanguges = ConfigHelper.GetLanguages(PortalId, context);
      LanguagePicker1.AvailableLanguages = availableLanguges;
      base.OnInit(e);
      SetDefaultCulture();
    }

    /// <summary>
    /// Sets the text of links inside LoginView1 from Translations.Common. Each lookup is
    /// null-checked, so a template without a given link is skipped.
    /// </summary>
    private void CreateUi()
    {
      //Set Login Language
      var currentControl = (LoginView) FindControl("LoginView1");
      // The basket text acts as a format string: Page_Load later fills its {0} with the basket
      // count.
      var lnkBasket = (HyperLink) currentControl.FindControl("lnkBasket");

      if (lnkBasket != null)
        lnkBasket.Text = Translations.Common.VewBasket;

      lnkBasket = (HyperLink) currentControl.FindControl("lnkPreference");
      if (lnkBasket != null)
        lnkBasket.Text = Translations.Common.Preferences;

      var lnkEditMode = (LinkButton) currentControl.FindControl("lnkEditMode");
      if (lnkEditMode != null)
        lnkEditMode.Text = Translations.Common.Edit;


      lnkBasket = (HyperLink) currentControl.FindControl("lnkAdmin");
      if (lnkBasket != null)
        lnkBasket.Text = Translations.Common.Admin;


      lnkBasket = (HyperLink) currentControl.FindControl("lnkManage");
      if (lnkBasket != null)
        lnkBasket.Text = Translations.Common.Management;

      var lnkDownloads = (HyperLink) currentControl.FindControl("lnkDownloads");
      if (lnkDownloads != null)
        lnkDownloads.Text = Translations.Common.Downloads;
    }

    /// <summary>
    /// Event raised when the language has changed.
    /// </summary>
    public event MasterPageLanguageChanged LanguageHasChanged
    {
      add
      {
        var wr = LanguageChanged;
        MasterPageLanguageChanged wl;
        do
        {
          wl = wr;
          var wx = (MasterPageLanguageChanged) Delegate.Combine(wl, value);
          wr = Interlocked.CompareExchange(ref LanguageChanged, wx, wl);
        } while (wr != wl);
      }
      remove
      {
        var wr = LanguageChanged;
        MasterPageLanguageChanged wl;
        do
        {
          wl = wr;
          var wx = (MasterPageLanguageChanged) Delegate.Remove(wl, value);
          wr = Interlocked.CompareExchange(ref LanguageChanged, wx, wl);
        } while (wr != wl);
      }
    }

    /// <summary>
    /// Sets the click HTML of the top content edit control.
    /// </summary>
    public string EditModeHtml
    {
      set { EditContentTop.HtmlClick = value; }
    }

    public void ResetLibraryTab()
    {
      // Re-reads the user's default library. LibraryView falls back to the portal's
      // "Library.DefaultView" config only when the profile value is empty, then it is passed to
      // the tabs control.
      Profile.DefaultLibrary = UserManager.DefaultLibrary(CurrentUserGuid).ToString();
      if (Profile.LibraryView.Length < 1)
      {
        Profile.LibraryView = ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.DefaultView", PortalId);
      }
      Tabs1.LibraryView = Profile.LibraryView;
    }


    #region Public Properties


    /// <summary>
    /// Gets Portal name.
    /// </summary>
    public string PortalName
    {
      get { return ApplicationManager.PortalName(Global.GlobalWebsites); }
    }

    private static Guid CurrentUserGuid
    {
      // Static, so it resolves the user from the global website list rather than from this page
      // instance.
      get { return ApplicationManager.CurrentUserGuid(Global.GlobalWebsites); }
    }

    /// <summary>
    /// Gets the using windows authentication.
    /// </summary>
    /// <value>The using windows authentication.</value>
    public bool UsingWindowsAuthentication
    {
      get
      {
        var membershipProvider = MembershipManager.GetPortalMembershipProvider(PortalId);
        return MembershipManager.UsingActiveDirectoryAuthentication(membershipProvider);
      }
    }


    static string CurrentUserName
    {
      // Uses BasePage's value, so this master page and its content pages resolve the same user
      // name.
      get { return BasePage.CurrentUserName; }
    }


    /// <summary>
    /// Gets the id of the selected portal.
    /// </summary>
    public Guid PortalId
    {
      get
      {
        // Not cached: each access resolves the portal again from the per-request EF context.
        return ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest());
      }
    }

    #endregion

    /// <summary>
    /// Get template manager value from application state.
    /// </summary>
    public bool TemplateManagerLicensed
    {
      get
      {
        // The application-state key is the enum member's name. A missing or unparsable value gives
        // false, because TryParse leaves retVal false on failure; "True" gives true and "yes"
        // gives false.
        var val = Application[ApplicationVariables.TemplateManager.ToString()];
        bool retVal = false;
        if (val != null)
        {
          bool.TryParse(val.ToString(), out retVal);
        }
        return retVal;
      }
    }

    /// <summary>
    /// Compares the requested name against the portal's configured languages, ignoring case, so
    /// "en-gb" matches "en-GB".
    /// </summary>
    private bool CultureIsSupported(string newCulture)
    {
      var context = ContextFactory.GetEfContextPerRequest();
      var languages = ConfigHelper.GetLanguages(PortalId, context);
      foreach (var language in languages)
      {
        if (language.ToLower() == newCulture.ToLower())
        {
          return true;
        }
      }
      return false;
    }

    #region Culture

    /// <summary>
    /// gets or sets the current culture (UK, ES, GR)
    /// </summary>
    private string CurrentCulture
    {
      get
      {
        // Authenticated users get their stored preference language. For anonymous users, a
        // CulturePref cookie, when present, overrides it.
        var lang = PreferenceHelper.GetUserLanguage();
        if (Page.User.Identity.IsAuthenticated)
        {
          if (PreferenceHelper.GetUserLanguage().Length > 1)
          {
            lang = PreferenceHelper.GetUserLanguage();
          }
        }
        else
        {
          if (null != Request.Cookies["CulturePref"])
          {
            lang = Request.Cookies["CulturePref"].Value;
          }
        }
        return lang;
      }
      set
      {
        // Only authenticated users persist the value to the preference cookie. For anonymous
        // requests the assignment has no effect.
        if (Page.User.Identity.IsAuthenticated)
        {
          var pref = PreferenceHelper.ReadPreferencesFromCookie();
          pref.Language = value;
          PreferenceHelper.SavePreferencesToCook(pref);
        }
      }
    }

    /// <summary>
    /// Sets the culture to the users preferences
    /// </summary>
    /// <param name="newCulture"></param>
    private void SetCulture(string newCulture)
    {

      if (!CultureIsSupported(newCulture))
      {
        // An unsupported request falls back to the portal's configured "LookAndFeel.Language".
        newCulture = ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", PortalId);
      }

      // Guard against a bad culture setting!
      var cultureInfo = CultureInfo.CreateSpecificCulture(newCulture);
      var pref = PreferenceHelper.ReadPreferencesFromCookie();
      pref.Language = cultureInfo.Name;
      PreferenceHelper.SavePreferencesToCook(pref);

      HttpContext.Current.Session["UserLanguage"] = newCulture;
      // Goes through the CurrentCulture setter, so authenticated users get the cookie written a
      // second time with the value just read back.
      CurrentCulture = PreferenceHelper.GetUserLanguage();
    }

    private void SetDefaultCulture()
    {
      var language = PreferenceHelper.GetUserLanguage();
      // Only a non-empty language is pushed into the picker. CurrentCulture is still assigned,
      // which persists only for authenticated users.
      if (!string.IsNullOrEmpty(language))
      {
        LanguagePicker1.SelectedLanguage = language;
      }
      CurrentCulture = language;
    }

    #endregion

    protected void Page_Init(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs e</param>
    protected void Page_Load(object sender, EventArgs e)
    {
      if (!Page.IsPostBack)
      {
        // Convert.ToBoolean returns false for a null config value and throws FormatException for
        // text other than "true" or "false" in any casing.
        var allowAccessibility = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "theme.showaccessibility", PortalId));
        UxDropdownTheme.Visible = allowAccessibility;
        UxLabelAccessibility.Visible = allowAccessibility;
        UxImageAccessibily.Visible = allowAccessibility;
        if (allowAccessibility)
        {
          // Items are added only when the list is empty, so index 0 stays "Regular" and index 1
          // "High Contrast". The selection below and UxDropdownTheme_OnItemSelected rely on that
          // order.
          if (UxDropdownTheme.Items.Count == 0)
          {
            var regularSkinsItem = new DropDownListItem();
            regularSkinsItem.Text = "Regular";
            UxDropdownTheme.Items.Add(regularSkinsItem);
            var contrastSkinItem = new DropDownListItem();
            contrastSkinItem.Text = "High Contrast";
            UxDropdownTheme.Items.Add(contrastSkinItem);
          }

          var savedTheme = GetSavedTheme();
          // Any saved value other than exactly "High Contrast" selects Regular.
          if (savedTheme == "High Contrast")
            UxDropdownTheme.Items[1].Selected = true;
          else
            UxDropdownTheme.Items[0].Selected = true;
        }
      }

      // Must be set before AddJavascript, because the sessiontimeout block writes this value into
      // the script as-is.
      configtime = ConfigHelper.GetConfig(Global.GlobalConfigs, "session.timeout", PortalId);

      // Called again later on the authenticated path. That second call adds nothing, since each
      // block is checked with IsClientScriptBlockRegistered first.
      AddJavascript();
      Tabs1.ShowTemplateTab = TemplateManagerLicensed;

      // Hide login status on the login page
      if (Page.GetType().BaseType.FullName.ToLower().Contains("login"))
      {
        LoginStatus1.Visible = false;
        LanguagePicker1.Visible = true;
      }

      LoginStatus1.LogoutText = Translations.Website.LogoutText;
      // This table is stored back under the same key at the end of the authenticated path.
      var currentLanguages = GetLanguagesHashTable();
      InsertJavascript();
      CreateUi();

      // Set the language from the query string
      if (Request.QueryString["lang"] != null)
      {
        // Runs after CreateUi, so the query-string culture is saved for later requests. The link
        // texts set above keep the earlier culture.
        SetCulture(Request.QueryString["lang"]);
      }

      // Make visible on admin page only
      if (!Request.Url.AbsoluteUri.ToLower().Contains("/admin/"))
      {
        // The header shows only on URLs containing "/admin/", in any casing.
        centerbarHeader.Visible = false;
      }

      #region Set Tabs

      if (Page.User.Identity.IsAuthenticated)
      {
        try
        {
          tabEditor.Visible = Global.IsEditor();
        }
        catch (Exception)
        {
          // If the editor check or the tabEditor lookup throws, Page_Load ends here. The remaining
          // tab, basket and event steps are skipped.
          return;
        }


        var driverRoot = Path.Combine(Server.MapPath("~"), "SkylineDriver");

        var driverPath = Path.Combine(driverRoot, PortalId.ToString());
        var driverApp = Path.Combine(driverPath, "SkylineCloudPrinter.zip");

        var exists = File.Exists(driverApp);
        // A missing config value becomes an empty string, so the ToLower below cannot throw.
        var showDriver = ConfigHelper.GetConfig(Global.GlobalConfigs, "Download.ShowDriver", PortalId) ?? string.Empty;

        // Admins, hosts and managers always see Downloads. Plain users see it only when
        // SkylineDriver/{portalId}/SkylineCloudPrinter.zip exists under the site root and
        // "Download.ShowDriver" is "true" (case-insensitive).
        if (Global.IsAdmin() || Global.IsHost() || Global.IsManager() || (Global.IsUser() && (exists != false) &&
            showDriver.ToLower() == "true"))
        {
          tabDownloads.Visible = true;
        }
        else
        {
          tabDownloads.Visible = false;
        }

        if (Profile.LibraryView.Length < 1)
        {
          Profile.LibraryView = ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.DefaultView", PortalId);
        }

        // Guid.Empty means no user was resolved, so the default library is left as it is.
        if (CurrentUserGuid != Guid.Empty)
        {
          Profile.DefaultLibrary = UserManager.DefaultLibrary(CurrentUserGuid).ToString();
        }

        if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.UseMenuTabs", PortalId)))
        {
          Tabs1.LibraryView = Profile.LibraryView;
          Tabs1.PortalId = PortalId;
        }

        // Both methods read LoginView1's logged-in links, so they depend on that template being
        // the one shown.
        SetAdmin();
        SetManagement();

        // Runs after Profile.LibraryView is set so the edit controls match the stored IsInEdit
        // flag.
        SetEditVisibility();

        if (Page.User.Identity.IsAuthenticated)
        {
          var lnkBasketTxt = string.Empty;
          try
          {
            // The count is formatted into the translated basket text from CreateUi. A text of
            // "Basket ({0})" with 3 items becomes "Basket (3)". If anything here throws, the link
            // is left with empty text.
            var count = BasketManager.GetBasketCount(CurrentUserGuid);
            var currentPage = Page.GetType().BaseType.FullName;
            if (currentPage.Contains("CustomUserPage"))
              currentPage = currentPage + "." + Request.QueryString["id"];
            lnkBasketTxt = string.Format(lnkBasket.Text, count);
          }
          catch (Exception)
          {
          }

          lnkBasket.Visible = true;
          lnkBasket.Text = lnkBasketTxt;

          var hidePreferences = ConfigHelper.GetConfig(Global.GlobalConfigs, "Hide.PreferencesLink", PortalId);
          // Only the value "true", in any casing, hides the link. An empty or missing value shows
          // it.
          if (!string.IsNullOrEmpty(hidePreferences) && hidePreferences.ToLower() == "true")
          {
            liPreferences.Visible = false;
          }
          else
          {
            liPreferences.Visible = true;
          }

          var hideBasket = ConfigHelper.GetConfig(Global.GlobalConfigs, "Hide.BasketLink", PortalId);
          if (!string.IsNullOrEmpty(hideBasket) && hideBasket.ToLower() == "true")
          {
            LiBasket.Visible = false;
          }
          else
          {
            LiBasket.Visible = true;
          }
        }
        #endregion

        // Uses the same config key as the check above. A non-boolean value throws here as well.
        Tabs1.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.UseMenuTabs", PortalId));

        AddJavascript();

        if (PageLoaded != null)
        {
          // Handlers receive the current edit-mode flag, using the same case-sensitive check as
          // IsEditMode.
          PageLoaded(this, Profile.IsInEdit.Equals("true"));
        }

        ApplySkinCSS();

        // Stores the table under the key "{portalId}:{cultureName}", the same key
        // GetLanguagesHashTable read at the start.
        cacheLanguagesHashtable(currentLanguages);

        //
        // Replace tokens with catalogues
        // 
        ShowCatalogues();
      }

      // Redirect new users
      if (!Page.User.Identity.IsAuthenticated)
      {
        var url = HttpContext.Current.Request.Url.Host;
        url = url.Replace("http://", "");
        url = url.Replace("https://", "");
        var context = ContextFactory.GetEfContextPerRequest();
        // For anonymous visitors, the portal is resolved from the request's host name instead of
        // PortalId.
        var portalId = PortalHelper.GetPortalIdfromUrl(url, context);
        if (PortalHelper.RedirectNewUsers(portalId, context))
        {
          var path = PortalHelper.GetRedirectionUrl(portalId, context);
          // A "~/home/" target is pointed at the portal's own folder when that folder has an
          // index.html. For example, "~/home/index.html" for portal P becomes
          // "~/home/P/index.html". The folder is created if it is missing, and any IO exception is
          // written to the console and rethrown.
          if (path.ToLower().StartsWith("~/home/"))
          {
            var root = Server.MapPath("~/home");
            var dir = Path.Combine(root, portalId.ToString());
            try
            {
              if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
              var file = Path.Combine(dir, "index.html");

              if (File.Exists(file))
              {
                path = path.Replace("~/home",
                    "~/home/" + portalId.ToString());
              }
            }
            catch (Exception ex)
            {
              Console.WriteLine(ex);
              throw;
            }
          }

          if (!string.IsNullOrEmpty(path))
          {
            var pageQueryString = HttpContext.Current.Request.Url.PathAndQuery;
            // Only the bare login URL, with or without ReturnUrl=%2f, is redirected. Other
            // anonymous pages are left alone.
            if (pageQueryString == "/Login.aspx?ReturnUrl=%2f" || pageQueryString == "/Login.aspx")
              Response.Redirect(path);
          }
        }
      }
    }

    private string GetSavedTheme()
    {
      // A missing or empty UserTheme cookie means "Regular". Any other value is returned
      // unchanged.
      var cookie = Request.Cookies["UserTheme"];
      if (cookie == null)
        return "Regular";

      if (string.IsNullOrEmpty(cookie.Value))
        return "Regular";

      return cookie.Value;
    }

    private void ShowCatalogues()
    {
      string catalogues;

      // The catalogues token is replaced in the left bar, top content and right bar. Authenticated
      // users get the catalogues list, built once per literal containing the token. For anonymous
      // users the token is simply removed.
      if (LeftBar.Text.Contains("#!#Catalogues#!#"))
      {
        catalogues = (Page.User.Identity.IsAuthenticated ? GetCataloguesList() : string.Empty);
        LeftBar.Text = LeftBar.Text.Replace("#!#Catalogues#!#", catalogues);
      }
      if (ContentTop.Text.Contains("#!#Catalogues#!#"))
      {
        catalogues = (Page.User.Identity.IsAuthenticated ? GetCataloguesList() : string.Empty);
        ContentTop.Text = ContentTop.Text.Replace("#!#Catalogues#!#", catalogues);
      }
      if (RightBar.Text.Contains("#!#Catalogues#!#"))
      {
        catalogues = (Page.User.Identity.IsAuthenticated ? GetCataloguesList() : string.Empty);
        RightBar.Text = RightBar.Text.Replace("#!#Catalogues#!#", catalogues);
      }
    }

    /// <summary>
    /// Sets Variables with Javascript
    /// </summary>
    private void InsertJavascript()
    {
      // Variables are emitted only when both a user GUID and a user name are known.
      if (CurrentUserGuid == Guid.Empty)
      {
        return;
      }

      if (String.IsNullOrEmpty(CurrentUserName))
      {
        return;
      }

      if (!Page.ClientScript.IsClientScriptBlockRegistered("Variables"))
      {
        var js = new System.Text.StringBuilder();
        // The GUIDs are written unencoded inside quotes. The user name passes through
        // JavaScriptStringEncode, so quotes or backslashes in it cannot end the string literal.
        js.Append("var PortalId='" + PortalId + "';");
        js.AppendLine("var UserId='" + CurrentUserGuid + "';");
        js.AppendLine("var UserName=\"" + HttpUtility.JavaScriptStringEncode(CurrentUserName) + "\";");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "Variables", js.ToString(), true);
      }
    }

    private void ApplySkinCSS()
    {
    }

    private void SetAdmin()
    {
      // A non-empty temporary application name also shows the Admin tab, whatever the user's
      // roles.
      if (Global.IsAdmin() || Global.IsHost() || ApplicationManager.GetTempApplicationName().Length > 0)
      {
        lnkAdmin.NavigateUrl = "~/Admin/Default.aspx";
        tabAdministrator.Visible = true;
      }
      else
        tabAdministrator.Visible = false;
    }

    private void SetManagement()
    {
      // Checks membership of the "Manager" role by user name, in addition to Global.IsManager.
      var manager = UserEntity.IsMemberOf(CurrentUserName, "Manager", string.Empty);

      if (manager || Global.IsManager() || ApplicationManager.GetTempApplicationName().Length > 0)
      {
        lnkManage.NavigateUrl = "~/Manager/Default.aspx";
        tabManagement.Visible = true;
      }
      else
        tabManagement.Visible = false;
    }

    /// <summary>
    /// Flips the stored flag: "true" becomes "false", and anything else becomes "true".
    /// </summary>
    public void SetEditMode(object sender, EventArgs e)
    {
      if (IsEditMode)
      {
        Profile.IsInEdit = "false";
      }
      else
      {
        Profile.IsInEdit = "true";
      }
      // Postback event handlers run after Page_Load, so the visibility set there is stale and is
      // reapplied here.
      SetEditVisibility();
    }

    /// <summary>
    /// Every editable region (top content, footer, left bar, logo, right bar) follows the same
    /// flag.
    /// </summary>
    private void SetEditVisibility()
    {
      bool isEdit = IsEditMode;
      EditContentTop.Visible = isEdit;
      EditFooter.Visible = isEdit;
      EditLeftBar.Visible = isEdit;
      EditLogo.Visible = isEdit;
      EditRightBar.Visible = isEdit;
    }

    private void AddJavascript()
    {
      // Each block is keyed by this type and a name, so the same block is registered at most once
      // per page.
      if (!Page.ClientScript.IsClientScriptBlockRegistered("openUserPage"))
      {
        var js = new System.Text.StringBuilder();
        js.Append("function openUserPage(id) {");
        js.AppendLine("var manager = GetRadWindowManager();");
        js.AppendLine("var win = manager.GetWindowByName('HTMLEditor');");
        // Opens the HTMLEditor RadWindow on the editor page for the given menu id.
        js.AppendLine("win.SetUrl('/HTMLEditor.aspx?menuId='+id);");
        js.AppendLine("win.Show();");
        js.AppendLine("}");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "openUserPage", js.ToString(), true);
      }

      if (!Page.ClientScript.IsClientScriptBlockRegistered("callBack"))
      {
        var js = new System.Text.StringBuilder();
        js.Append("function callBack() {");
        js.AppendLine("window.location.reload( true );");
        js.AppendLine("}");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "callBack", js.ToString(), true);
      }
      if (!Page.ClientScript.IsClientScriptBlockRegistered("Reload"))
      {
        var js = new System.Text.StringBuilder();
        js.Append("function Reload() {");
        js.AppendLine("window.location.reload( true );");
        js.AppendLine("}");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "Reload", js.ToString(), true);
      }
      if (!Page.ClientScript.IsClientScriptBlockRegistered("openAddMenuPage"))
      {
        var js = new System.Text.StringBuilder();
        js.Append("function openAddMenuPage() {");
        js.AppendLine("var manager = GetRadWindowManager();");
        js.AppendLine("var win = manager.GetWindowByName('AddMenuItem');");
        js.AppendLine("win.SetUrl('/AddMenuItem.aspx');");
        js.AppendLine("win.Show();");
        js.AppendLine("}");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "openAddMenuPage", js.ToString(), true);
      }
      if (!Page.ClientScript.IsClientScriptBlockRegistered("sessiontimeout"))
      {
        var js = new System.Text.StringBuilder();
        // A timeout config of "20" produces "sessiontimeout(20);". An empty config produces
        // "sessiontimeout();".
        js.Append("sessiontimeout(" + configtime + ");");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "sessiontimeout", js.ToString(), true);
      }
    }

    private Hashtable GetLanguagesHashTable ()
    {
      // The cache key combines portal and culture, for example "{portalGuid}:en-GB". On a miss, an
      // empty table is created and cached at once, so later changes to the returned object show in
      // the cache. An unknown culture name makes the CultureInfo constructor throw.
      var culture = new System.Globalization.CultureInfo(PreferenceHelper.GetUserLanguage());
      Hashtable history;
      var requestedCulture = culture.Name;
      var cachekey = PortalId + ":" + requestedCulture;
      if (Cache[cachekey] != null)
      {
        history = Cache[cachekey] as Hashtable;
      }
      else
      {
        history = new Hashtable();
        Cache[cachekey] = history;
      }

      return history;
    }

    private void cacheLanguagesHashtable (Hashtable languages)
    {
      // Rebuilds the same key as GetLanguagesHashTable and overwrites the cache entry.
      var culture = new System.Globalization.CultureInfo(PreferenceHelper.GetUserLanguage());
      var requestedCulture = culture.Name;
      var cachekey = PortalId + ":" + requestedCulture;
      Cache[cachekey] = languages;
    }

    public override void Dispose()
    {
      base.Dispose();
    }


    protected void LoginStatus1_LoggingOut(object sender, LoginCancelEventArgs e)
    {
      // Thumbnails are removed while CurrentUserGuid still resolves, before the session and the
      // forms ticket are cleared.
      DocumentManager.DeleteThumbnailsFromCache(CurrentUserGuid);
      Session.Clear();
      Session.Abandon();
      FormsAuthentication.SignOut();
      FormsAuthentication.RedirectToLoginPage();

      if (Request.Cookies["Login"] != null)
      {
        // An expiry date in the past makes the browser delete the Login cookie.
        Response.Cookies["Login"].Expires = DateTime.Now.AddDays(-1);
        Session.Abandon();
      }

      if (Global.AzureAuthentication && Request.IsAuthenticated)
      {
        // If using Azure AD authentication also sign out of the OWIN cookie authentication
        Request.GetOwinContext().Authentication.SignOut("Cookies");
      }

      Response.Redirect("~/Default.aspx");
    }

    protected void UxDropdownTheme_OnItemSelected(object sender, DropDownListEventArgs e)
    {
      // Maps by position: index 1 is "High Contrast", and any other index or no selection gives
      // "Regular".
      var selectedThemeName = "Regular";
      if (UxDropdownTheme.SelectedItem != null)
      {
        var selectedIndex = UxDropdownTheme.SelectedItem.Index;
        if (selectedIndex == 1)
          selectedThemeName = "High Contrast";
      }

      SaveTheme(selectedThemeName);

      // Reloads the same URL so the next request reads the new UserTheme cookie.
      Response.Redirect(Request.Url.ToString());
    }

    protected void UxDropdownTheme_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {
      // Saves the item's display text, such as "High Contrast", which GetSavedTheme compares
      // against later.
      string selectedThemeName = UxDropdownTheme.SelectedItem.Text;
      SaveTheme(selectedThemeName);

      Response.Redirect(Request.Url.ToString());
    }

    private void SaveTheme(string theme)
    {
      // The cookie lasts one year from now and replaces any earlier UserTheme value.
      var cookie = new HttpCookie("UserTheme", theme);
      cookie.Expires = DateTime.Now.AddYears(1);
      Response.Cookies.Add(cookie);
    }
  }
}
