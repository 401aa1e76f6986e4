/*
 * Admin page where hosts and portal admins pick up to five languages, either for the global
 * default configuration or for the portal chosen in PortalSelector1. Five Telerik combo boxes,
 * language1 to language5, each list the specific cultures and show a flag image that changes with
 * the selection. createui reads the saved comma-separated list and selects its entries in the
 * boxes in order, and it runs again whenever the portal selection changes. submitbtn_Click
 * rebuilds the list from the boxes, saves it with its first entry as the default language, reloads
 * the global configuration, updates the user's culture cookie and passes the new list to
 * TabHelper.CheckDefaultTabs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.DataAccess;
using Zalrivex.Skyline.Library.Utils;
using System.Globalization;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Setup;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Language : AdminBasePage
    {
        /// <summary>
        /// Holds the last loaded list split on commas; entry i goes to box i+1, and entries past
        /// the fifth are ignored.
        /// </summary>
        private string[] lang;
        private String selectedEditCulture = String.Empty;
        private int selectedItemIndex = -1;
        /// <summary>
        /// The base initialization runs first, then the two inherited flags open this page to hosts
        /// and portal admins.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;

        }
      
        /// <summary>
        /// Picks the list source and fills the boxes: with no portal selected it uses the global
        /// default value, otherwise the portal's own value, falling back to the global default when
        /// that is empty. For example "en-us,fr-fr" selects en-us and fr-fr in boxes 1 and 2 with
        /// their flags, and resets boxes 3 to 5 to the sentinel with hidden flags.
        /// </summary>
        public void createui() { 
        
            string languges;
            string strLanguage;
            if (PortalSelector1.Selected == null)
            { 
              languges = ConfigurationManager.GetDefaultValue("lookandfeel.availablelanguages");
                // An empty default leaves all five boxes as they were.
                if (languges != String.Empty)
                {
                    // Entries are used exactly as stored, so a value saved as "en-us, fr-fr" gives
                    // " fr-fr" with a leading space as the second selection.
                    lang = languges.Split(',');
                    if (lang.Length > 0)
                    {
                        language1.SelectedValue = lang[0]; languageImage1.Visible = true;
                        languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
                    }
                    else { language1.SelectedValue = "Select Language"; languageImage1.Visible = false; }
                    // Each later slot checks the length, so a shorter list resets the remaining
                    // boxes to "Select Language" and clears values left over from an earlier
                    // portal.
                    if (lang.Length > 1)
                    {
                        language2.SelectedValue = lang[1]; languageImage2.Visible = true;
                        languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
                    }
                    else { language2.SelectedValue = "Select Language"; languageImage2.Visible = false; }
                    if (lang.Length > 2)
                    {
                        language3.SelectedValue = lang[2]; languageImage3.Visible = true;
                        languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
                    }
                    else { language3.SelectedValue = "Select Language"; languageImage3.Visible = false; }
                    if (lang.Length > 3)
                    {
                        language4.SelectedValue = lang[3]; languageImage4.Visible = true;
                        languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
                    }
                    else { language4.SelectedValue = "Select Language"; languageImage4.Visible = false; }
                    if (lang.Length > 4)
                    {
                        language5.SelectedValue = lang[4]; languageImage5.Visible = true;
                        languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
                    }
                    else { language5.SelectedValue = "Select Language"; languageImage5.Visible = false; }
                }
            }
           else
                {
                    // The selected portal value is turned into a Guid through its string form, and
                    // the Guid constructor throws FormatException if that string is not a GUID.
                    strLanguage = ConfigurationManager.GetValue("lookandfeel.availablelanguages", new Guid(PortalSelector1.Selected.ToString()));

                    // A portal with no value of its own inherits the global default list.
                    if (strLanguage == String.Empty)
                    {
                        strLanguage = ConfigurationManager.GetDefaultValue("lookandfeel.availablelanguages");
                    }

                    if (strLanguage != String.Empty)
                    {
                        // Same slot mapping as the global branch above.
                        lang = strLanguage.Split(',');
                        if (lang.Length > 0)
                        {
                            language1.SelectedValue = lang[0]; languageImage1.Visible = true;
                            languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
                        }
                        else { language1.SelectedValue = "Select Language"; languageImage1.Visible = false; }
                        if (lang.Length > 1)
                        {
                            language2.SelectedValue = lang[1]; languageImage2.Visible = true;
                            languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
                        }
                        else { language2.SelectedValue = "Select Language"; languageImage2.Visible = false; }
                        if (lang.Length > 2)
                        {
                            language3.SelectedValue = lang[2]; languageImage3.Visible = true;
                            languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
                        }
                        else { language3.SelectedValue = "Select Language"; languageImage3.Visible = false; }
                        if (lang.Length > 3)
                        {
                            language4.SelectedValue = lang[3]; languageImage4.Visible = true;
                            languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
                        }
                        else { language4.SelectedValue = "Select Language"; languageImage4.Visible = false; }
                        if (lang.Length > 4)
                        {
                            language5.SelectedValue = lang[4]; languageImage5.Visible = true;
                            languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
                        }
                        else { language5.SelectedValue = "Select Language"; languageImage5.Visible = false; }
                    }
                }         
        }

        /// <summary>
        /// Fills language1 with one item per culture returned for specific cultures combined with
        /// installed Win32 cultures. Text is the English name plus the lowercased culture name, and
        /// the value is that lowercased name, for example "English (United States) ( en-us )" with
        /// value "en-us". The sentinel is inserted after sorting so it always stays at index 0.
        /// </summary>
        public void bindlanguges()
        {
            RadComboBoxItem rcb = new RadComboBoxItem();
            rcb.Text = "Select Language";
            rcb.Value = "Select Language";
            List<string> ListCultures = new List<string>();
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
            foreach (CultureInfo info in cultureInfo)
            {
                if (!ListCultures.Contains(info.TwoLetterISOLanguageName))
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = info.EnglishName + " ( " + info.TextInfo.CultureName.ToLower() + " ) ";
                    item.Value = info.TextInfo.CultureName.ToLower();
                    language1.Items.Add(item);
                }
            }
            language1.Items.Sort();
            language1.Items.Insert(0, rcb);
        }
        /// <summary>
        /// Same list as bindlanguges, built for language2; items are appended to whatever the box
        /// already holds.
        /// </summary>
        public void bindlanguges2()
        {
            RadComboBoxItem rcb = new RadComboBoxItem();
            rcb.Text = "Select Language";
            rcb.Value = "Select Language";
            List<string> ListCultures = new List<string>();
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
            foreach (CultureInfo info in cultureInfo)
            {
                if (!ListCultures.Contains(info.TwoLetterISOLanguageName))
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = info.EnglishName + " ( " + info.TextInfo.CultureName.ToLower() + " ) ";
                    item.Value = info.TextInfo.CultureName.ToLower();
                    language2.Items.Add(item);
                }
            }
            language2.Items.Sort();
            language2.Items.Insert(0, rcb);
        }

        /// <summary>
        /// Same list as bindlanguges, built for language3; items are appended to whatever the box
        /// already holds.
        /// </summary>
        public void bindlanguges3()
        {
            RadComboBoxItem rcb = new RadComboBoxItem();
            rcb.Text = "Select Language";
            rcb.Value = "Select Language";
            List<string> ListCultures = new List<string>();
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
            foreach (CultureInfo info in cultureInfo)
            {
                if (!ListCultures.Contains(info.TwoLetterISOLanguageName))
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = info.EnglishName + " ( " + info.TextInfo.CultureName.ToLower() + " ) ";
                    item.Value = info.TextInfo.CultureName.ToLower();
                    language3.Items.Add(item);
                }
            }
            language3.Items.Sort();
            language3.Items.Insert(0, rcb);
        }
        /// <summary>
        /// Same list as bindlanguges, built for language4; items are appended to whatever the box
        /// already holds.
        /// </summary>
        public void bindlanguges4()
        {
            RadComboBoxItem rcb = new RadComboBoxItem();
            rcb.Text = "Select Language";
            rcb.Value = "Select Language";
            List<string> ListCultures = new List<string>();
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
            foreach (CultureInfo info in cultureInfo)
            {
                if (!ListCultures.Contains(info.TwoLetterISOLanguageName))
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = info.EnglishName + " ( " + info.TextInfo.CultureName.ToLower() + " ) ";
                    item.Value = info.TextInfo.CultureName.ToLower();
                    language4.Items.Add(item);
                }
            }
            language4.Items.Sort();
            language4.Items.Insert(0, rcb);
        }
        /// <summary>
        /// Same list as bindlanguges, built for language5; items are appended to whatever the box
        /// already holds.
        /// </summary>
        public void bindlanguges5()
        {
            RadComboBoxItem rcb = new RadComboBoxItem();
            rcb.Text = "Select Language";
            rcb.Value = "Select Language";
            List<string> ListCultures = new List<string>();
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
            foreach (CultureInfo info in cultureInfo)
            {
                if (!ListCultures.Contains(info.TwoLetterISOLanguageName))
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = info.EnglishName + " ( " + info.TextInfo.CultureName.ToLower() + " ) ";
                    item.Value = info.TextInfo.CultureName.ToLower();
                    language5.Items.Add(item);
                }
            }
            language5.Items.Sort();
            language5.Items.Insert(0, rcb);
        }

        /// <summary>
        /// Maps a culture code to a flag path by its region part. "fr-ca" becomes culture fr-CA and
        /// then "~/images/flags/CA.gif", keeping the case of ci.Name. A neutral "fr" becomes fr-FR
        /// and gives FR.gif. A name that is not a culture, such as the "Select Language" sentinel,
        /// throws an ArgumentException that is caught, so the result is an empty URL.
        /// </summary>
        protected string GetCultureImageName(string language)
        {
            // Trimmed and lowercased before comparing, so " CY-GB" also matches; this culture gets
            // its own flag file instead of the gb one its region would give.
            if (language.Trim().ToLower() == "cy-gb")
            {
                return "~/images/flags/cy.gif";
            }
            try
            {
                CultureInfo ci = CultureInfo.CreateSpecificCulture(language.Trim());
                string locale;
                if (ci.Name.Contains("-"))
                {
                    // Takes everything after the first hyphen, so a three-part name such as
                    // sr-Latn-RS yields Latn-RS.
                    locale = ci.Name.Substring(ci.Name.IndexOf("-") + 1);
                }
                else
                {
                    // Only reached for a culture name without a hyphen, where the two-letter
                    // language code names the flag file.
                    locale = ci.TwoLetterISOLanguageName;
                }
                if (locale.Trim().Length > 0)
                {
                    return string.Format("~/images/flags/{0}.gif", locale);
                }
                else
                    return "";
            }
            catch (ArgumentException)
            {
                return "";
            }
        }
        /// <summary>
        /// The flag is always made visible, even when the sentinel is chosen, in which case its URL
        /// is empty.
        /// </summary>
        protected void language1_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageImage1.Visible = true;
            this.languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
        }
        protected void language2_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageImage2.Visible = true;
            this.languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
        }
        protected void language3_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageImage3.Visible = true;
            this.languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
        }
        protected void language4_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageImage4.Visible = true;
            this.languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
        }
        protected void language5_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageImage5.Visible = true;
            this.languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
        }
        /// <summary>
        /// Reloads the five boxes from the newly selected portal's list, or from the global list
        /// when the selection is cleared.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            createui();
        }
        protected override void MasterPage_LanguageChanged(object sender, string language)
        {
            base.MasterPage_LanguageChanged(sender, language);
        }
        /// <summary>
        /// Case-insensitive match against the configured list of the page's own PortalId, not the
        /// portal chosen in the selector; an empty list returns false.
        /// </summary>
        bool CultureIsSupported(string newCulture)
        {
            string[] supportedCultures = ConfigHelper.GetConfigArray(Global.GlobalConfigs, "LookAndFeel.AvailableLanguages", PortalId);
            foreach (string culture in supportedCultures)
            {
                if (culture.ToLower() == newCulture.ToLower())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// A culture missing from that list is replaced by the configured default language.
        /// CreateSpecificCulture normalizes the result, so "fr" is stored as fr-FR. The cookie is
        /// written first, and the user language is then read back through PreferenceHelper and
        /// assigned to CurrentCulture.
        /// </summary>
        void SetCulture(string newCulture)
        {
            if (!CultureIsSupported(newCulture))
            {
                newCulture = ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", PortalId);
            }
            // If the fallback value is not a valid culture name either, this call throws.
            CultureInfo ci = CultureInfo.CreateSpecificCulture(newCulture);

            Preference prefCookie = PreferenceHelper.ReadPreferencesFromCookie();
            prefCookie.Language = ci.Name;
            PreferenceHelper.SavePreferencesToCook(prefCookie);
            CurrentCulture = PreferenceHelper.GetUserLanguage();
        }

        /// <summary>
        /// The getter starts from PreferenceHelper.GetUserLanguage. For anonymous users a
        /// "CulturePref" cookie, when present, takes precedence. For authenticated users the value
        /// is only reassigned from the same helper when it has more than one character.
        /// </summary>
        private string CurrentCulture
        {
            get
            {
                string strCulture = PreferenceHelper.GetUserLanguage();
                if (Page.User.Identity.IsAuthenticated)
                {
                    if (PreferenceHelper.GetUserLanguage().Length > 1)
                    {
                        strCulture = PreferenceHelper.GetUserLanguage();
                    }
                }
                else
                {
                    if (Request.Cookies["CulturePref"] != null)
                        strCulture = Request.Cookies["CulturePref"].Value;
                }

                return strCulture;
            }
            set
            {
                Preference prefCookie;

                // Only authenticated users get the value written into their preference cookie; for
                // anonymous users the assignment has no effect.
                if (Page.User.Identity.IsAuthenticated)
                {
                    prefCookie = PreferenceHelper.ReadPreferencesFromCookie();
                    prefCookie.Language = value;
                    PreferenceHelper.SavePreferencesToCook(prefCookie);
                }

            }
        }

        /// <summary>
        /// Joins the non-sentinel selections in box order, so gaps collapse and duplicates are
        /// kept. For example box1 en-us, box2 unset and box3 de-de give "en-us,de-de", with en-us
        /// as the default language.
        /// </summary>
        protected void submitbtn_Click(object sender, EventArgs e)
        {
            string[] configurationAvailableLanguage;
            string languages = string.Empty;
            string language = string.Empty;
            if (language1.SelectedValue != "Select Language")
            { languages += language1.SelectedValue.ToString(); language = language1.SelectedValue.ToString(); }
            if (language2.SelectedValue != "Select Language")
            {
                if (languages != String.Empty) { languages += ","; }
                languages += language2.SelectedValue.ToString();
            }
            if (language3.SelectedValue != "Select Language")
            {
                if (languages != String.Empty) { languages += ","; }
                languages += language3.SelectedValue.ToString();
            }
            if (language4.SelectedValue != "Select Language")
            {
                if (languages != String.Empty) { languages += ","; }
                languages += language4.SelectedValue.ToString();
            }
            if (language5.SelectedValue != "Select Language")
            {
                if (languages != String.Empty) { languages += ","; }
                languages += language5.SelectedValue.ToString();
            }
            // The default language is the first entry of the joined list, whichever box it came
            // from; with nothing selected this is an empty string, but that case only shows the
            // alert below.
            language = languages.Split(',')[0];
            if (languages == String.Empty)
            {
                // Nothing is saved and there is no redirect when no box has a language.
                pnl.Alert("Please Select one or more languages");
            }
            else
            {
                // Without a selected portal the global defaults are updated, otherwise only the
                // chosen portal's values.
                if (PortalSelector1.Selected == null)
                {
                    ConfigurationManager.Update(languages, "lookandfeel.availablelanguages");
                    ConfigurationManager.Update(language, "lookandfeel.language");
                }
                else
                {
                    ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), languages, "lookandfeel.availablelanguages");
                    ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), language, "lookandfeel.language");
                }

                // The cached global configs are rebuilt after the updates so the read on the next
                // line and the support check in SetCulture see the new values.
                Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Database.ContextFactory.GetEfContextPerRequest());
                // Uses the selected portal when there is one, otherwise the page's own PortalId.
                configurationAvailableLanguage = ConfigHelper.GetConfigArray(Global.GlobalConfigs, "LookAndFeel.AvailableLanguages", PortalSelector1.Selected ?? PortalId);
                // Support is checked against the page's own PortalId, so when another portal is
                // being edited the new default may be swapped for this portal's configured
                // language.
                SetCulture(language);
                TabHelper.CheckDefaultTabs(PortalSelector1.Selected ?? PortalId, configurationAvailableLanguage);
            }
            // Only reached after a save; the success alert is issued before the redirect back to
            // Language.aspx.
            if (languages != String.Empty)
            {
                pnl.Alert("Languages has been successfully updated");
                pnl.Redirect("Language.aspx");
            }
        }
    }
}
