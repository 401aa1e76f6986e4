/*
 * Shows a licence error message chosen by the "id" query string value. Page_Load parses that value
 * into a LicenceErrorType and writes the matching text into errorMessageLabel; a value with no
 * matching branch leaves the label as the markup defines it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.Library.Licencing.Exceptions;

public partial class LicenceError : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an id the label keeps its markup text.
        if (Request.QueryString["id"] != null)
        {
            // The parse ignores case, so "nOsErIaLsFoUnD" matches NoSerialsFound; a name outside
            // the enum makes Enum.Parse throw before any text is set.
            LicenceErrorType errorType = (LicenceErrorType)Enum.Parse(typeof(LicenceErrorType), Request.QueryString["id"], true);

            if (errorType == LicenceErrorType.NoSerialsFound)
            {
                errorMessageLabel.Text = "You do not have any valid serial numbers";
            }
            else if (errorType == LicenceErrorType.CouldNotReadSerialNumberFile)
            {
                errorMessageLabel.Text = "Please restart your browser";
            }
            else if (errorType == LicenceErrorType.MultipleLicencesFound)
            {
                errorMessageLabel.Text = "You have too many serial numbers. Make sure you do not have a trial and a full version serial number.";
            }
            else if (errorType == LicenceErrorType.TrialEndDateNotValid)
            {
                // The text holds an HTML link, and Label.Text renders it as markup without
                // encoding.
                errorMessageLabel.Text = "Your trial period has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to purchase a full version.";
            }
            else if (errorType == LicenceErrorType.OperatingSystemIsNotLicensedToRun)
            {
                errorMessageLabel.Text = "You are not licenced to run Skyline on the current Operating System.";
            }
            else if (errorType == LicenceErrorType.SubscriptionEndDateNotValid)
            {
                errorMessageLabel.Text = "Your Skyline subscription has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to renew.";
            }
            else if (errorType == LicenceErrorType.AnErrorHasOccured)
            {
                errorMessageLabel.Text = "There has been an error with the licencing.";
            }
        }
    }
}
