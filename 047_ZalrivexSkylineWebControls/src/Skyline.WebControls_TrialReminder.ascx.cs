/*
 * Reads the licence and fills the msg label with a trial-active or trial-expired text. The label
 * is cleared when there is no licence, the licence is not in trial mode, or it has no last-login
 * date. Page_Load calls refresh on every request. refresh may write the licence back to disk,
 * encrypted, when it fills in the install date or moves the last-login date.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;

using LicenseHelper;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// Shows whether the trial licence is still active or has expired
    /// </summary>
    public class TrialReminder : ControlBase
    {
        #region Private

        protected Label msg;

        #endregion Private

        #region Control

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            refresh();
        }

        public void refresh() {
            var licenseDetails = LicenseHelper.License.GetLicense();
            if (licenseDetails != null) {
                if (licenseDetails.TrialMode) {
                    msg.Visible = true;
                    if (licenseDetails.LastLoginDate!=DateTime.MinValue) {
                        // A trial with no recorded install date starts counting now, and the
                        // licence is saved so later requests see the same install date.
                        if (licenseDetails.InstallDate == DateTime.MinValue) {
                            licenseDetails.InstallDate = DateTime.Now;
                            var licensexml =LicenseHelper.License.GetLicenseXmlString(licenseDetails);
                            LicenseHelper.License.SaveLicenseFile(LicenseHelper.Encryption.Encrypt(licensexml));
                        }
                        // Counts whole days from install to last login. With TrialDays 30, last
                        // login 12 days after install is active, and 30 days after install is
                        // expired.
                        var diff = licenseDetails.LastLoginDate.Subtract(licenseDetails.InstallDate);
                        if (diff.Days >= licenseDetails.TrialDays) {
                            msg.Text = Website.TrialExpired;
                        } else if (diff.Days < 0) {
                            licenseDetails.LastLoginDate = licenseDetails.InstallDate.AddDays(licenseDetails.TrialDays + 1);
                            var licensexml = LicenseHelper.License.GetLicenseXmlString(licenseDetails);
                            LicenseHelper.License.SaveLicenseFile(LicenseHelper.Encryption.Encrypt(licensexml));
                            msg.Text = Website.TrialExpired;
                        }
                        else {
                            msg.Text = Website.TrialActive;
                        }

                    } else {
                        msg.Text = string.Empty;
                    }
                } else {
                    msg.Text = string.Empty;
                }
            } else {
                msg.Text = string.Empty;
            }
        }

        #endregion Control
    }
}
