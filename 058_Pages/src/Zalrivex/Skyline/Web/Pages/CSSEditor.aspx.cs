namespace Zalrivex.Skyline.Web.Pages {
    using System;
    using System.Globalization;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.BusinessLayer;
    using App_Code;
    
    
    public partial class CSSEditor : BasePage, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Namespace name resolved from the integer "namespace" query value on every request.
        /// </summary>
        protected string _namespace;

        /// <summary>
        /// Localisation key from the "key" query value. With "CSS" removed, it becomes the id
        /// selector of the saved rule.
        /// </summary>
        protected string key;
        
        /// <summary>
        /// ScriptManager control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ScriptManager;
        
        /// <summary>
        /// StyleHeaderLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label StyleHeaderLabel;
        
        /// <summary>
        /// SelectColourLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label SelectColourLabel;
        
        /// <summary>
        /// SelectColourDropDownLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label SelectColourDropDownLabel;
        
        /// <summary>
        /// bgColourDropDown control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::UNLV.IAP.WebControls.HtmlColorDropDown bgColourDropDown;
        
        /// <summary>
        /// CustomColourLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label CustomColourLabel;
        
        /// <summary>
        /// customBGColour control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadTextBox customBGColour;
        
        /// <summary>
        /// applyToAllPagesLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label applyToAllPagesLabel;
        
        /// <summary>
        /// checkApplyToAllPages control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox checkApplyToAllPages;
        
        /// <summary>
        /// cancelStyleButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button cancelStyleButton;
        
        /// <summary>
        /// ApplyStyleButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button ApplyStyleButton;
        
        /// <summary>
        /// injectScriptLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label injectScriptLabel;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// The query values are read again on every request, postbacks included, because these
        /// fields do not survive between requests.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e) {
            base.Page_Load(sender, e);

            // int.Parse throws when "namespace" is missing or not an integer.
            _namespace = NamespaceManager.GetNamespaceName((int.Parse(Request.QueryString["namespace"])));
            key = Request.QueryString["key"];

            Translate();

            // Controls are filled only on first load. On postback the posted selection must stand,
            // and reloading would overwrite the user's choice.
            if (!IsPostBack) {
                addEmptyItems();
                loadCurrentValues();
                // Wires the client-side updateText function to the dropdown's change event.
                bgColourDropDown.Attributes.Add("onChange", "updateText(this)");
            }
        }

        protected void addEmptyItems() {
		// Shows a "None" item in the colour dropdown.
		bgColourDropDown.DisplaySelectColorItemText = "None";
		bgColourDropDown.DisplaySelectColorItem = true;
        }

        protected void loadCurrentValues() {
            var  language = CultureInfo.GetCultureInfo(PreferenceHelper.GetUserLanguage());
            // "#NONE-SET#" marks a key with no cached value. In that case the text is fetched from
            // LocalisationManager for the user's language.
            var currentValue = getLanguageValueFromHashTable(_namespace, key);

            var localisedValue = currentValue != "#NONE-SET#" ? currentValue : LocalisationManager.GetLocalisedValue(PortalId, language.TwoLetterISOLanguageName, language.Name, _namespace, key);
            
            string styleCssValue = string.Empty;

            // Takes the text from "background-color:" up to the next ';' and drops the prefix. For
            // example, "#x { background-color:#FF0000; }" gives "#FF0000". This assumes a ';'
            // follows the property.
            if (localisedValue.IndexOf("background-color:") != -1) {
                styleCssValue = localisedValue.Substring(localisedValue.IndexOf("background-color:"), localisedValue.Substring(localisedValue.IndexOf("background-color:")).IndexOf(";")).Replace("background-color:", string.Empty);
            }

            if (styleCssValue != string.Empty) {
                // Any exception from the dropdown is swallowed so that the custom text box is
                // still filled with the stored value.
                try {
                    bgColourDropDown.SelectedColorHexValue = styleCssValue;
                } catch {
                }

                customBGColour.Text = styleCssValue;                
            }
        }

        /// <summary>
        /// The dropdown wins, and the text box is used only when no dropdown colour is selected.
        /// </summary>
        protected void ApplyStyleButton_Click(object sender, EventArgs e) {
            var selectValue = bgColourDropDown.SelectedColorHexValue;
            var inputValue = customBGColour.Text;
            var inputHex = System.Web.HttpUtility.HtmlEncode(selectValue == string.Empty ? inputValue : selectValue);
            // For example, key "HeaderCSS" with colour "#00FF00" saves "<style
            // type='text/css'>#Header { background-color:#00FF00; } </style>". An empty colour
            // saves "#Header {  } ".
            var key1 = System.Web.HttpUtility.HtmlEncode(key.Replace("CSS", string.Empty));

            var targetCss = "#" + key1 + " { ";
            targetCss += inputHex != string.Empty ? "background-color:" + inputHex + ";" : string.Empty;
            targetCss += " } ";

            targetCss = "<style  type='text/css'>" + targetCss + "</style>";

            // Writes the same rule under the same key for every page namespace. A failure on one
            // namespace is ignored so the rest are still written.
            if (checkApplyToAllPages.Checked) {
                foreach (Zalrivex.Skyline.EntityClasses.NamespaceEntity currentNamespace in NamespaceManager.GetPageNamespaces()) {
                    try {
                        LocalisationManager.SavePortalTranslation(PortalId, currentNamespace.Name, key, targetCss, "CSS", PreferenceHelper.GetUserLanguage());
                        // The cache is updated only after the save returns, so a failed save
                        // leaves the cached value unchanged.
                        updateLanguageHashTableValue(currentNamespace.Name, key, targetCss);
                    } catch {
                    }
                }
            } else {
                // Without "apply to all", only the namespace from the query string is saved and
                // recached.
                LocalisationManager.SavePortalTranslation(PortalId, _namespace, key, targetCss, "CSS", PreferenceHelper.GetUserLanguage());
                updateLanguageHashTableValue(_namespace, key, targetCss);
            }

            // The returned page runs the client-side CloseOnReload function.
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        protected void cancelStyleButton_Click(object sender, EventArgs e) {
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        private void Translate() {
            StyleHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.BackgroundColour;
            SelectColourLabel.Text = Zalrivex.Skyline.Translations.Website.SelectColourMessage;
            SelectColourDropDownLabel.Text = Zalrivex.Skyline.Translations.Website.SelectColour;
            CustomColourLabel.Text = Zalrivex.Skyline.Translations.Website.ApplyColour;
            applyToAllPagesLabel.Text = Zalrivex.Skyline.Translations.Website.ApplyToAllPages;
            cancelStyleButton.Text = Zalrivex.Skyline.Translations.Website.Cancel;
            ApplyStyleButton.Text = Zalrivex.Skyline.Translations.Website.Apply;
        }
    }
}
