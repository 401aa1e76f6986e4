namespace Zalrivex.Skyline.Web.Pages {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.BusinessLayer;
    using App_Code;
    
    
    public partial class ColumnCSSEditor : BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// StyleHeaderLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label StyleHeaderLabel;
        
        /// <summary>
        /// HideLeftColumnLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label HideLeftColumnLabel;
        
        /// <summary>
        /// HideLeftColumnCheckBox control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox HideLeftColumnCheckBox;
        
        /// <summary>
        /// HideRightColumnLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label HideRightColumnLabel;
        
        /// <summary>
        /// HideRightColumnCheckBox control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox HideRightColumnCheckBox;
        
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
        /// Namespace name from the integer "namespace" query value, resolved on every request.
        /// </summary>
        protected string _namespace;

        /// <summary>
        /// Localisation key that the column rules are saved under.
        /// </summary>
        protected string key;

        protected override void Page_Load(object sender, EventArgs e) {
            base.Page_Load(sender, e);

            Translate();

            // int.Parse throws when "namespace" is missing or not an integer.
            _namespace = NamespaceManager.GetNamespaceName((int.Parse(Request.QueryString["namespace"])));
            key = Request.QueryString["key"];

            // Checkboxes are set from stored data only on first load, so the posted check states
            // stand on postback.
            if (!IsPostBack) {
                LoadCurrentValues();
            }
        }

        private void Translate() {
            StyleHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.ColumnChooser;
            HideLeftColumnLabel.Text = Zalrivex.Skyline.Translations.Website.HideLeftColumn;
            HideRightColumnLabel.Text = Zalrivex.Skyline.Translations.Website.HideRightColumn;
            cancelStyleButton.Text = Zalrivex.Skyline.Translations.Website.Cancel;
            ApplyStyleButton.Text = Zalrivex.Skyline.Translations.Website.Apply;
        }

        protected void LoadCurrentValues() {
            var language = System.Globalization.CultureInfo.GetCultureInfo(PreferenceHelper.GetUserLanguage());
            var currentValue = getLanguageValueFromHashTable(_namespace, key);

            // "#NONE-SET#" means nothing is cached, so the text for the user's language comes from
            // LocalisationManager.
            var localisedValue = currentValue != "#NONE-SET#" ? currentValue : LocalisationManager.GetLocalisedValue(PortalId, language.TwoLetterISOLanguageName, language.Name, _namespace, key);

            // Detection is an exact substring match on the rules this page writes. Changing
            // HideLeftString or HideRightString stops earlier saved values from ticking the boxes.
            if (localisedValue.Contains(HideLeftString())) {
                HideLeftColumnCheckBox.Checked = true;
            }

            if (localisedValue.Contains(HideRightString())) {
                HideRightColumnCheckBox.Checked = true;
            }
        }

        protected void cancelButton_Click(object sender, EventArgs e) {
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        /// <summary>
        /// Both boxes checked gives
        /// "#rightbar{display:none;}#leftbar{display:none;}#centerbar{width:980px;}". One box
        /// checked adds the 780px width instead. With neither checked, an empty style element is
        /// still saved and replaces the previous value.
        /// </summary>
        protected void ApplyButton_Click(object sender, EventArgs e) {
            string styleCss = string.Empty;

            if (HideRightColumnCheckBox.Checked) {
                styleCss += HideRightString();
            }

            if (HideLeftColumnCheckBox.Checked) {
                styleCss += HideLeftString();
            }

            if (HideRightColumnCheckBox.Checked && HideLeftColumnCheckBox.Checked) {
                styleCss += BodyWithNoColumns();
            } else if (HideRightColumnCheckBox.Checked || HideLeftColumnCheckBox.Checked) {
                styleCss += BodyWithOneColumn();
            }

            styleCss = "<style  type='text/css'>" + styleCss + "</style>";

            // Saves first and then refreshes the cache, so later loads read the new value without
            // a lookup.
            LocalisationManager.SavePortalTranslation(PortalId, _namespace, key, styleCss, "CSS", PreferenceHelper.GetUserLanguage());
            updateLanguageHashTableValue(_namespace, key, styleCss);

            // The returned page runs the client-side CloseOnReload function.
            injectScriptLabel.Text = "<script>CloseOnReload();</script>";
        }

        /// <summary>
        /// Each rule string is both written by ApplyButton_Click and searched for by
        /// LoadCurrentValues, so the two must stay identical.
        /// </summary>
        private string HideLeftString() {
            return "#leftbar{display:none;}";
        }

        private string HideRightString() {
            return "#rightbar{display:none;}";
        }

        /// <summary>
        /// The centre column gets 780px with one side column hidden and 980px with both hidden.
        /// </summary>
        private string BodyWithOneColumn() {
            return "#centerbar{width:780px;}";

        }

        private string BodyWithNoColumns() {
            return "#centerbar{width:980px;}";

        }
    }
}
