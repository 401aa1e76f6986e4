/*
 * Licensing page that explains why a license check failed and shows the stored license beside the
 * values read from this machine. It also offers two ways to install a license. Entering a serial
 * number builds, encrypts and saves an initial license file at once, then reloads the page as not
 * activated. Uploading a file puts it in ~/Temp/License; the reset button then copies it over the
 * license in ProgramData and restarts the application. Global.isLicensed is shared state: the
 * first load clears it and sets it again only from a stored license that validates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using LicenseHelper;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class LicensingLicense : BasePage
    {
        public bool _IsLicenseActivated = true;

        /// <summary>
        /// The redirect, reason message and license details run only on the first GET; createui
        /// runs on every request, postbacks included.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // The handler is attached on every request, because the page object and its event
            // subscriptions are rebuilt for each request.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            if (!Page.IsPostBack)
            {
                // Selecting the whole license text on focus makes the long string easy to copy.
                tbLicense.Attributes.Add("onfocus", "this.select()");
                // A licensed user who is neither host nor admin is sent to the home page; hosts,
                // admins and anyone while unlicensed stay on this page.
                if (Global.isLicensed && (!Global.IsHost() && !Global.IsAdmin()))
                {
                    Response.Redirect("~/Default.aspx");
                }
                else
                {
                    // Cleared first, so the flag ends up true only if a stored license is found
                    // and validates further down.
                    Global.isLicensed = false;

                    tbLicense.ReadOnly = true;

                    // Translate the labels
                    translateui();

                    // Check if the form has been accessed with a reason for the license failure.
                    string reason = Request.QueryString["reason"];
                    // Only a non-empty reason shows the danger panel; with no reason the switch
                    // still runs and ends in the default branch.
                    if (!string.IsNullOrEmpty(reason))
                    {
                        UxMessageDanger.Visible = true;
                    }

                    // Codes "0" and "-1" share one message; any other text falls through to
                    // default.
                    switch (reason)
                    {
                        case "0":
                            uxLabelReason.Text = Translations.Website.LicenseFileDoesntExist;
                            break;
                        case "-1":
                            uxLabelReason.Text = Translations.Website.LicenseFileDoesntExist;
                           
                            break;
                        case "-2":
                            uxLabelReason.Text = Translations.Website.LicenseNumberEmpty;
                            break;
                        case "-3":
                            uxLabelReason.Text = Translations.Website.LicenseNotValid;
                            break;
                        case "-4":
                            uxLabelReason.Text = Translations.Website.LicenseActivationDate;
                            break;
                        case "-5":
                            uxLabelReason.Text = Translations.Website.LicenseNotActivated;
                            break;
                        case "-6":
                            uxLabelReason.Text = Translations.Website.LicenseIpError;
                            // For an IP error the licensed IP label is also coloured red, so the
                            // mismatch stands out against the machine's addresses.
                            IPaddressLic.ForeColor = System.Drawing.Color.Red;
                            break;
                        case "-7":
                            // Builds the same ProgramData directory that btnSerial_Click and
                            // UxButtonReload_Click write Skyline.lic into.
                            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "zalriVex Direct Ltd\\Skyline\\Website");
                            uxLabelReason.Text = "Unable to save the license file. Please check the permissions on the directory " + path;
                            break;
                        default:
                            // The reason comes straight from the query string, so it is
                            // HTML-encoded; for example "<b>" is shown as literal text, not
                            // markup.
                            uxLabelReason.Text = HttpUtility.HtmlEncode(reason);
                            break;
                    }

                    // The context is disposed at the end of the block; the portal license record
                    // is looked up by this machine's name.
                    using (var ctx = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                    {
                        var licence = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(ctx, Environment.MachineName);
                        LicenseDetails license = null;

                        // With no record, license stays null: the licensed-value labels and IP
                        // list stay empty and Global.isLicensed stays false.
                        if (licence != null)
                        {
                            license = LicenseHelper.License.GetLicense(licence);
                            tbLicense.Text = licence.License;
                        }

                        // The current machine's values fill the *Val labels, which sit beside the
                        // *Lic labels filled from the license further down.
                        var mc = LicenseHelper.License.GetMachineDetails();

                        // An exception here leaves the label that failed and every label after it
                        // empty, but the page still loads.
                        try
                        {
                            DriveIdVal.Text = mc.DriveId;
                            MachineNameVal.Text = mc.MachineName;
                            CpuIdVal.Text = mc.CpuId;
                            MacAddressVal.Text = mc.MacAddress;
                            // The format matches the one stored in btnSerial_Click, so the two
                            // values can be compared by eye; hh is a 12-hour clock with no AM/PM,
                            // so 14:05 shows as "02:05:00".
                            WindowsInstallDateVal.Text = mc.WindowsInstallDate.ToString("yyyy-MM-dd hh:mm:ss");
                            WindowsVersionVal.Text = mc.WindowsVersion;
                            OStypeVal.Text = mc.OStype.ToString();
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        if (license != null)
                        {
                            // "D" is the long date pattern of the current culture.
                            UxLabelSubscritionExpriryDate.Text = license.ExpiryDate.ToString("D");
                            SerialNumberLic.Text = license.SerialNumber;
                            DriveIdLic.Text = license.DriveId;
                            MachineNameLic.Text = license.MachineName;
                            CpuIdLic.Text = license.CpuId;
                            MacAddressLic.Text = license.MacAddress;
                            WindowsInstallDateLic.Text = license.WindowsInstallDate;
                            WindowsVersionLic.Text = license.WindowsVersion;
                            OStypeLic.Text = license.LicenseType.ToString();
                            ActivatedLic.Text = license.Activated.ToString();
                            ActivationDateLic.Text = license.ActivationDate.ToString();
                            InstallDateLic.Text = license.InstallDate.ToString();
                            LastLoginDateLic.Text = license.LastLoginDate.ToString();
                            PrintStationsLic.Text = license.PrintStations.ToString();
                            PortalsLic.Text = license.Portals.ToString();
                            // These four labels are always set blank, whatever the license holds.
                            TemplateManagerLic.Text = "";
                            ProductManagerLic.Text = "";
                            PricingLic.Text = license.Pricing.ToString();
                            CreditCardsLic.Text = "";
                            ChiliPublisherLic.Text = license.ChiliPublisher.ToString();
                            IPaddressLic.Text = license.IpAddress;
                            PharosLic.Text = "";
                            PullPrintLic.Text = license.PullPrint.ToString();
                            IgnoreHardwareLic.Text = license.IgnoreHardware.ToString();
                            ColourAnalysisLic.Text = license.ColourAnalysis.ToString();
                            StripeLic.Text = license.Stripe.ToString();
                            WpmLic.Text = license.Wpm.ToString();

                            // Get the IP addresses of the machine and display all but the link-local ones.
                            var ipaddresses = new List<string>();
                            ipaddresses = LicenseHelper.License.GetServerIpAddresses();
                            foreach (var ip in ipaddresses)
                            {
                                // The test is a substring match, so any address containing
                                // "169.254" is left out of the list.
                                if (!ip.Contains("169.254"))
                                    UxRadListBoxIPAddresses.Items.Add(new RadListBoxItem(ip));
                            }

                            // Global.isLicensed becomes true again only through this call.
                            Global.isLicensed = LicenseHelper.License.ValidateLicense(license);
                        }
                    }
                }
            }

            // Allow the user to enter the serial number then validate it.
            createui();
        }

        public void translateui()
        {
            // These labels take their text from the translation resources for the current
            // language.
            btnSerial.Text = Translations.Website.Validate;
            lbEnterSerial.Text = Translations.Website.SerialNumber;
            lblBrowsetext.Text = Translations.Website.BrowseText;
            UxLabelReload.Text = Translations.Website.ResetSkyline;
            UxButtonReload.Text = Translations.Website.Reset;
        }

        /// <summary>
        /// With no license file, only the serial entry controls are shown. Otherwise they are
        /// hidden, the textbox shows the file's content, and lbLic reports activation from
        /// Global.LicenseActivated.
        /// </summary>
        public void createui()
        {
            if (!LicenseHelper.License.DoesLicenseFileExist())
            {
                lbEnterSerial.Visible = true;
                tbSerial.Visible = true;
                btnSerial.Visible = true;
            }
            else
            {
                lbEnterSerial.Visible = false;
                tbSerial.Visible = false;
                btnSerial.Visible = false;

                tbLicense.Text = LicenseHelper.License.ReadAppDataLicense();
                tbLicense.ReadOnly = true;

                if (!Global.LicenseActivated)
                {
                    // The not-activated message has Global.LicensePath formatted into it.
                    lbLic.Text = string.Format(Translations.Website.NotLicenseActivated, Global.LicensePath);
                }
                else
                {
                    lbLic.Text = Translations.Website.LicenseActivated;
                }
            }
        }

        /// <summary>
        /// Normalises the serial and validates it. On success it builds an initial license from
        /// this machine's details and a fixed feature set, encrypts it and saves it to ProgramData,
        /// then reloads the page with reason -5.
        /// </summary>
        protected void btnSerial_Click(object sender, EventArgs e)
        {
            var valid = (LicenseHelper.License.ValidateSerial(tbSerial.Text.ToUpper().Trim()));

            if (!valid)
            {
                lbInvaidSerial.Text = Translations.Website.InvalidSerialNumbers;
                lbInvaidSerial.Visible = true;
            }
            else
            {
                lbInvaidSerial.Visible = false;

                // Create and save the license file.

                var mc = LicenseHelper.License.GetMachineDetails();

                LicenseHelper.LicenseDetails details = new LicenseHelper.LicenseDetails();
                details.MachineName = mc.MachineName;
                details.MacAddress = mc.MacAddress;
                details.WindowsVersion = mc.WindowsVersion;
                // Uses the same format string as the display on the load path.
                details.WindowsInstallDate = mc.WindowsInstallDate.ToString("yyyy-MM-dd hh:mm:ss");
                details.CpuId = mc.CpuId;
                details.DriveId = mc.DriveId;
                details.Activated = false;
                details.AdditionalFields = false;
                details.CreditCards = true;
                details.Pricing = true;
                details.ProductManager = true;
                details.TemplateManager = true;
                details.TrialMode = false;
                details.Portals = 1;
                details.PrintStations = 1;
                details.TrialDays = 30;
                // DateTime.MinValue stands for dates that have not been set yet in an unactivated
                // license.
                details.ActivationDate = DateTime.MinValue;
                details.ExpiryDate = DateTime.MinValue;
                details.LastLoginDate = DateTime.Now;
                details.LastLoginDate = DateTime.MinValue;
                details.LicenseType = LicenseHelper.LicenseType.Standard;
                details.SerialNumber = tbSerial.Text.ToUpper().Trim();

                tbLicense.Text = LicenseHelper.License.ReadAppDataLicense();

                var script = LicenseHelper.License.GenerateInitialLicense(details);
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"zalriVex Direct Ltd\Skyline\Website\Skyline.lic");
                // If the encrypted license cannot be saved, an error is shown and the method
                // returns before the redirect.
                var result = LicenseHelper.License.SaveLicenseFile(path, LicenseHelper.Encryption.Encrypt(script));

                if (!result)
                {
                    lbInvaidSerial.Text = "Error saving license files.";
                    lbInvaidSerial.Visible = true;
                    return;
                }

                lbLic.Text = string.Format(Translations.Website.NotLicenseActivated, Global.LicensePath);
                lbInvaidSerial.Visible = false;

                // Reason -5 makes the reloaded page show the not-activated message; the redirect
                // also ends this request.
                Response.Redirect("~/Licensing/License.aspx?reason=-5");
            }
        }

        /// <summary>
        /// Moves an uploaded license from ~/Temp/License into ProgramData, then restarts the
        /// application so the new file is read. Without an uploaded file it only restarts.
        /// </summary>
        protected void UxButtonReload_Click(object sender, EventArgs e)
        {
            var sourcePath = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License");
            // Check if the license file exists in the Temp License folder, if so clobber the License file in ProgramData.
            if (Directory.Exists(sourcePath))
            {
                var srcFile = Path.Combine(sourcePath, "Skyline.lic");

                if (File.Exists(srcFile))
                {
                    var lic_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"zalriVex Direct Ltd\Skyline\Website\Skyline.lic");
                    // Overwrites any existing license; the temp copy is then deleted, so a second
                    // reset does not copy it again.
                    File.Copy(srcFile, lic_path, true);
                    File.Delete(srcFile);
                }
            }

            // Unloading the app domain restarts the application, which resets static state such as
            // Global.isLicensed before the next request.
            HttpRuntime.UnloadAppDomain();

            Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// Saves an uploaded license into ~/Temp/License for UxButtonReload_Click to pick up,
        /// creating the folder if needed, and tells the user to press reset.
        /// </summary>
        protected void Upload_FileUploaded(object sender, FileUploadedEventArgs e)
        {
            // Check that the folder exists for license holding.
            var dest_dir = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License");
            if (!Directory.Exists(dest_dir))
            {
                System.IO.Directory.CreateDirectory(dest_dir);
            }

            string fileName = e.File.FileName;
            // The name check ignores case, so "SKYLINE.LIC" is accepted but "skyline(1).lic" is
            // rejected with a warning.
            if (fileName.ToLower() != "skyline.lic")
            {
                pnlSerial.Alert("The Skyline license file name is not correct");
                lbInvalidFile.Text = "The Skyline license file name is not correct";
                WarningLabel.Visible = true;
                return;
            }

            string savePath = Path.Combine(dest_dir, e.File.GetName());
            // Saving with overwrite lets a later upload replace an earlier one that was not yet
            // applied.
            e.File.SaveAs(savePath, true);

            lbInvalidFile.Text = "Click on the \"Reset Skyline website\" button to load the new license";
            WarningLabel.Visible = true;
        }
    }
}
