/*
 * Shows a licence error message for the error type named in the "id" query string, parsing it into
 * a LicenceErrorType and writing matching text to errorMessageLabel.
 */
#pragma warning disable 1591

using System;
using Zalrivex.Skyline.Library.Licencing.Exceptions;


public partial class LicenceError {

    protected void Page_Load(object sender, EventArgs e) {
        // With no id parameter, the label keeps whatever text the page markup gives it.
        if (Request.QueryString["id"] != null)
        {
            // The true flag makes parsing ignore case, so id=trialexpired selects TrialExpired; a
            // name outside the enum makes Enum.Parse throw.
            var licenceErrorType = (LicenceErrorType) Enum.Parse(typeof(LicenceErrorType), Request.QueryString["id"], true);
            // Any enum value without a case here leaves the label text unchanged.
            switch (licenceErrorType)
            {
                case LicenceErrorType.NoSerial:
                    errorMessageLabel.Text = "You do not have any valid serial numbers";
                    break;
                case LicenceErrorType.NoKey:
                    errorMessageLabel.Text = "Please restart your browser";
                    break;
                case LicenceErrorType.TooManySerials:
                    errorMessageLabel.Text = "You have too many serial numbers. Make sure you do not have a trial and a full version serial number.";
                    break;
                case LicenceErrorType.TrialExpired:
                    // Label renders Text without encoding, so the anchor markup in this message
                    // appears as a link.
                    errorMessageLabel.Text = "Your trial period has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to purchase a full version.";
                    break;
                case LicenceErrorType.OperatingSystemNotLicenced:
                    errorMessageLabel.Text = "You are not licenced to run Skyline on the current Operating System.";
                    break;
                case LicenceErrorType.LicenceExpired:
                    errorMessageLabel.Text = "Your Skyline subscription has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to renew.";
                    break;
                case LicenceErrorType.DependenciesMissing:
                    errorMessageLabel.Text = "There has been an error with the licencing.";
                    break;
            }
        }
    }
}

#pragma warning restore 1591
