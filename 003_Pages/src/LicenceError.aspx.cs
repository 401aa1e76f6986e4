/*
 * Shows a licensing error message chosen from the "id" query value, which is parsed into a
 * LicenceErrorType. Each recognised value sets errorMessageLabel to fixed text, and the other
 * values leave the label as the markup defines it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Library.Licencing;
using Zalrivex.Skyline.Library.Licencing.Exceptions;
using Zalrivex.Skyline.Library.Utilities;
using App_Code.BusinessLayer;
using Zalrivex.Skyline.Translations;

public partial class LicenceError : System.Web.UI.Page
{
    #region Event handlers

    /// <summary>
    /// Event handler for the Page Load Event.
    /// </summary>
    /// <param name="sender">The source of the event</param>
    /// <param name="e">An EventArgs that contains the event data</param>
    protected void Page_Load(object sender, EventArgs e)
    {
            // With no id at all, the label keeps its markup text.
            if (Request.QueryString["id"] != null)
            {
                // The parse ignores case, so "trialexpired" matches TrialExpired. An unknown name
                // throws, while a numeric string such as "99" parses to a value that none of the
                // branches match.
                LicenceErrorType lt = (LicenceErrorType) Enum.Parse(typeof(LicenceErrorType), Request.QueryString["id"],true);
                if (lt == LicenceErrorType.NoValidSerialNumbers)
                {
                    errorMessageLabel.Text = "You do not have any valid serial numbers";
                }
                // The NoValidSerialNumbers check stands apart from this chain, but each value
                // still sets at most one message.
                if (lt == LicenceErrorType.NotLicensed)
                {
                    errorMessageLabel.Text = "Please restart your browser";
                }
                else if (lt == LicenceErrorType.TooManySerialNumbers)
                {
                    errorMessageLabel.Text = "You have too many serial numbers. Make sure you do not have a trial and a full version serial number.";
                }
                else if (lt == LicenceErrorType.TrialExpired)
                {
                    // Label renders its Text without encoding, so the anchor shows as a working
                    // mail link.
                    errorMessageLabel.Text = "Your trial period has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to purchase a full version.";
                }
                else if (lt == LicenceErrorType.InvalidOperatingSystem)
                {
                    errorMessageLabel.Text = "You are not licenced to run Skyline on the current Operating System.";
                }
                else if (lt == LicenceErrorType.SubscriptionExpired)
                {
                    errorMessageLabel.Text = "Your Skyline subscription has expired. Please contact <a href='mailto:sales@vendor.example'>sales@vendor.example</a> to renew.";
                }
                else if (lt == LicenceErrorType.General)
                {
                    errorMessageLabel.Text = "There has been an error with the licencing.";
                }
            }
         
    }

    #endregion
}
