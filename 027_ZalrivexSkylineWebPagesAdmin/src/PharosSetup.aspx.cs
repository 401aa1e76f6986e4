/*
 * Admin page for editing the Pharos settings stored per portal. Choosing a portal in
 * UxDropdownPortals loads its PharosDetails through ConfigurationManager.GetPharosLicense into the
 * form, or clears the form when nothing is found. The save button has two modes: if CheckBoxReset
 * is ticked it deletes the portal's settings; otherwise it validates the form, tests the settings
 * against the Pharos server, and only then saves them. On success either mode redirects to
 * ~/Admin/Default.aspx. The form controls are the only state, so ReadPharosSettings rebuilds the
 * object from them each time it is called.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Web.Controls;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.DatabaseLayer.HelperClasses;

    public partial class Admin_Pharos_PharosSetup : AdminBasePage, System.Web.SessionState.IRequiresSessionState {

        protected new ProfileCommon Profile {
            get {
                return (ProfileCommon)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }

        /// <summary>
        /// AllowHosts and AllowPortalAdmins are AdminBasePage members; they are set only after
        /// base.OnInit has returned.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        /// <summary>
        /// Copies a stored PharosDetails into the form, the reverse of ReadPharosSettings:
        /// UxTextBoxCodes holds CaptionConfirmationTitle, UxTextBoxCharge holds CaptionPersonal,
        /// and Caption1 to Caption3 hold the spare captions. PortalId, PortalName and ServerName
        /// have no form field; saving takes them again from the combo box and the machine name.
        /// </summary>
        private void PopulateDetails(PharosDetails license) {
            UxTextBoxUrl.Text = license.Url;
            UxTextBoxSiteCode.Text = license.SiteCode;
            UxTextBoxAuthBank.Text = license.AuthBank;
            UxTextBoxBillBank.Text = license.BillBank;
            UxTextBoxChargingModel.Text = license.ChargingModel;
            UxCheckBoxEnablePersonal.Checked = license.ShowPersonalAccount;
            UxCheckBoxEnableCostCentre.Checked = license.ShowCostCode;
            UxTextBoxCodes.Text = license.CaptionConfirmationTitle;
            UxTextBoxAvailableBalance.Text = license.CaptionBalance;
            UxTextBoxFunds.Text = license.CaptionFunds;
            UxTextBoxCaptionDropdown.Text = license.CaptionDropDown;
            UxTextBoxCaption1.Text = license.CaptionSpare1;
            UxTextBoxCaption2.Text = license.CaptionSpare2;
            UxTextBoxCaption3.Text = license.CaptionSpare3;
            UxTextBoxCharge.Text = license.CaptionPersonal;
        }
        /// <summary>
        /// Empties every field and unticks both charging options. Empty caption boxes then show
        /// their EmptyMessage hints, and ValidateSetting fills them with defaults on save.
        /// </summary>
        private void ClearDetails() {
            UxTextBoxUrl.Text = string.Empty;
            UxTextBoxSiteCode.Text = string.Empty;
            UxTextBoxAuthBank.Text = string.Empty;
            UxTextBoxBillBank.Text = string.Empty;
            UxTextBoxChargingModel.Text = string.Empty;
            UxCheckBoxEnablePersonal.Checked = false;
            UxCheckBoxEnableCostCentre.Checked = false;
            UxTextBoxCodes.Text = string.Empty;
            UxTextBoxAvailableBalance.Text = string.Empty;
            UxTextBoxFunds.Text = string.Empty;
            UxTextBoxCaptionDropdown.Text = string.Empty;
            UxTextBoxCaption1.Text = string.Empty;
            UxTextBoxCaption2.Text = string.Empty;
            UxTextBoxCaption3.Text = string.Empty;
            UxTextBoxCharge.Text = string.Empty;
        }
        /// <summary>
        /// Lists portals that have no expiry date or expire after the server's current local time,
        /// sorted by name. A portal that already has a Pharos row is shown in bold.
        /// </summary>
        private void CreateUi() {


            var efContext = GetEfContext();
            var portals = efContext.Portals.Where(p => p.ExpiryDate == null || p.ExpiryDate > DateTime.Now).OrderBy(p => p.PortalName);
            // pharoPortals stays an unexecuted query, so each Contains call in the loop below runs
            // its own database lookup for that portal id.
            var pharoPortals = efContext.Pharos.Select(ph => ph.PortalId);

            foreach(var p in portals) {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = p.PortalName;
                Guid portalId = p.PortalId;
                i.Value = portalId.ToString();
                if(pharoPortals.Contains(portalId)) {
                    i.Font.Bold = true;
                }
                UxDropdownPortals.Items.Add(i);
            }
            // With empty Text, no portal is preselected and SelectedValue stays empty until the
            // user picks one.
            UxDropdownPortals.EmptyMessage = "No portal selected";
            UxDropdownPortals.Text = string.Empty;
        }

        /// <summary>
        /// Sets fixed English label texts and EmptyMessage hints for the caption boxes. Most hints
        /// match the default captions that ValidateSetting writes into empty boxes.
        /// </summary>
        private void Translate() {
            UxLabelSettings.Text = "Settings";
            UxLabelCaptions.Text = "Captions";
            UxLabelPortal.Text = "Select Portal";
            UxLabelCodes.Text = "Select your Cost Centre codes";
            uxLabelUrl.Text = "Server URL";
            UxLabelAvailableBalance.Text = "Available Balance";

            UxLabelSiteCode.Text = "Site Code";
            UxLabelFunds.Text = "Insufficient funds available";
            UxLabelCostCode.Text = "Charge to Cost Code";
            UxLabelAuthBank.Text = "AuthBank";
            UxLabelBillBank.Text = "BillBank";
            UxLabelChargingModel.Text = "Charging Model";
            UxLabelPersonalAccount.Text = "Personal Account";
            UxLabelNoCostCode.Text = "No Code Code available";
            UxLabelChargePersonal.Text = "Charge to Personal Account";
            UxLabelChargePersonalOpt.Text = "Charge to Personal Account";
            UxLabelChargeCostCentreOpt.Text = "Charge to Cost Centre";
            UxLabelCostCodeError.Text = "Unable to find Cost Code";
            UxButtonSave.Text = "Save Settings";
            UxTextBoxCodes.EmptyMessage = "Select your Cost Centre codes";
            UxTextBoxFunds.EmptyMessage = "Insufficient funds available";
            UxTextBoxCaptionDropdown.EmptyMessage = "Charge to Cost Code";
            UxTextBoxCaption1.EmptyMessage = "Personal Account";
            UxTextBoxCaption2.EmptyMessage = "No Code Code available";
            UxTextBoxCharge.EmptyMessage = "Charge to Personal Account";
            UxTextBoxAvailableBalance.EmptyMessage = "Available Balance";
            UxTextBoxCaption3.EmptyMessage = "Unable to find Cost Code";
        }
        /// <summary>
        /// CheckBoxReset only becomes visible when the selection handler has found stored settings,
        /// so the delete branch normally runs with a portal already chosen.
        /// </summary>
        protected void UxButtonSave_Click(object sender, EventArgs e) {
            if(CheckBoxReset.Checked) {
                //Delete Current Settings
                Guid portalId = new Guid(UxDropdownPortals.SelectedValue);
                bool deleted = ConfigurationManager.DeletePharosSettings(portalId, GetEfContext());
                if(deleted) {
                    Response.Redirect("~/Admin/Default.aspx");
                } else {
                    UxLabelMessage.Text = "There was a problem deleting these settings";
                }
            } else {
                //Save Settings
                bool good = ValidateSetting();
                if(!good) return;
                UxLabelError.Text = string.Empty;
                UxLabelMessage.Text = string.Empty;
                try {
                    // Tests the settings against the server and appends the returned text after
                    // the HTML break in the label. Any exception stops the save with its message
                    // shown, so nothing is stored for settings that fail this check.
                    UxLabelMessage.Text = "Connected to Pharos<br />" +  Melnotec.zalriVex.Skyline.Pharos.PortalPedi.CheckPharosSettings(ReadPharosSettings());
                } catch(Exception ex) {
                    UxLabelError.Text = ex.Message;
                    return;
                }
                UxLabelError.Text = string.Empty;
                // Reads the form again to get a fresh object with the same values that were passed
                // to the check.
                PharosDetails license = ReadPharosSettings();
                // Response.Redirect(string) ends the response, so code after a successful redirect
                // does not run.
                bool saved = ConfigurationManager.SavePharosLicense(license, GetEfContext());
                if(saved) {
                    Response.Redirect("~/Admin/Default.aspx");
                } else {
                    UxLabelMessage.Text = string.Empty;
                    UxLabelError.Visible = true;
                    UxLabelError.Text = "There was a problem saving these settings";
                }
            }
        }
        /// <summary>
        /// Hides every required-field marker first, so only the marker of the first failing check
        /// shows. The checks run in order: portal, URL present, URL prefix, URL parse, site code,
        /// AuthBank, BillBank, charging model, then at least one charging option. Only text exactly
        /// equal to string.Empty counts as missing; a value of spaces passes.
        /// </summary>
        private bool ValidateSetting() {
            UxLabelError.Text = string.Empty;
            UxTextBoxUrlReq.Visible = false;
            UxTextBoxSiteCodeReq.Visible = false;
            UxTextBoxAuthBankReq.Visible = false;
            UxTextBoxBillBankReq.Visible = false;
            UxTextBoxChargingModelReq.Visible = false;
            UxCheckBoxEnableCostCentreReq.Visible = false;
            UxCheckBoxEnablePersonalReq.Visible = false;
            string lic = UxDropdownPortals.SelectedValue;

            if(string.IsNullOrEmpty(lic)) {
                UxLabelError.Text = "No portal asigned";
                return false;
            }
            if(UxTextBoxUrl.Text == string.Empty) {
                UxTextBoxUrlReq.Visible = true;
                UxLabelError.Text = "The server URL missing";
                return false;
            }
            if(!UxTextBoxUrl.Text.StartsWith("http://") && !UxTextBoxUrl.Text.StartsWith("https://")) {
                UxLabelError.Text = "The server URL must start with http:// or https://";
                return false;
            }
            if(!ValidUrl(UxTextBoxUrl.Text)) {
                UxLabelError.Text = "The server URL is not valid";
                return false;
            }
            if(UxTextBoxSiteCode.Text == string.Empty) {
                UxTextBoxSiteCodeReq.Visible = true;
                UxLabelError.Text = "Site Code missing";
                return false;
            }
            if(UxTextBoxAuthBank.Text == string.Empty) {
                UxTextBoxAuthBankReq.Visible = true;
                UxLabelError.Text = "AuthBank missing";
                return false;
            }
            if(UxTextBoxBillBank.Text == string.Empty) {
                UxTextBoxBillBankReq.Visible = true;
                UxLabelError.Text = "BillBank missing";
                return false;
            }
            if(UxTextBoxChargingModel.Text == string.Empty) {
                UxTextBoxChargingModelReq.Visible = true;
                UxLabelError.Text = "Charging Model missing";
                return false;
            }
            // Both charging-option markers are shown together because either option alone
            // satisfies the rule.
            if(!UxCheckBoxEnablePersonal.Checked && !UxCheckBoxEnableCostCentre.Checked) {
                UxCheckBoxEnableCostCentreReq.Visible = true;
                UxCheckBoxEnablePersonalReq.Visible = true;
                UxLabelError.Text = "Please select at least one charging option";
                return false;
            }
            // From here on the checks no longer fail. Empty captions get default text written back
            // into the controls, so the defaults are saved and shown after the postback.
            if(UxTextBoxCodes.Text == string.Empty) {
                UxTextBoxCodes.Text = "Select your Cost Centre codes";
            }
            if(UxTextBoxFunds.Text == string.Empty) {
                UxTextBoxFunds.Text = "Insufficient funds available";
            }
            if(UxTextBoxCaptionDropdown.Text == string.Empty) {
                UxTextBoxCaptionDropdown.Text = "Charge to Cost Code";
            }
            if(UxTextBoxCaption1.Text == string.Empty) {
                UxTextBoxCaption1.Text = "Personal Account";
            }
            if(UxTextBoxCaption2.Text == string.Empty) {
                UxTextBoxCaption2.Text = "No Code Code available";
            }
            if(UxTextBoxCaption3.Text == string.Empty) {
                UxTextBoxCaption3.Text = "Unable to find Cost Code";
            }
            if(UxTextBoxCharge.Text == string.Empty) {
                UxTextBoxCharge.Text = "Charge to personal account";
            }
            if(UxTextBoxAvailableBalance.Text == string.Empty) {
                UxTextBoxAvailableBalance.Text = "Available Balance";
            }


            return true;
        }
        /// <summary>
        /// Builds the settings object from the form. PortalId parses SelectedValue as a Guid, so a
        /// portal must be selected. ServerName is the name of the machine handling this request.
        /// </summary>
        private PharosDetails ReadPharosSettings() {
            PharosDetails license = new PharosDetails();
            license.PortalId = new Guid(UxDropdownPortals.SelectedValue);
            license.PortalName = UxDropdownPortals.SelectedItem.Text;
            license.Url = UxTextBoxUrl.Text;
            license.SiteCode = UxTextBoxSiteCode.Text;
            license.AuthBank = UxTextBoxAuthBank.Text;
            license.BillBank = UxTextBoxBillBank.Text;
            license.ChargingModel = UxTextBoxChargingModel.Text;
            license.ServerName = System.Environment.MachineName;
            license.ShowPersonalAccount = UxCheckBoxEnablePersonal.Checked;
            license.ShowCostCode = UxCheckBoxEnableCostCentre.Checked;
            license.CaptionConfirmationTitle = UxTextBoxCodes.Text;
            license.CaptionBalance = UxTextBoxAvailableBalance.Text;
            license.CaptionFunds = UxTextBoxFunds.Text;
            license.CaptionPersonal = UxTextBoxCharge.Text;
            license.CaptionDropDown = UxTextBoxCaptionDropdown.Text;
            license.CaptionSpare1 = UxTextBoxCaption1.Text;
            license.CaptionSpare2 = UxTextBoxCaption2.Text;
            license.CaptionSpare3 = UxTextBoxCaption3.Text;
            return license;
        }

        /// <summary>
        /// Accepts only an absolute URI whose scheme parses as http or https. Uri.Scheme is
        /// lowercase, so letter case in the scheme does not matter here.
        /// </summary>
        private bool ValidUrl(string url) {
            Uri uriResult;
            return Uri.TryCreate(url, UriKind.Absolute, out uriResult)
                           && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Resets the messages and the delete mode first, so switching portals never keeps a ticked
        /// reset box from the previous portal. The reset box is shown again only when stored
        /// settings are found.
        /// </summary>
        protected void UxDropdownPortals_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e) {
            UxLabelError.Text = string.Empty;
            UxLabelMessage.Text = string.Empty;
            CheckBoxReset.Visible = false;
            CheckBoxReset.Checked = false;
            UxButtonSave.Text = "Save Settings";
            //Load values from database
            try {
                // A Guid parse error or a failed lookup is swallowed by the empty catch. Either
                // case falls through to ClearDetails, the same as a portal with no settings.
                Guid portalId = new Guid(UxDropdownPortals.SelectedValue);
                PharosDetails license = ConfigurationManager.GetPharosLicense(portalId, GetEfContext());
                if(license != null) {
                    
                    PopulateDetails(license);
                    CheckBoxReset.Visible = true;
                    return;
                }
            } catch(Exception) {
            }
            ClearDetails();
        }

        /// <summary>
        /// Ticking the box shows a browser alert through RadAjaxPanel1 and relabels the button, and
        /// the next save click then deletes the settings. Unticking restores the normal save mode.
        /// </summary>
        protected void CheckBoxReset_CheckedChanged(object sender, EventArgs e) {
            if(CheckBoxReset.Checked) {
                const string confirmAlert = @"Warning: The settings for this portal will be deleted when you click on the Clear Settings button";
                RadAjaxPanel1.Alert(confirmAlert);
                UxLabelError.Text = "The settings for this portal will be deleted";
                UxButtonSave.Text = "Clear Settings";
            } else {
                UxLabelError.Text = string.Empty;
                UxButtonSave.Text = "Save Settings";
            }
        }
    }
}
