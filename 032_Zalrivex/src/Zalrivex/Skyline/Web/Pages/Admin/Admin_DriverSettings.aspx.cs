  /*
   * Lets a host or portal admin keep per-portal printer driver settings and build a downloadable
   * driver package from them. PopulateValues binds the URL list, reads the stored config values
   * into the form and seeds the show-driver flags. The submit handler validates the form and
   * deletes the previous package. It then writes the settings to the current portal (non-host) or
   * the selected portal (host), copies the base driver files into a folder named by the portal
   * GUID, rewrites settings.xml there and zips that folder into itself. DeleteDriverFiles is
   * shared by submit and the delete button.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Web.SessionState;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;
using GlobalConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;
using PortalConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;
using PortalHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.PortalHelper;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Setup.Database;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Produce the driver install packages for clients to download
    /// </summary>
    public partial class Admin_DriverSettings : AdminBasePage, IRequiresSessionState
    { 
        protected WebControls_AdminHeader adminheader;
        protected RadAjaxPanel MessagePanel;
        protected WebControls_PortalSelector PortalSelector;
        protected Label UxLabelPanelHeading;
        protected HtmlGenericControl PanelHeading;
        protected Label PrinterNameLabel;
        protected RadTextBox PrinterNameTextBox;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label UxLabelUsernameRequired;
        protected CheckBox UxCheckboxUsernameRequired;
        protected Label UseSSLLabel;
        protected CheckBox UseSSLCheckBox;
        protected Label ProxyServerUsedLabel;
        protected CheckBox ProxyServerUsedCheckBox;
        protected Label ProxyServerNameLabel;
        protected RadTextBox ProxyServerNameTextBox;
        protected Label ProxyServerPortLabel;
        protected RadTextBox ProxyServerPortTextBox;
        protected Label LicenceNameLabel;
        protected RadTextBox LicenceNameTextBox;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Label LicenceActivationCodeLabel;
        protected RadTextBox LicenceActivationCodeTextBox;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Label UxLabelUrls;
        protected RadListBox UxListBoxUrls;
        protected Label UxLabelMessageTitle;
        protected RadTextBox UxTextboxMessage;
        protected Label UxLabelExisting;
        protected RadButton UxButtonDelete;
        protected Label ProxyServerUsedErrorLabel;
        protected Label ProxyServerNotUsedErrorLabel;
        protected WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Initialize new instance of the Admin_DriverSettings class.
        /// </summary>
        public Admin_DriverSettings()
        {
        }

        /// <summary>
        /// Runs the base init first, then sets both base-page flags so hosts and portal admins can
        /// both use the page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        #region UI

        /// <summary>
        /// Initialize UI.
        /// </summary>
        private void CreateUi()
        {
            // Only sets the footer's submit caption to the translated Save text.
            this.AdminFooter1.SubmitButtontext = Zalrivex.Skyline.Translations.Common.Save;
        }

        #endregion

        #region Form Action Events

       
        /// <summary>
        /// Reloads the form for the newly selected portal; with no selection the form is left as it
        /// is. The selector value must be a GUID string, or the Guid constructor throws.
        /// </summary>
        protected void PortalSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            Guid selectedPortalId;
            if (PortalSelector.Selected != null)
            {
                selectedPortalId = new Guid(PortalSelector.Selected.ToString());
                this.PopulateValues(selectedPortalId);

            }
        }

        /// <summary>
        /// Save button click event
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">EventArgs instance.</param>
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            // The URL is checked before anything is deleted, so a missing selection leaves the
            // existing package in place.
            if (UxListBoxUrls.SelectedItem == null)
            {
                MessagePanel.Alert("Please select a Website URL");
                return;
            }

            // Delete the old files
            string error = DeleteDriverFiles();
            // An error aborts before any config is written. When deletion succeeds, the old
            // package folder stays removed even if a later validation check fails.
            if (!string.IsNullOrEmpty(error))
            {
                MessagePanel.Alert(
                    "There was an error deleting the old Skyline Cloud Printer files. Please try again. Error details:\n\n"
                    + error);
                return;
            }

            // Update the config values in the database
            string licenceName = LicenceNameTextBox.Text;
            string activationCode = LicenceActivationCodeTextBox.Text;
            string proxyServerPort = ProxyServerPortTextBox.Text;
            string proxyServer = ProxyServerNameTextBox.Text;
            // Stored as 1 or 0 because PopulateValues reads it back with int.Parse and compares it
            // to 1.
            int useSsl = UseSSLCheckBox.Checked ? 1 : 0;
            string printerName = PrinterNameTextBox.Text;
            bool proxyServerUsed = ProxyServerUsedCheckBox.Checked;
            // The list is bound with Url as its value field, so this is the portal URL text.
            string siteUrl = UxListBoxUrls.SelectedValue;
            string message = UxTextboxMessage.Text;

            // These checks run in order, and only the first empty field gets the alert and focus.
            if (string.IsNullOrEmpty(printerName))
            {
                MessagePanel.Alert("Please enter a Printer Name");
                PrinterNameTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(licenceName))
            {
                MessagePanel.Alert("Please enter the Licence Name");
                LicenceNameTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(activationCode))
            {
                MessagePanel.Alert("Please enter the Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            // Validate the activation code is in the correct format
            int hyphenCount = activationCode.Count(c => c == '-');
            // Four hyphens mean exactly five groups, e.g. "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY".
            if (hyphenCount != 4)
            {
                MessagePanel.Alert("Invalid Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            // Ensure each group of characters is the correct length
            var codeGroups = activationCode.Split('-');
            // Each group must have five characters, so a valid code is 29 characters long;
            // "AB--CDE..." fails here because of the empty group.
            if (codeGroups.Any(group => group.Length != 5))
            {
                MessagePanel.Alert("Invalid Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            // Both proxy fields must be filled when a proxy is used and both empty when it is not.
            // The comparison is against string.Empty, so a single space counts as filled. These
            // errors use labels rather than an alert.
            if (proxyServerUsed)
            {
                if ((proxyServerPort == string.Empty) || (proxyServer == string.Empty))
                {
                    ProxyServerUsedErrorLabel.Visible = true;
                    return;
                }
            }
            else
            {
                if ((proxyServerPort != string.Empty) || (proxyServer != string.Empty))
                {
                    ProxyServerNotUsedErrorLabel.Visible = true;
                    return;
                }
            }
            
            // Defaults to the page's own portal and changes only in the host branch when a portal
            // is selected.
            string folderName = PortalId.ToString();

            // A non-host always saves to PortalId and a host saves to the selected portal. A host
            // with no selection saves nothing, but the package is still built under the PortalId
            // folder.
            if (!Global.IsHost())
            {
                ConfigurationManager.Update(PortalId, licenceName, "driver.neevialicensename");
                ConfigurationManager.Update(PortalId, activationCode, "driver.neeviaactivationcode");
                ConfigurationManager.Update(PortalId, proxyServerPort, "driver.proxyserverport");
                ConfigurationManager.Update(PortalId, proxyServer, "driver.proxyserver");
                // Booleans below are stored through ToString as "True"/"False", which matches the
                // bool.Parse calls in PopulateValues.
                ConfigurationManager.Update(PortalId, useSsl.ToString(), "driver.usessl");
                ConfigurationManager.Update(PortalId, printerName, "driver.printername");
                ConfigurationManager.Update(PortalId, proxyServerUsed.ToString(), "driver.proxyserverused");
                ConfigurationManager.Update(PortalId,
                                            UxCheckboxUsernameRequired.Checked.ToString(),
                                            "driver.username-required");
                ConfigurationManager.Update(PortalId, siteUrl, "driver.portal-url");
                // Each save sets the portal's download flag to "true".
                ConfigurationManager.Update(PortalId, "true", "download.showdriver");
                ConfigurationManager.Update(PortalId, message, "driver.message");
                // Reloading rebinds the URL list and reapplies the selection from the URL just
                // stored.
                this.PopulateValues(PortalId);

            }
            else
            {
                if (PortalSelector.Selected != null)
                {
                    Guid portalToUpdate = new Guid(PortalSelector.Selected.ToString());

                    ConfigurationManager.Update(portalToUpdate, licenceName, "driver.neevialicensename");
                    ConfigurationManager.Update(portalToUpdate, activationCode, "driver.neeviaactivationcode");
                    ConfigurationManager.Update(portalToUpdate, proxyServerPort, "driver.proxyserverport");
                    ConfigurationManager.Update(portalToUpdate, proxyServer, "driver.proxyserver");
                    ConfigurationManager.Update(portalToUpdate, useSsl.ToString(), "driver.usessl");
                    ConfigurationManager.Update(portalToUpdate, printerName, "driver.printername");
                    ConfigurationManager.Update(portalToUpdate,
                        proxyServerUsed.ToString(),
                        "driver.proxyserverused");
                    ConfigurationManager.Update(portalToUpdate,
                                                UxCheckboxUsernameRequired.Checked.ToString(),
                                                "driver.username-required");
                    ConfigurationManager.Update(portalToUpdate, siteUrl, "driver.portal-url");
                    ConfigurationManager.Update(portalToUpdate, "true", "download.showdriver");
                    ConfigurationManager.Update(portalToUpdate, message, "driver.message");
                    this.PopulateValues(portalToUpdate);
                    folderName = portalToUpdate.ToString();
                }
            }

            // Refreshes the cached global configs so the values just written are picked up.
            Global.GlobalConfigs = GlobalConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());

            // Create a directory using the portal guid
            // Rather than writing all of the files to the SkylineDriver directory, a new directory will be created which will store the new downloadable printer
            // This will enable us to have different configurations for each portal
            string skylineDriverPath = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            // The package lives in the site root's SkylineDriver folder under <portal guid>, next
            // to the driverfiles template folder.
            string driverPath = Path.Combine(skylineDriverPath, folderName);

            // Remove the old driver if it exists
            if (Directory.Exists(driverPath))
            {
                try
                {
                    Directory.Delete(driverPath, true);
                }
                catch (Exception ex)
                {
                    MessagePanel.Alert(
                        "There was an error deleting the Skyline Printer files. Please try again. Error details:\n\n" +
                        ex.Message);
                    return;
                }
            }

            // Create a fresh driver directory
            try
            {
                // Creates the folder fresh after the delete; a failure here aborts before any file
                // is copied.
                if (!Directory.Exists(driverPath))
                    Directory.CreateDirectory(driverPath);
            }
            catch (Exception ex)
            {
                MessagePanel.Alert(
                    "There was an error creating the new driver directory. Please try again. Error details:\n\n" +
                    ex.Message);
                return;
            }

            // Directory with base driver files
            string driverFilesDirectory = Path.Combine(skylineDriverPath, "driverfiles");

            // First, copy all directories to the new directory
            foreach (
                string dirPath in Directory.GetDirectories(driverFilesDirectory, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dirPath.Replace(driverFilesDirectory, driverPath));
            // Now copy all the files
            foreach (
                string filePath in Directory.GetFiles(driverFilesDirectory, "*.*", SearchOption.AllDirectories))
                // Copy the file, overwriting if necessary
                File.Copy(filePath, filePath.Replace(driverFilesDirectory, driverPath), true);

            // Configure the settings.xml
            string newDriverPath = Path.Combine(driverPath, @"Program Files\Skyline Cloud Printer");
            // The settings file is expected at this relative path inside the copied template.
            string settingsPath = Path.Combine(newDriverPath, "settings.xml");
            if (!File.Exists(settingsPath))
            {
                MessagePanel.Alert("Could not find the settings.xml configuration file");
                return;
            }

            var config = new XmlDocument();
            // Load throws on malformed XML, and nothing here catches it.
            config.Load(settingsPath);

            // Update the printer name
            XmlNode xmlNode = config.SelectSingleNode("/installation/printer");
            // If the node exists, the template must contain the named attribute, because the
            // indexer gives null when it is missing.
            if (xmlNode != null && xmlNode.Attributes != null) xmlNode.Attributes["name"].Value = printerName;

            // Update the settings
            string url = UxListBoxUrls.SelectedValue;
            string httpProtocol = UseSSLCheckBox.Checked ? "https" : "http";
            xmlNode = config.SelectSingleNode("/installation/upload");
            if (xmlNode != null && xmlNode.Attributes != null)
            {
                xmlNode.Attributes["url"].Value = httpProtocol + "://" + url;
                // Written as "True" or "False" from the checkbox.
                xmlNode.Attributes["ShowUsername"].Value = UxCheckboxUsernameRequired.Checked.ToString();
            }

            // Update the license
            xmlNode = config.SelectSingleNode("/installation/license");

            if (xmlNode != null && xmlNode.Attributes != null)
            {
                xmlNode.Attributes["user"].Value = licenceName;
                // The licence name is written to both the user and the company attributes.
                xmlNode.Attributes["company"].Value = licenceName;
                // The serial is the activation code with its characters reversed, e.g. "AB-CD"
                // becomes "DC-BA".
                xmlNode.Attributes["serial"].Value = Reverse(activationCode);
            }

            config.Save(settingsPath);

            // Compress the contents of the driverPath directory, and put it in the driverPath dir
            string zipFile = Path.Combine(driverPath, "SkylineCloudPrinter.zip");
            // The zip is created inside the folder being zipped, and ZipDirectory skips it by
            // name.
            ZipDirectory(driverPath, zipFile);

            // Redirects only when every step succeeded; every earlier return keeps the user on
            // this page with an alert or label.
            Response.Redirect("~/Admin/Default.aspx");
        }
        
        /// <summary>
        /// Walks every file under directoryName recursively and stores each one under its path
        /// relative to that folder. For example, with "C:\d" and "C:\d\sub\f.txt", the substring is
        /// "\sub\f.txt" and the trim gives "sub\f.txt". An empty directoryName writes nothing.
        /// FileMode.Create truncates an existing zip.
        /// </summary>
        private void ZipDirectory(string directoryName, string zipFilename)
        {
            char[] charsToTrim = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

            if (!string.IsNullOrEmpty(directoryName))
            {
                using (FileStream fileStream = System.IO.File.Open(zipFilename, FileMode.Create))
                {
                    using (Telerik.Windows.Zip.ZipArchive zip = new Telerik.Windows.Zip.ZipArchive(fileStream, Telerik.Windows.Zip.ZipArchiveMode.Create, true, null))
                    {
                        foreach (string fileName in Directory.GetFiles(directoryName, "*.*", SearchOption.AllDirectories))
                        {
                            // Skip the archive being written
                            if (fileName == zipFilename) continue;

                            using (FileStream fsInput = System.IO.File.OpenRead(fileName))
                            {
                                //Remove path from the file name.
                                int length = fileName.Length - directoryName.Length;
                                string entryName = fileName.Substring(directoryName.Length, length);

                                entryName = entryName.TrimStart(charsToTrim);

                                using (Telerik.Windows.Zip.ZipArchiveEntry entry = zip.CreateEntry(entryName))
                                using (Stream zipFileStream = entry.Open())
                                    fsInput.CopyTo(zipFileStream);
                            }
                        }
                    }
                }
            }
        }

        private static string GetConfigAttribute(string xPath, XmlDocument config)
        {
            // Returns string.Empty when the XPath matches nothing, otherwise the Value of the
            // first matching node.
            var node = config.SelectSingleNode(xPath);
            if (node == null) return string.Empty;
            return node.Value;
        }

        #endregion

        /// <summary>
        /// Fills the form for portalId, but the URL list is bound through SelectedPortalId, so the
        /// selector must have a selection. Stored values must be parseable: a missing value falls
        /// back to "0"/"False", but an empty string would make Parse throw.
        /// </summary>
        private void PopulateValues(Guid portalId)
        {
            string licenceName = string.Empty;
            string activationCode = string.Empty;
            string proxyServerPort = string.Empty;
            string proxyServer = string.Empty;

            int useSsl = 0;
            string printerName = string.Empty;
            bool proxyServerUsed = false;
            bool driverUsernameRequired = false;
            string driverUrl = string.Empty;
            string driverMessage = string.Empty;

            UxListBoxUrls.DataSource = GetPortalUrls();
            UxListBoxUrls.DataTextField = "Url";
            UxListBoxUrls.DataValueField = "Url";
            UxListBoxUrls.DataBind();

            string skylineDriverPath = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            string driverPath = Path.Combine(skylineDriverPath, portalId.ToString());
            string driverFile = Path.Combine(driverPath, "SkylineCloudPrinter.zip");
            // The existing-package label and the delete button show only when that portal's zip
            // exists.
            UxLabelExisting.Visible = File.Exists(driverFile);
            UxButtonDelete.Visible = File.Exists(driverFile);

            var ctx = GetEfContext();

            licenceName = GlobalConfigHelper.GetPortalConfig(ctx, "driver.neevialicensename", portalId);
            activationCode = GlobalConfigHelper.GetPortalConfig(ctx, "driver.neeviaactivationcode", portalId);
            proxyServerPort = GlobalConfigHelper.GetPortalConfig(ctx, "driver.proxyserverport", portalId);
            proxyServer = GlobalConfigHelper.GetPortalConfig(ctx, "driver.proxyserver", portalId);
            useSsl = int.Parse(GlobalConfigHelper.GetPortalConfig(ctx, "driver.usessl", portalId) ?? "0");
            printerName = GlobalConfigHelper.GetPortalConfig(ctx, "driver.printername", portalId);
            proxyServerUsed =
                bool.Parse(GlobalConfigHelper.GetPortalConfig(ctx, "driver.proxyserverused", portalId) ?? "False");
            driverUsernameRequired = bool.Parse(GlobalConfigHelper.GetPortalConfig(ctx, "driver.username-required", portalId) ?? "False");
            driverUrl = GlobalConfigHelper.GetPortalConfig(ctx, "driver.portal-url", portalId);
            driverMessage = GlobalConfigHelper.GetPortalConfig(ctx, "driver.message", portalId);

            UxTextboxMessage.EmptyMessage = Zalrivex.Skyline.Translations.Website.EmptyMessage;

            LicenceNameTextBox.Text = licenceName;
            LicenceActivationCodeTextBox.Text = activationCode;
            ProxyServerPortTextBox.Text = proxyServerPort;
            ProxyServerNameTextBox.Text = proxyServer;

            UseSSLCheckBox.Checked = useSsl == 1;
            PrinterNameTextBox.Text = printerName;
            ProxyServerUsedCheckBox.Checked = proxyServerUsed;

            // Check which authentication method is used
            string user = PortalHelper.GetPortalAuthenticationMethod(GetEfContext(), portalId);
            // The auth method is compared case-insensitively. "network" forces the username
            // requirement on, locks the checkbox and hides the message fields; otherwise the
            // stored values are shown.
            if (user.ToLower() == "network")
            {
                UxCheckboxUsernameRequired.Checked = true;
                UxCheckboxUsernameRequired.Enabled = false;
                UxLabelMessageTitle.Visible = false;
                UxTextboxMessage.Visible = false;
            }
            else
            {
                UxCheckboxUsernameRequired.Checked = driverUsernameRequired;
                UxCheckboxUsernameRequired.Enabled = true;
                UxLabelMessageTitle.Visible = true;
                UxTextboxMessage.Visible = true;
                UxTextboxMessage.Text = driverMessage;
            }

            // With a single URL, that URL is preselected. A stored URL then replaces that
            // selection, selecting and bolding items whose text matches exactly (case-sensitive).
            // A stored URL that matches no item leaves nothing selected.
            UxListBoxUrls.ClearSelection();

            // Only one URL? Select it!
            int itemCount = UxListBoxUrls.Items.Count;
            if (itemCount == 1)
            {
                UxListBoxUrls.Items[0].Selected = true;
            }

            if (!string.IsNullOrEmpty(driverUrl))
            {
                UxListBoxUrls.ClearSelection();
                for (int i = 0; i < itemCount; i++)
                {
                    RadListBoxItem li = UxListBoxUrls.Items[i];
                    if (li.Text.Equals(driverUrl))
                    {
                        li.Selected = true;
                        li.Font.Bold = true;
                    }
                }
            }

            // Is the driver available for this portal?
            string val = GlobalConfigHelper.GetPortalConfig(ctx, "download.showdriver", portalId);
            // Seeds the portal flag and then the global flag to "true" when either is missing or
            // empty, so each is set only once.
            if (string.IsNullOrEmpty(val))
                GlobalConfigHelper.SaveConfigString("download.showdriver", "true", portalId, ctx);

            // Is the driver available globally?
            val = GlobalConfigHelper.GetConfigString("download.showdriver", null, ctx);
            if (string.IsNullOrEmpty(val))
                GlobalConfigHelper.SaveConfigString("download.showdriver", "true", null, ctx);
        }

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same reload as the index-change handler, through SelectedPortalId.
            PopulateValues(SelectedPortalId);
        }

        protected Guid SelectedPortalId
        {
            // Requires a selection; a null Selected throws here.
            get { return new Guid(PortalSelector.Selected.ToString()); }
        }

        private List<Website> GetPortalUrls()
        {
            // Fetch the portal URLs
            SkylineEntities ctx = GetEfContext();
            List<Website> sites = PortalHelper.GetPortalUrls(ctx, SelectedPortalId);
            return sites;
        }

        /// <summary>
        /// On success DeleteDriverFiles also hides the existing label and the delete button; on
        /// failure only an alert is shown.
        /// </summary>
        protected void UxButtonDelete_OnClick(object sender, EventArgs e)
        {
            // Delete the new files
            string error = DeleteDriverFiles();
            if (!string.IsNullOrEmpty(error))
            {
                MessagePanel.Alert(
                    "There was an error deleting the old Skyline Cloud Printer files. Please try again. Error details:\n\n"
                    + error);

            }

        }

        private string DeleteDriverFiles()
        {
            // Uses the selected portal when there is one, otherwise the page's PortalId.
            Guid selectedPortalId = new Guid((PortalSelector.Selected != null ? PortalSelector.Selected.ToString() : PortalId.ToString()));
            string portalFolder = selectedPortalId.ToString();
            string skylineDriverPath = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            string driverPath = Path.Combine(skylineDriverPath, portalFolder);

            // Remove the old driver if it exists
            if (Directory.Exists(driverPath))
            {
                try
                {
                    Directory.Delete(driverPath, true);
                    UxLabelExisting.Visible = false;
                    UxButtonDelete.Visible = false;
                }
                catch (Exception ex)
                {
                    // Returns the exception message; string.Empty means deleted or never existed.
                    return ex.Message;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reverses the activation code
        /// </summary>
        /// <param name="s">Activation Code</param>
        /// <returns></returns>
        private static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            // Reverses the character order as a whole, so hyphens move too: "ABCDE-FGHIJ" becomes
            // "JIHGF-EDCBA".
            Array.Reverse(charArray);
            return new string(charArray);
        }

    }
}
