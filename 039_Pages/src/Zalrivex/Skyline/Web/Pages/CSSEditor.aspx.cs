/*
 * Edits the background colour of one element's CSS, which is stored as a localised string
 * identified by the namespace and key query values. Loading reads the current stored value,
 * falling back to the localisation store when the in-memory table has none, and copies any
 * background-color into the colour picker and text box. Apply rebuilds a complete style block and
 * saves it for the user's language, in either the current namespace or every page namespace. It
 * then updates the in-memory table and emits script that calls CloseOnReload.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;
using UNLV.IAP.WebControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class CSSEditor : BasePage
    {
        protected string _namespace;
        protected string key;
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // int.Parse throws when namespace is missing or not numeric; this runs on postbacks
            // too, so both fields are set on every request.
            _namespace = NamespaceManager.GetNamespaceName(int.Parse(Request.QueryString["namespace"]));
            key = Request.QueryString["key"];

            // Labels are set on every request, before the first-load setup.
            Translate();
            if (!IsPostBack)
            {
                addEmptyItems();
                loadCurrentValues();
                bgColourDropDown.Attributes.Add("onChange", "updateText(this)");
            }

        }

        protected void addEmptyItems()
        {
            this.bgColourDropDown.DisplaySelectColorItemText = "None";
            this.bgColourDropDown.DisplaySelectColorItem = true;
        }

        protected void loadCurrentValues()
        {
            CultureInfo ci = CultureInfo.GetCultureInfo(PreferenceHelper.GetUserLanguage());
            string curCSS = getLanguageValueFromHashTable(_namespace, key);
            // #NONE-SET# signals that the in-memory table has no entry for this key.
            if (curCSS == "#NONE-SET#")
            {
                curCSS = LocalisationManager.GetLocalisedValue(PortalId, ci.TwoLetterISOLanguageName, ci.Name, _namespace, key, "");
            }

            string selectedBGColour = string.Empty;
            if (curCSS.IndexOf("background-color:") != -1)
            {
                // Takes the text from background-color: up to the next semicolon, then strips the
                // prefix: "#Hdr { background-color:#FF0000; }" yields "#FF0000".
                selectedBGColour = curCSS.Substring(curCSS.IndexOf("background-color:"), curCSS.Substring(curCSS.IndexOf("background-color:")).IndexOf(";")).Replace("background-color:", string.Empty);
            }

            if (selectedBGColour != string.Empty)
            {
                // A value the picker rejects is ignored, but the text box still shows it.
                try
                {
                    this.bgColourDropDown.SelectedColorHexValue = selectedBGColour;
                }
                catch { }
                this.customBGColour.Text = selectedBGColour;
            }
        }

        protected void ApplyStyleButton_Click(object sender, EventArgs e)
        {
            var dropdownValue = bgColourDropDown.SelectedColorHexValue;
            var customSetValue = customBGColour.Text;
            string setColourTo;
            // The picker wins when it has a selection; otherwise the custom text box is used.
            if (dropdownValue == string.Empty)
            {
                setColourTo = customSetValue;
            }
            else
            {
                setColourTo = dropdownValue;
            }
            setColourTo = HttpUtility.HtmlEncode(setColourTo);

            // Key "HeaderCSS" gives selector #Header; every occurrence of CSS is removed, not just
            // a suffix.
            string cssKey = HttpUtility.HtmlEncode(key.Replace("CSS", string.Empty));

            string cssLine = "#" + cssKey + " { ";
            // With no colour the rule body is empty, e.g. "#Header {  } ", and that replaces any
            // stored colour.
            cssLine += setColourTo == string.Empty ? string.Empty.ToString() : "background-color:" + setColourTo + ";";

            cssLine += " } ";

            cssLine = "<style  type='text/css'>" + cssLine + "</style>";

            if (this.checkApplyToAllPages.Checked)
            {
                // Each page namespace is saved under the same key; a failure in one is swallowed
                // so the rest are still saved.
                foreach (Zalrivex.Skyline.EntityClasses.NamespaceEntity ns in NamespaceManager.GetPageNamespaces())
                {
                    try
                    {
                        LocalisationManager.SavePortalTranslation(PortalId, ns.Name, key, cssLine, "CSS", PreferenceHelper.GetUserLanguage());
                        updateLanguageHashTableValue(ns.Name, key, cssLine);
                    }
                    catch { }
                }
            }
            else
            {
                LocalisationManager.SavePortalTranslation(PortalId, _namespace, key, cssLine, "CSS", PreferenceHelper.GetUserLanguage());
                updateLanguageHashTableValue(_namespace, key, cssLine);
            }

            // The emitted script runs CloseOnReload when the page renders after the postback.
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        protected void cancelStyleButton_Click(object sender, EventArgs e)
        {
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        private void Translate()
        {
            StyleHeaderLabel.Text = Website.BackgroundColour;
            SelectColourLabel.Text = Website.SelectColourMessage;
            SelectColourDropDownLabel.Text = Website.SelectColour;
            CustomColourLabel.Text = Website.ApplyColour;
            applyToAllPagesLabel.Text = Website.ApplyToAllPages;
            cancelStyleButton.Text = Website.Cancel;
            ApplyStyleButton.Text = Website.Apply;
        }
    }
}
