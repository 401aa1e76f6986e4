/*
 * Drives the license page: it shows subscription and portal expiry dates, the reason passed in the
 * query string, this server's hardware details, and the stored license fields beside them.
 * Page_Load fills all of this on the first request only, while createui runs on every request to
 * pick between the serial-entry controls and the license text. The license state lives in the
 * shared Global.isLicensed flag. Page_Load clears that flag and then sets it from validating the
 * license stored in the database. A valid serial creates a first, unactivated license row for this
 * machine. An uploaded license file takes effect only after the reset button restarts the
 * application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages
{
public partial class LicensingLicense : BasePage
{
    public bool _IsLicenseActivated = true;
    /// <summary>
    /// Casts the base master to the site's MasterPage type so that its LanguageHasChanged event can
    /// be reached.
    /// </summary>
    public MasterPage Master => (MasterPage)base.Master;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Event handlers are not kept between requests, so the subscription is made again on every
        // load, postbacks included.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;
        if (!IsPostBack)
        {
            var licdays = ApplicationManager.GetDaysToSubscriptionExpiry();
            var licdate = ApplicationManager.GetSubscriptionExpiryDate();
            var portalLicdays = ApplicationManager.GetDaysToPortalExpiry(PortalId);
            var portaldate = ApplicationManager.GetPortalExpiryDate(PortalId);
            // Days are highlighted red only below 31. For example, 30 days left turns both labels
            // red, while 31 leaves them unchanged.
            if (licdays < 31)
            {
                UxLabelServiceSubscrition.Style.Add("color", "red");
                UxLabelServiceSubscritionExpriryDate.Style.Add("color", "red");
            }

            UxLabelServiceSubscritionExpriryDate.Text = licdate.ToString("D");
            // The portal date returns DateTime.MinValue when no expiry is stored, and that value
            // is shown as "Not Set" rather than a year-one date.
            UxLabelPortalSubscritionExpriryDate.Text = portaldate == DateTime.MinValue ? "Not Set" : portaldate.ToString("D");

            tbLicense.Attributes.Add("onfocus", "this.select()");

            // A licensed site is shown only to host or admin users; any other user is sent to the
            // home page.
            if (Global.isLicensed && (!(Global.IsHost() || Global.IsAdmin())))
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            // Clearing the flag here makes the database license the only source of the licensed
            // state. If no license row or no details are found below, the flag stays false.
            Global.isLicensed = false;

            tbLicense.ReadOnly = true;

            translateui();

            var fromreason = Request.QueryString["reason"];
            // Any non-empty reason makes the danger panel visible. A missing reason leaves it
            // hidden and reaches the default branch with a null value.
            if (!string.IsNullOrEmpty(fromreason)) UxMessageDanger.Visible = true;
            switch (fromreason)
            {
                case "0":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseFileDoesntExist;
                    break;
                case "-1":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseFileDoesntExist;
                    break;
                case "-2":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseNumberEmpty;
                    break;
                case "-3":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseNotValid;
                    break;
                case "-4":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseActivationDate;
                    break;
                case "-5":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseNotActivated;
                    break;
                case "-6":
                    uxLabelReason.Text = Zalrivex.Skyline.Translations.Website.LicenseIpError;
                    IPaddressLic.ForeColor = System.Drawing.Color.Red;
                    break;
                case "-7":
                    // The directory in this message is built under the machine's common
                    // application data folder.
                    var p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "zalriVex Direct Ltd\\Skyline\\Website");
                    uxLabelReason.Text = "Unable to save the license file. Please check the permissions on the directory " + p;
                    break;
                default:
                    // A reason outside the known codes is HTML-encoded, so any markup in the query
                    // value appears as text.
                    uxLabelReason.Text = HttpUtility.HtmlEncode(fromreason);
                    break;
            }


            using (var ctx = new SkylineEntities())
            {
                // The license row is looked up by this server's machine name. Without a row,
                // ldetails stays null and the whole license-field block below is skipped.
                var licObject = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(ctx, Environment.MachineName);

                LicenseHelper.LicenseDetails ldetails = null;
                if (licObject != null)
                {
                    ldetails = LicenseHelper.License.GetLicense(licObject);
                    tbLicense.Text = licObject.License;
                }
                var machine = LicenseHelper.License.GetMachineDetails();

                // Each field is filled in turn, so an exception keeps the fields already set and
                // leaves the rest empty.
                try
                {
                    DriveIdVal.Text = machine.DriveId;
                    MachineNameVal.Text = machine.MachineName;
                    CpuIdVal.Text = machine.CpuId;
                    MacAddressVal.Text = machine.MacAddress;
                    // This format matches the one used when btnSerial_Click builds a license, so
                    // this value and WindowsInstallDateLic can be compared directly.
                    WindowsInstallDateVal.Text = machine.WindowsInstallDate.ToString("yyyy-MM-dd hh:mm:ss");
                    WindowsVersionVal.Text = machine.WindowsVersion;
                    OStypeVal.Text = machine.OStype.ToString();
                }
                catch (Exception e1)
                {

                }

                if (ldetails != null)
                {
                    SerialNumberLic.Text = ldetails.SerialNumber;
                    DriveIdLic.Text = ldetails.DriveId;
                    MachineNameLic.Text = ldetails.MachineName;
                    CpuIdLic.Text = ldetails.CpuId;
                    MacAddressLic.Text = ldetails.MacAddress;
                    WindowsInstallDateLic.Text = ldetails.WindowsInstallDate;
                    WindowsVersionLic.Text = ldetails.WindowsVersion;
                    OStypeLic.Text = ldetails.LicenseType.ToString();
                    ActivatedLic.Text = ldetails.Activated.ToString();
                    ActivationDateLic.Text = ldetails.ActivationDate.ToString();
                    InstallDateLic.Text = ldetails.InstallDate.ToString();
                    LastLoginDateLic.Text = ldetails.LastLoginDate.ToString();
                    PrintStationsLic.Text = ldetails.PrintStations.ToString();
                    PortalsLic.Text = ldetails.Portals.ToString();
                    // These license columns are always shown empty, whatever the stored details
                    // hold.
                    TemplateManagerLic.Text = "";
                    ProductManagerLic.Text = "";
                    PricingLic.Text = ldetails.Pricing.ToString();
                    CreditCardsLic.Text = "";
                    ChiliPublisherLic.Text = ldetails.ChiliPublisher.ToString();
                    IPaddressLic.Text = ldetails.IpAddress;
                    PharosLic.Text = "";
                    PullPrintLic.Text = ldetails.PullPrint.ToString();
                    IgnoreHardwareLic.Text = ldetails.IgnoreHardware.ToString();
                    ColourAnalysisLic.Text = ldetails.ColourAnalysis.ToString();
                    StripeLic.Text = ldetails.Stripe.ToString();
                    WpmLic.Text = ldetails.Wpm.ToString();
                    var listOfIPs = new List<string>();
                    listOfIPs = LicenseHelper.License.GetServerIpAddresses();
                    foreach (var ip in listOfIPs)
                    {
                        // Addresses containing 169.254, the IPv4 link-local range, are left out of
                        // the list.
                        if (ip.Contains("169.254")) continue;
                        UxRadListBoxIPAddresses.Items.Add(new Telerik.Web.UI.RadListBoxItem(ip));
                    }
                    // Only this validation can set the shared licensed flag back to true after it
                    // was cleared above.
                    Global.isLicensed = LicenseHelper.License.ValidateLicense(ldetails);
                }
            }
        }

        // This runs on postbacks as well, so the visibility of the serial controls follows the
        // current state of the license file.
        createui();
    }

    #region translate controls

    /// <summary>
    /// Sets button and label texts from the translation resources. It is called only on the first
    /// load.
    /// </summary>
    public void translateui()
    {
        btnSerial.Text = Zalrivex.Skyline.Translations.Website.Validate;
        lbEnterSerial.Text = Zalrivex.Skyline.Translations.Website.SerialNumber;
        lblBrowsetext.Text = Zalrivex.Skyline.Translations.Website.BrowseText;
        UxLabelReload.Text = Zalrivex.Skyline.Translations.Website.ResetSkyline;
        UxButtonReload.Text = Zalrivex.Skyline.Translations.Website.Reset;
    }

    #endregion

    /// <summary>
    /// If no license file exists, the serial entry is shown and nothing else changes. Otherwise the
    /// serial entry is hidden, the file's text is shown read-only and the activation label is set.
    /// </summary>
    public void createui()
    {
        if (!LicenseHelper.License.DoesLicenseFileExist())
        {
            lbEnterSerial.Visible = true;
            tbSerial.Visible = true;
            btnSerial.Visible = true;
            return;
        }

        lbEnterSerial.Visible = false;
        tbSerial.Visible = false;
        btnSerial.Visible = false;

        // When the file exists, this replaces the database license text placed in the box during
        // Page_Load.
        tbLicense.Text = LicenseHelper.License.ReadTempLicense();
        tbLicense.ReadOnly = true;
        if (!Global.LicenseActivated) lbLic.Text = Zalrivex.Skyline.Translations.Website.NotLicenseActivated;
        else lbLic.Text = Zalrivex.Skyline.Translations.Website.LicenseActivated;
    }

    protected void btnSerial_Click(object sender, EventArgs e)
    {
        // The serial is upper-cased and trimmed, so " ab12 " is checked as "AB12". The same
        // normalised value is stored in the license below.
        var success = LicenseHelper.License.ValidateSerial(tbSerial.Text.ToUpper().Trim());
        if (!success)
        {
            lbInvaidSerial.Text = Zalrivex.Skyline.Translations.Website.InvalidSerialNumbers;
            lbInvaidSerial.Visible = true;
            return;
        }

        lbInvaidSerial.Visible = false;

        var machine = LicenseHelper.License.GetMachineDetails();
        // The first license takes identity values from this machine and defaults to offline, not
        // activated, 999 portals, one print station and 30 trial days. Its activation and expiry
        // dates are left at DateTime.MinValue.
        var newLicense = LicenseHelper.License.GenerateInitialLicense(new LicenseHelper.LicenseDetails()
        {
            MachineName = machine.MachineName,
            MacAddress = machine.MacAddress,
            WindowsVersion = machine.WindowsVersion,
            WindowsInstallDate = machine.WindowsInstallDate.ToString("yyyy-MM-dd hh:mm:ss"),
            CpuId = machine.CpuId,
            DriveId = machine.DriveId,
            Activated = false,
            AdditionalFields = false,
            CreditCards = false,
            Pricing = false,
            ProductManager = false,
            TemplateManager = false,
            TrialMode = false,
            Portals = 999,
            PrintStations = 1,
            TrialDays = 30,
            ActivationDate = DateTime.MinValue,
            ExpiryDate = DateTime.MinValue,
            LastLoginDate = DateTime.Now,
            LicenseType = LicenseHelper.LicenseType.Offline,
            SerialNumber = tbSerial.Text.ToUpper().Trim()
        });

        string machineName = machine.MachineName;
        using (var ctx = new SkylineEntities())
        {
            // do we already have a license record
            var lic = ctx.Licences
                .Where(l =>
                    l.MachineName.Equals(machineName)
                ).FirstOrDefault();
            // no -- insert new license record
            if (lic == null)
            {
                // A row is written only when none exists for this machine name. With an existing
                // row, nothing is saved and the page stays put with no message.
                lic = new EntityFramework.Licence();
                lic.LicenseId = Guid.NewGuid();
                lic.PortalId = null;
                lic.MachineName = machineName;
                // The license is stored encrypted, the form that GetPortalLicense and GetLicense
                // read back in Page_Load.
                lic.License = LicenseHelper.Encryption.Encrypt(newLicense);
                ctx.Licences.Add(lic);
                ctx.SaveChanges();
                // Reason -5 makes Page_Load show the not-activated message.
                Response.Redirect("~/Licensing/License.aspx?reason=-5");
                lbLic.Text = Zalrivex.Skyline.Translations.Website.NotLicenseActivated;
            }
        }

    }

    /// <summary>
    /// Unloading the AppDomain restarts the application on the next request, which is how an
    /// uploaded license file gets picked up.
    /// </summary>
    protected void UxButtonReload_Click(object sender, EventArgs e)
    {
        HttpRuntime.UnloadAppDomain();
        Response.Redirect("~/Default.aspx");

    }

    /// <summary>
    /// Saves an uploaded license into the License folder under ~/Temp and creates that folder if
    /// needed. The name check ignores case, so "Skyline.LIC" is accepted and "skyline.lic.txt" is
    /// rejected.
    /// </summary>
    protected void Upload_FileUploaded(object sender, Telerik.Web.UI.FileUploadedEventArgs e)
    {
        var destinationFolder = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License");
        if (!Directory.Exists(destinationFolder))
        {
            Directory.CreateDirectory(destinationFolder);
        }
        var fileName = e.File.FileName;
        if (fileName.ToLower() != "skyline.lic")
        {
            pnlSerial.Alert("The Skyline license file name is not correct");
            lbInvalidFile.Text = "The Skyline license file name is not correct";
            WarningLabel.Visible = true;
            return;
        }
        var destinationFilePath = Path.Combine(destinationFolder, e.File.GetName());
        // The second argument overwrites any license file already saved there, so the most recent
        // upload replaces the earlier one.
        e.File.SaveAs(destinationFilePath, true);
        lbInvalidFile.Text = "Click on the \"Reset Skyline website\" button to load the new license";
        WarningLabel.Visible = true;
    }



}
}
