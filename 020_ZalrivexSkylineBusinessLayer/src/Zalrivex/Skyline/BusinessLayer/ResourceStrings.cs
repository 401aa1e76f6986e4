using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Puts the translated texts (see LocalisationManager) on pages and into messages. A page's
    /// texts are stored under the page's class name as namespace and the control id as key.
    /// </summary>
    public partial class ResourceStrings
    {
        /// <summary>
        /// The value the page's language cache holds for a key without a text.
        /// </summary>
        private const string NoneSet = "#NONE-SET#";

        /// <summary>
        /// Gets a translated text, or the default value when there is none.
        /// </summary>
        public static string TranslateValue(Guid portalId, string nameSpace, string key, string culture, string subCulture, string type, string defaultValue)
        {
            string value;
            if (LocalisationManager.GetLocalisedValues(portalId, nameSpace, culture, subCulture).TryGetValue(key, out value) && !string.IsNullOrEmpty(value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// Gives the page's controls their translated texts. The texts come from the page's
        /// language cache ("page:control" keys), which is filled from the database the first time
        /// the page is shown in this language. Controls inside user controls are left to the user
        /// control.
        /// </summary>
        public static void TranslateControls(Guid portalId, ControlCollection controls, string pageName, string culture, string subCulture, Hashtable languages)
        {
            string loadedKey = pageName + ":" + NoneSet;
            if (languages[loadedKey] == null)
            {
                foreach (KeyValuePair<string, string> text in LocalisationManager.GetLocalisedValues(portalId, pageName, culture, subCulture))
                {
                    languages[pageName + ":" + text.Key] = text.Value;
                }
                languages[loadedKey] = NoneSet;
            }

            Translate(controls, pageName, languages);
        }

        private static void Translate(ControlCollection controls, string pageName, Hashtable languages)
        {
            foreach (Control control in controls)
            {
                if (!string.IsNullOrEmpty(control.ID))
                {
                    string value = languages[pageName + ":" + control.ID] as string;
                    if (value != null && value != NoneSet)
                        SetText(control, value);
                }

                if (control.HasControls() && !(control is UserControl))
                    Translate(control.Controls, pageName, languages);
            }
        }

        private static void SetText(Control control, string value)
        {
            if (control is Label)
                ((Label)control).Text = value;
            else if (control is Literal)
                ((Literal)control).Text = value;
            else if (control is HyperLink)
                ((HyperLink)control).Text = value;
            else if (control is ImageButton)
                ((ImageButton)control).AlternateText = value;
            else if (control is Button)
                ((Button)control).Text = value;
            else if (control is LinkButton)
                ((LinkButton)control).Text = value;
            else if (control is CheckBox)
                ((CheckBox)control).Text = value;
        }
    }
}
