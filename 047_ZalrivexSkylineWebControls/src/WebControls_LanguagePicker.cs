using System;

// Summary:
//     Represents a control that displays different flags that represent different
//     languages that are available on the site.
public class WebControls_LanguagePicker : Zalrivex.Skyline.Web.Controls.ControlBase
{
    #region Private Fields

    /// <summary>
    /// Flag buttons for each available language except the one currently in use. A click stores the
    /// choice in the preference cookie and the session.
    /// </summary>
    private OnLanguageSelectedEventHandler languageSelectedEventHandler;
    private string selectedLanguage;
    private bool shownames;
    private string defaultLanguage;
    private bool autoPostBack;
    protected System.Web.UI.WebControls.PlaceHolder plButtons;
    #endregion

    #region Public Delegates

    // Summary:
    //     Represents the method that will handle the Click event of a LanguagePicker.
    public delegate void OnLanguageSelectedEventHandler(object sender, string e);
    #endregion

    #region Public Events

    // Summary:
    //     Client event handler that gets called whenever the user changes the language
    public event OnLanguageSelectedEventHandler LanguageSelectedEventHandler
    {
        add { languageSelectedEventHandler += value; }
        remove { languageSelectedEventHandler -= value; }
    }

    #endregion

    #region Public Properties

    //
    // Summary:
    //     List of all available languages using cultures like fr-fr.
    public string[] AvailableLanguages { get; set; }
    //
    // Summary:
    //     Flag indicating whether to display the culture name (Deutsch).
    public bool ShowNames { get; set; }

    /// <summary>
    /// Set only by a flag click, just before the redirect, so on a normal request it stays null.
    /// </summary>
    public string SelectedLanguage
    {
        get { return selectedLanguage; }
        set
        {
            selectedLanguage = value;
        }
    }
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Buttons are created dynamically, so they must be rebuilt on every load, postbacks
        // included. Otherwise their Command event would not fire.
        LoadFlags();
    }

    #region Private Methods

    private void LoadFlags()
    {
        System.Globalization.CultureInfo currentcul = new System.Globalization.CultureInfo(App_Code.PreferenceHelper.GetUserLanguage());

        // AvailableLanguages must be assigned before load. A null array throws here.
        foreach (var lang in AvailableLanguages)
        {
            // The comparison ignores case, so "fr-FR" and "fr-fr" both count as the current
            // language and get no button.
            if (currentcul.Name.ToLower() != lang.ToLower())
            {
                    // The label goes before each button. It holds either the native name or a
                    // single non-breaking space as a gap.
                    String showlang = (ShowNames) ? String.Format("&nbsp;&nbsp;{0}", GetCultureName(lang)) : "&nbsp;";
                    System.Web.UI.WebControls.Label lbl_lang = new System.Web.UI.WebControls.Label();
                    lbl_lang.Text = showlang;
                    plButtons.Controls.Add(lbl_lang);

                    Telerik.Web.UI.RadButton btn = new Telerik.Web.UI.RadButton();
                    btn.Width = 18;
                    btn.Height = 12;
                    btn.CommandArgument = lang;
                    btn.Image.ImageUrl = GetCultureImageName(lang);
                    btn.Command += ChangeLangCommand;
                    btn.ToolTip = GetCultureName(lang);

                    // This test is case sensitive. On matching admin and manager URLs the flags
                    // are shown dimmed and disabled.
                    if (Request.Url.ToString().Contains("/Admin/") || Request.Url.ToString().Contains("/Manager/"))
                    {
                        btn.Style.Value = "opacity : 0.4;filter: alpha(opacity=40);";
                        btn.Enabled = false;
                    }

                    plButtons.Controls.Add(btn);
            }
        }
    }

    #endregion
    #region Protected Methods

    private void btn_Click(object sender, EventArgs e)
    {
    }

    private void btn_Click(object sender,

      System.Web.UI.ImageClickEventArgs e)
    {
    }

    private void ChangeLangCommand(object sender, System.Web.UI.WebControls.CommandEventArgs e)
    {
        // The raw argument is what goes into the session. The cookie instead gets the specific
        // culture name; for example, "fr" becomes "fr-FR".
        selectedLanguage = e.CommandArgument.ToString();
        var ci = System.Globalization.CultureInfo.CreateSpecificCulture(selectedLanguage as string);

        var pref = App_Code.PreferenceHelper.ReadPreferencesFromCookie();
        pref.Language = ci.Name;
        App_Code.PreferenceHelper.SavePreferencesToCook(pref);
        Session["UserLanguage"] = selectedLanguage;
        // The tab cache is cleared before the redirect so tabs are rebuilt in the new language.
        // The redirect must stay last because it ends the request.
        Zalrivex.Skyline.Web.Pages.Global.Tabs.Clear();
        Response.Redirect("~/Default.aspx");
    }

    /// <summary>
    /// gets if possible a valid culture name to display aka the language
    /// </summary>
    /// <param name="language">language to create a specific culture</param>
    /// <returns>Returns either the culture name or empty if the culture creation threw an exception</returns>
    protected static string GetCultureName(string language)
    {
        try
        {
            // Surrounding spaces are trimmed first. An unknown culture throws
            // CultureNotFoundException, which derives from ArgumentException and is caught below.
            return System.Globalization.CultureInfo.CreateSpecificCulture(language.Trim()).NativeName;
        }
        catch (ArgumentException)
        {
            return "";
        }
    }

    /// <summary>
    /// gets the image url to the flag image or guesses it by the culture country or the 2 letter code
    /// </summary>
    /// <param name="language">language to load</param>
    /// <returns>Returns the URL of the image</returns>
    protected static string GetCultureImageName(string language)
    {
        try
        {
            var culture = System.Globalization.CultureInfo.CreateSpecificCulture(language.Trim());
            // Welsh gets its own flag rather than the country flag that the rule below would pick.
            if (culture.Name.ToLower() == "cy-gb")
            {
                return "~/images/flags/cy.gif";
            }

            string iso3166Country;
            if (culture.Name.Contains("-"))
            {
                // Takes everything after the first hyphen, keeping its case. For example, "en-GB"
                // gives "~/images/flags/GB.gif".
                iso3166Country = culture.Name.Substring(culture.Name.IndexOf("-") + 1);
            }
            else
            {
                // A culture name without a region falls back to the two-letter language code.
                iso3166Country = culture.TwoLetterISOLanguageName;
            }
            if (iso3166Country.Trim().Length > 0)
                return string.Format("~/images/flags/{0}.gif", iso3166Country);
            else
                return "";
        }
        catch (ArgumentException)
        {
            // Unknown cultures yield an empty image URL rather than an exception.
            return "";
        }
    }
    #endregion

    #region Protected Properties

    //// <summary>
    /// gets the user's (visitor's) session Profile instance.
    /// the profile is based on the user's session ID, is shared accross all the pages the user browses, 
    /// and its values are preserved until the session has expired.
    /// use it to save user information across the same session.
    /// </summary>
    protected new ProfileCommon Profile { get { return (ProfileCommon)Context.Profile; } }

    /// <summary>
    /// encapsulates the global HttpApplication class framework and its derived user class (defined in the global.asax file),
    /// that is used to define common methods and properties for all application objects in the application.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    #endregion
}
