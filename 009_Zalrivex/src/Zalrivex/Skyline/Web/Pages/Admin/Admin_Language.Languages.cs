/*
 * Edits which languages a portal offers, or the global default when no portal is selected, through
 * five combo-box slots that each have a flag image. The bind methods fill each slot with the
 * server's cultures. createui reads the stored comma-separated list and selects up to five
 * entries, and each slot's change handler refreshes its flag through GetCultureImageName. On
 * submit the chosen values are joined and saved with a default language. The global config cache
 * is then reloaded, the user's culture preference and the default tabs are updated, and the page
 * redirects back to itself.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Profile;
using System.Web.DynamicData;
using System.Web.ApplicationServices;
using Telerik.Web.UI;
using System.Globalization;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.DAL;
using Zalrivex.Skyline.Entity.Configs;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Entity.Configs.Account;
using Zalrivex.Skyline.Entity.Configs.Portal;
using Zalrivex.Skyline.Web.Pages;
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using Controls = Zalrivex.Skyline.Web.Controls;
	/// <summary>
	/// Admin_Language 
	/// </summary>
	public partial class Admin_Language : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
	{
		/// <summary>
		/// Entries of the last comma-separated language list that createui read; indexes 0 to 4
		/// feed slots one to five.
		/// </summary>
		string[] lang;
		string selectedEditCulture = string.Empty;
		int selectedItemIndex = -1;

			/// <summary>
			/// Fills the five slots from the stored language list. With no portal selected it reads
			/// the global default value. With a portal selected it reads that portal's value and
			/// falls back to the default when it is empty. Entries past the fifth are ignored, and
			/// when the resolved value is empty the slots are left as they were.
			/// </summary>
			public void createui()
			{
				if (!PortalSelector1.Selected.HasValue)
				{
					string selectedItem = BusinessLayer.ConfigurationManager.GetDefaultValue("lookandfeel.availablelanguages");

					if (selectedItem != string.Empty)
					{
						lang = selectedItem.Split(',');

						if (lang.Length > 0)
						{
							// The value is looked up among the items the bind methods added, so
							// those must be loaded before this runs. Those items use lowercase
							// culture names, the same form that submitbtn_Click saves.
							language1.SelectedValue = lang[0];
							languageImage1.Visible = true;
							languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
						}
						else
						{
							language1.SelectedValue = "Select Language";
							languageImage1.Visible = false;
						}

						// Example: a stored value "en-us,fr-fr" fills slots one and two and shows
						// their flags, while slots three to five get the placeholder and their
						// flags are hidden.
						if (lang.Length > 1)
						{
							language2.SelectedValue = lang[1];
							languageImage2.Visible = true;
							languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
						}
						else
						{
							language2.SelectedValue = "Select Language";
							languageImage2.Visible = false;
						}

						if (lang.Length > 2)
						{
							language3.SelectedValue = lang[2];
							languageImage3.Visible = true;
							languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
						}
						else
						{
							language3.SelectedValue = "Select Language";
							languageImage3.Visible = false;
						}

						if (lang.Length > 3)
						{
							language4.SelectedValue = lang[3];
							languageImage4.Visible = true;
							languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
						}
						else
						{
							language4.SelectedValue = "Select Language";
							languageImage4.Visible = false;
						}

						if (lang.Length > 4)
						{
							language5.SelectedValue = lang[4];
							languageImage5.Visible = true;
							languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
						}
						else
						{
							language5.SelectedValue = "Select Language";
							languageImage5.Visible = false;
						}
					}
				}
				else
				{
					// The portal id is taken from the selector's value formatted as text and
					// parsed back into a Guid.
					string selectedItem = BusinessLayer.ConfigurationManager.GetValue("lookandfeel.availablelanguages", new Guid(PortalSelector1.Selected.ToString()));

					if (selectedItem == string.Empty)
						selectedItem = BusinessLayer.ConfigurationManager.GetDefaultValue("lookandfeel.availablelanguages");

					if (selectedItem != string.Empty)
					{
						lang = selectedItem.Split(',');

						if (lang.Length > 0)
						{
							language1.SelectedValue = lang[0];
							languageImage1.Visible = true;
							languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
						}
						else
						{
							language1.SelectedValue = "Select Language";
							languageImage1.Visible = false;
						}

						if (lang.Length > 1)
						{
							language2.SelectedValue = lang[1];
							languageImage2.Visible = true;
							languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
						}
						else
						{
							language2.SelectedValue = "Select Language";
							languageImage2.Visible = false;
						}

						if (lang.Length > 2)
						{
							language3.SelectedValue = lang[2];
							languageImage3.Visible = true;
							languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
						}
						else
						{
							language3.SelectedValue = "Select Language";
							languageImage3.Visible = false;
						}

						if (lang.Length > 3)
						{
							language4.SelectedValue = lang[3];
							languageImage4.Visible = true;
							languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
						}
						else
						{
							language4.SelectedValue = "Select Language";
							languageImage4.Visible = false;
						}

						if (lang.Length > 4)
						{
							language5.SelectedValue = lang[4];
							languageImage5.Visible = true;
							languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
						}
						else
						{
							language5.SelectedValue = "Select Language";
							languageImage5.Visible = false;
						}
					}
				}
			}
			
			/// <summary>
			/// Fills slot one with every specific and installed Win32 culture on the server. Each
			/// is shown as its English name plus its lowercase culture name, for example "French
			/// (France) ( fr-fr ) " with value "fr-fr". bindlanguges2 to bindlanguges5 do the same
			/// for slots two to five.
			/// </summary>
			public void bindlanguges()
			{
				RadComboBoxItem Item = new RadComboBoxItem();
				Item.Text = "Select Language";
				Item.Value = "Select Language";

				List<string> languages = new List<string>();
				CultureInfo[] originalCollection = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
				foreach (CultureInfo culture in originalCollection)
				{
					if (!languages.Contains(culture.TwoLetterISOLanguageName))
					{
						RadComboBoxItem item = new RadComboBoxItem();

						item.Text = culture.EnglishName + " ( " + culture.TextInfo.CultureName.ToLower() + " ) ";
						item.Value = culture.TextInfo.CultureName.ToLower();

						language1.Items.Add(item);
					}
				}

				language1.Items.Sort();
				// The placeholder is inserted after sorting, so it stays at index 0. Its value
				// "Select Language" is what createui and submitbtn_Click use to mean an empty
				// slot.
				language1.Items.Insert(0, Item);
			}

			public void bindlanguges2()
			{
				RadComboBoxItem Item = new RadComboBoxItem();
				Item.Text = "Select Language";
				Item.Value = "Select Language";

				List<string> languages = new List<string>();
				CultureInfo[] originalCollection = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
				foreach (CultureInfo culture in originalCollection)
				{
					if (!languages.Contains(culture.TwoLetterISOLanguageName))
					{
						RadComboBoxItem item = new RadComboBoxItem();

						item.Text = culture.EnglishName + " ( " + culture.TextInfo.CultureName.ToLower() + " ) ";
						item.Value = culture.TextInfo.CultureName.ToLower();

						language2.Items.Add(item);
					}
				}

				language2.Items.Sort();
				language2.Items.Insert(0, Item);
			}

			public void bindlanguges3()
			{
				RadComboBoxItem Item = new RadComboBoxItem();
				Item.Text = "Select Language";
				Item.Value = "Select Language";

				List<string> languages = new List<string>();
				CultureInfo[] originalCollection = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
				foreach (CultureInfo culture in originalCollection)
				{
					if (!languages.Contains(culture.TwoLetterISOLanguageName))
					{
						RadComboBoxItem item = new RadComboBoxItem();

						item.Text = culture.EnglishName + " ( " + culture.TextInfo.CultureName.ToLower() + " ) ";
						item.Value = culture.TextInfo.CultureName.ToLower();

						language3.Items.Add(item);
					}
				}

				language3.Items.Sort();
				language3.Items.Insert(0, Item);
			}

			public void bindlanguges4()
			{
				RadComboBoxItem Item = new RadComboBoxItem();
				Item.Text = "Select Language";
				Item.Value = "Select Language";

				List<string> languages = new List<string>();
				CultureInfo[] originalCollection = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
				foreach (CultureInfo culture in originalCollection)
				{
					if (!languages.Contains(culture.TwoLetterISOLanguageName))
					{
						RadComboBoxItem item = new RadComboBoxItem();

						item.Text = culture.EnglishName + " ( " + culture.TextInfo.CultureName.ToLower() + " ) ";
						item.Value = culture.TextInfo.CultureName.ToLower();

						language4.Items.Add(item);
					}
				}

				language4.Items.Sort();
				language4.Items.Insert(0, Item);
			}

			public void bindlanguges5()
			{
				RadComboBoxItem Item = new RadComboBoxItem();
				Item.Text = "Select Language";
				Item.Value = "Select Language";

				List<string> languages = new List<string>();
				CultureInfo[] originalCollection = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
				foreach (CultureInfo culture in originalCollection)
				{
					if (!languages.Contains(culture.TwoLetterISOLanguageName))
					{
						RadComboBoxItem item = new RadComboBoxItem();

						item.Text = culture.EnglishName + " ( " + culture.TextInfo.CultureName.ToLower() + " ) ";
						item.Value = culture.TextInfo.CultureName.ToLower();

						language5.Items.Add(item);
					}
				}

				language5.Items.Sort();
				language5.Items.Insert(0, Item);
			}

		/// <summary>
		/// Maps a culture name to a flag image path under ~/images/flags, with "cy-gb" mapped
		/// directly to cy.gif. Otherwise the name is resolved to a specific culture and the text
		/// after the first hyphen of its name is used. For example, "en-us" becomes culture "en-US"
		/// and yields "~/images/flags/US.gif". A name rejected with an ArgumentException, or an
		/// empty suffix, yields an empty string.
		/// </summary>
		protected string GetCultureImageName(string language)
		{
			if (language.Trim().ToLower() == "cy-gb")
			{
				return "~/images/flags/cy.gif";
			}
			else
			{
				try
				{
					// CreateSpecificCulture turns a neutral name into a specific one, for example
					// "fr" into "fr-FR", so the hyphen branch is the usual path.
					CultureInfo culture = CultureInfo.CreateSpecificCulture(language.Trim());
					string suffix;
					if (culture.Name.Contains("-"))
					{
						suffix = culture.Name.Substring(culture.Name.IndexOf("-") + 1);
					}
					else
					{
						suffix = culture.TwoLetterISOLanguageName;
					}

					if (suffix.Trim().Length > 0)
						return String.Format("~/images/flags/{0}.gif", suffix);
					else
						return "";
				}
				catch (ArgumentException)
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Shows the flag for the newly chosen value. The other four handlers do the same for their
		/// own slots.
		/// </summary>
		protected void language1_SelectedIndexChanged(object sender, EventArgs e)
		{
			languageImage1.Visible = true;
			languageImage1.ImageUrl = GetCultureImageName(language1.SelectedValue.ToString());
		}

		protected void language2_SelectedIndexChanged(object sender, EventArgs e)
		{
			languageImage2.Visible = true;
			languageImage2.ImageUrl = GetCultureImageName(language2.SelectedValue.ToString());
		}

		protected void language3_SelectedIndexChanged(object sender, EventArgs e)
		{
			languageImage3.Visible = true;
			languageImage3.ImageUrl = GetCultureImageName(language3.SelectedValue.ToString());
		}

		protected void language4_SelectedIndexChanged(object sender, EventArgs e)
		{
			languageImage4.Visible = true;
			languageImage4.ImageUrl = GetCultureImageName(language4.SelectedValue.ToString());
		}

		protected void language5_SelectedIndexChanged(object sender, EventArgs e)
		{
			languageImage5.Visible = true;
			languageImage5.ImageUrl = GetCultureImageName(language5.SelectedValue.ToString());
		}

		/// <summary>
		/// Reloads all five slots from the list stored for the newly selected portal.
		/// </summary>
		protected void PortalSelector_OnSelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
		{
			createui();
		}

		/// <summary>
		/// Only defers to the base page; nothing here reacts further to the language change.
		/// </summary>
		protected override void MasterPage_LanguageChanged(object sender, string language)
		{
			base.MasterPage_LanguageChanged(sender, language);
		}

		/// <summary>
		/// Check whether the culture is available in this portal or not
		/// </summary>
		/// <param name="newCulture"></param>
		/// <returns></returns>
		private bool CultureIsSupported(string newCulture)
		{
			// Reads the list from the cached Global.GlobalConfigs for the page's own PortalId, not
			// the selector's portal. The comparison lowercases both sides, so "EN-US" matches
			// "en-us".
			string[] cultures = DatabaseLayer.Helpers.ConfigHelper.GetConfigArray(Global.GlobalConfigs, "LookAndFeel.AvailableLanguages", PortalId);

			foreach (string s in cultures)
			{
				if (s.ToLower() == newCulture.ToLower())
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Stores a culture in the preferences cookie, replacing it with the portal's configured
		/// default language when it is not in the available list. CreateSpecificCulture normalises
		/// the name, so "fr-fr" is saved as "fr-FR".
		/// </summary>
		private void SetCulture(string newCulture)
		{
			// Check whether it is supported culture or not
			// And if not, use the default culture
			if (!CultureIsSupported(newCulture))
			{
				newCulture = ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", PortalId);
			}

			CultureInfo newCult = CultureInfo.CreateSpecificCulture(newCulture);

			//Store culture information in cookie
			Preference preference = PreferenceHelper.ReadPreferencesFromCookie();
			preference.Language = newCult.Name;
			PreferenceHelper.SavePreferencesToCook(preference);

			//reload culture
			CurrentCulture = PreferenceHelper.GetUserLanguage();
		}

			/// <summary>
			/// Authenticated users get the language from PreferenceHelper. Anonymous users get the
			/// CulturePref cookie's value when that cookie exists, and PreferenceHelper's value
			/// otherwise.
			/// </summary>
			private string CurrentCulture
			{
				get
				{
					string culture = PreferenceHelper.GetUserLanguage();
					if (Page.User.Identity.IsAuthenticated)
					{
						if (PreferenceHelper.GetUserLanguage().Length > 1)
						{
							culture = PreferenceHelper.GetUserLanguage();
						}
					}
					else if (Request.Cookies["CulturePref"] != null)
					{
						culture = Request.Cookies["CulturePref"].Value;
					}
					return culture;
				}
				set
				{
					// This setter only writes for authenticated users, and it updates the language
					// in the stored Preference.
					if (Page.User.Identity.IsAuthenticated)
					{
						var pref = PreferenceHelper.ReadPreferencesFromCookie();
						pref.Language = value;
						PreferenceHelper.SavePreferencesToCook(pref);
					}
				}
			}
		

		/// <summary>
		/// Joins the slots that are not on the placeholder, in slot order, into a comma-separated
		/// list and saves it with a default language. The save is global when no portal is selected
		/// and per portal otherwise.
		/// </summary>
		protected void submitbtn_Click(object sender, EventArgs e)
		{
			string[] langs;

			string languages = string.Empty;
			string default_Language = string.Empty;

			if (language1.SelectedValue != "Select Language")
			{
				// The first slot that has a language chosen supplies the default language.
				languages = languages + language1.SelectedValue.ToString();

				default_Language = language1.SelectedValue.ToString();
			}

			if (language2.SelectedValue != "Select Language")
			{
				if (languages != string.Empty)
				{
					languages = languages + ",";
				}

				languages = languages + language2.SelectedValue.ToString();
			}

			if (language3.SelectedValue != "Select Language")
			{
				if (languages != string.Empty)
				{
					languages = languages + ",";
				}

				languages = languages + language3.SelectedValue.ToString();
			}

			if (language4.SelectedValue != "Select Language")
			{
				if (languages != string.Empty)
				{
					languages = languages + ",";
				}

				languages = languages + language4.SelectedValue.ToString();
			}

			if (language5.SelectedValue != "Select Language")
			{
				if (languages != string.Empty)
				{
					languages = languages + ",";
				}

				languages = languages + language5.SelectedValue.ToString();
			}

			// When slot one is empty, the first chosen slot becomes the default. For example,
			// slots two and three set to "fr-fr" and "de-de" give "fr-fr,de-de" with default
			// "fr-fr".
			if (default_Language == string.Empty && languages != string.Empty)
			{
				default_Language = languages.Split(',')[0];
			}

			// With no slot chosen, nothing is saved and the user is asked to pick at least one
			// language.
			if (languages == string.Empty)
			{
				pnl.Alert("Please Select one or more languages");
				return;
			}
			else
			{
				if (!PortalSelector1.Selected.HasValue)
				{
					BusinessLayer.ConfigurationManager.Update(languages, "lookandfeel.availablelanguages");
					BusinessLayer.ConfigurationManager.Update(default_Language, "lookandfeel.language");
				}
				else
				{
					BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), languages, "lookandfeel.availablelanguages");
					BusinessLayer.ConfigurationManager.Update(new Guid(PortalSelector1.Selected.ToString()), default_Language, "lookandfeel.language");
				}

				// Reloads the global config cache so that the reads below see the values just
				// saved. This includes CultureIsSupported inside SetCulture; reading before this
				// would use the old list.
				Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest());
				langs = DatabaseLayer.Helpers.ConfigHelper.GetConfigArray(Global.GlobalConfigs, "LookAndFeel.AvailableLanguages", PortalSelector1.Selected ?? PortalId);

				// SetCulture checks the default against the page's own portal, which may differ
				// from the portal just edited. A value that is not supported there falls back to
				// that portal's configured language.
				SetCulture(default_Language);

				// Checks the default tabs against the language list saved for the selected portal
				// (the current page's portal when none is selected).
				TabHelper.CheckDefaultTabs(PortalSelector1.Selected ?? this.PortalId, langs);
				
			}

			// Reports success and reloads Language.aspx.
			if (!(languages == string.Empty))
			{
				pnl.Alert("Languages has been successfully updated");
				pnl.Redirect("Language.aspx");
			}
		}
	}
}
