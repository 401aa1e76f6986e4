/*
 * Lets an administrator edit a portal's printer-driver settings and build a downloadable driver
 * package from them. Loading a portal goes through PopulateValues, which binds the URL list and
 * fills the form from per-portal configuration keys. Submitting runs AdminFooter1_submit, which
 * does the following in order: it removes the portal's old package folder via DeleteDriverFiles,
 * validates the form, and writes each value to configuration for either the page's own portal or
 * the selector's portal. It then copies the template driver tree into a per-portal folder, patches
 * its settings.xml, and zips the folder with ZipDirectory. Every package path uses the layout
 * <application root>\SkylineDriver\<portal GUID>.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Windows.Zip;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.EntityFramework.Website;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_DriverSettings : AdminBasePage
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

       protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void CreateUi()
        {
            AdminFooter1.SubmitButtontext = Common.Save;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the PortalSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void PortalSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selected holds the portal GUID as text, and nothing is loaded when no portal is
            // chosen.
            if (PortalSelector.Selected != null)
            {
                Guid id = new Guid(PortalSelector.Selected.ToString());
                PopulateValues(id);
            }
        }

        /// <summary>
        /// Handles the submit event of the AdminFooter1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Zalrivex.Skyline.Web.Controls.submitEventArgs"/> instance containing the event data.</param>
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            // A website URL must be chosen first, because it is saved as driver.portal-url and
            // becomes the upload address in settings.xml.
            if (UxListBoxUrls.SelectedItem == null)
            {
                MessagePanel.Alert("Please select a Website URL");
                return;
            }

            // The old package folder is removed before any validation runs, so a submit that later
            // fails validation still leaves the portal with no existing package.
            var error = DeleteDriverFiles();
            if (!string.IsNullOrEmpty(error))
            {
                MessagePanel.Alert("There was an error deleting the old Skyline Cloud Printer files. Please try again. Error details:\n\n" + error);
                return;
            }

            string licenseName = LicenceNameTextBox.Text;
            string licenseActivationCode = LicenceActivationCodeTextBox.Text;
            string proxyServerPort = ProxyServerPortTextBox.Text;
            string proxyServerName = ProxyServerNameTextBox.Text;
            // Stored as 1 or 0, and PopulateValues reads it back with int.Parse and ticks the box
            // only for 1.
            int useSsl = UseSSLCheckBox.Checked ? 1 : 0;
            string printerName = PrinterNameTextBox.Text;
            bool proxyServerUsed = ProxyServerUsedCheckBox.Checked;
            string url = UxListBoxUrls.SelectedValue;
            string message = UxTextboxMessage.Text;
            if (String.IsNullOrEmpty(printerName))
            {
                MessagePanel.Alert("Please enter a Printer Name");
                PrinterNameTextBox.Focus();
                return;
            }

            if (String.IsNullOrEmpty(licenseName))
            {
                MessagePanel.Alert("Please enter the Licence Name");
                LicenceNameTextBox.Focus();
                return;
            }

            if (String.IsNullOrEmpty(licenseActivationCode))
            {
                MessagePanel.Alert("Please enter the Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            // validate activation code
            int hyphenCount = licenseActivationCode.Count(f => f == '-');
            // Exactly four hyphens means Split yields five groups, and each group must hold five
            // characters. For example, ABCDE-FGHIJ-KLMNO-PQRST-UVWXY (29 characters) passes, while
            // a four-letter group or an extra hyphen fails.
            if (hyphenCount != 4)
            {
                MessagePanel.Alert("Invalid Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            string[] groups = licenseActivationCode.Split('-');
            if (groups.Any(group => group.Length != 5))
            {
                MessagePanel.Alert("Invalid Activation Code");
                LicenceActivationCodeTextBox.Focus();
                return;
            }

            // The proxy fields must agree with the checkbox: when it is ticked, both name and port
            // are required, and when it is clear, both must be empty. A mismatch only makes an
            // error label visible, with no alert.
            if (proxyServerUsed)
            {
                if (proxyServerPort == String.Empty || proxyServerName == String.Empty)
                {
                    ProxyServerUsedErrorLabel.Visible = true;
                    return;
                }
            }

            if (!proxyServerUsed)
            {
                if (proxyServerPort != String.Empty || proxyServerName != String.Empty)
                {
                    ProxyServerNotUsedErrorLabel.Visible = true;
                    return;
                }
            }

            // Defaults to the page's own portal, and only the host branch below replaces it. A
            // host submit with no portal selected therefore saves no settings, yet still rebuilds
            // the package under PortalId.
            string showingPortalId = PortalId.ToString();

            // save portal specific values
            // Check to see if HOST is accessing - if so it must use the Portal Selector dropdown
            if (!Global.IsHost())
            {
                // The keys written here are the ones PopulateValues reads back, and
                // download.showdriver is set to true on every save in this branch.
                ConfigurationManager.Update(PortalId, licenseName, "driver.neevialicensename");
                ConfigurationManager.Update(PortalId, licenseActivationCode, "driver.neeviaactivationcode");
                ConfigurationManager.Update(PortalId, proxyServerPort, "driver.proxyserverport");
                ConfigurationManager.Update(PortalId, proxyServerName, "driver.proxyserver");
                ConfigurationManager.Update(PortalId, useSsl.ToString(), "driver.usessl");
                ConfigurationManager.Update(PortalId, printerName, "driver.printername");
                ConfigurationManager.Update(PortalId, proxyServerUsed.ToString(), "driver.proxyserverused");
                ConfigurationManager.Update(PortalId, UxCheckboxUsernameRequired.Checked.ToString(), "driver.username-required");
				ConfigurationManager.Update(PortalId, url, "driver.portal-url");
                ConfigurationManager.Update(PortalId, "true", "download.showdriver");
                ConfigurationManager.Update(PortalId, message, "driver.message");

                PopulateValues(PortalId);
            }
            else if (PortalSelector.Selected != null)
            {
                // Hosts save against the portal chosen in the selector, and showingPortalId
                // follows it so the rebuilt package folder belongs to that portal.
                var id = new Guid(PortalSelector.Selected.ToString());

                ConfigurationManager.Update(id, licenseName, "driver.neevialicensename");
                ConfigurationManager.Update(id, licenseActivationCode, "driver.neeviaactivationcode");
                ConfigurationManager.Update(id, proxyServerPort, "driver.proxyserverport");
                ConfigurationManager.Update(id, proxyServerName, "driver.proxyserver");
                ConfigurationManager.Update(id, useSsl.ToString(), "driver.usessl");
                ConfigurationManager.Update(id, printerName, "driver.printername");
                ConfigurationManager.Update(id, proxyServerUsed.ToString(), "driver.proxyserverused");
                ConfigurationManager.Update(id, UxCheckboxUsernameRequired.Checked.ToString(), "driver.username-required");
				ConfigurationManager.Update(id, url, "driver.portal-url");
                ConfigurationManager.Update(id, "true", "download.showdriver");
                ConfigurationManager.Update(id, message, "driver.message");

                PopulateValues(id);
                showingPortalId = id.ToString();
            }
			
			//reload the database configs
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());

            // Server.MapPath("~") is the application root, so the folder is
            // <root>\SkylineDriver\<portal GUID>, the same path DeleteDriverFiles and
            // PopulateValues build.
            var driverFilesDirectory = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            var portalDirectory = Path.Combine(driverFilesDirectory, showingPortalId);

            //Check if new Skyline Driver exists and delete it
            if(Directory.Exists(portalDirectory))
            {
                // The folder can still exist here when DeleteDriverFiles resolved a different
                // portal, since it prefers the selector while a non-host save uses PortalId. A
                // failure here stops the rebuild after the settings have already been saved.
                try
                {
                    Directory.Delete(portalDirectory, true);
                }
                catch (Exception exc)
                {
                   MessagePanel.Alert("There was an error deleting the Skyline Printer files. Please try again. Error details:\n\n" + exc.Message);
                    return;
                }
            }

            //Create a new portal directory
            try
            {
                // The root folder is created before copying so it exists even when the template
                // holds files only at its top level.
                if(!Directory.Exists(portalDirectory))
                {
                    Directory.CreateDirectory(portalDirectory);
                }
            }
            catch (Exception exc)
            {
                MessagePanel.Alert("There was an error creating the new driver directory. Please try again. Error details:\n\n" + exc.Message);
                return;
            }

            //Copy all the files and directories to the new directory
            string dir = Path.Combine(driverFilesDirectory, "driverfiles");
            // The template tree SkylineDriver\driverfiles is mirrored by swapping its path prefix
            // for the portal folder. For example, ...\SkylineDriver\driverfiles\Program
            // Files\Skyline Cloud Printer becomes ...\SkylineDriver\<GUID>\Program Files\Skyline
            // Cloud Printer. Directories are made first so every file copy has a target folder.
            foreach (string directoryPath in Directory.GetDirectories(dir, "*", SearchOption.AllDirectories))
            {
                var newDirectory = directoryPath.Replace(dir, portalDirectory);
                Directory.CreateDirectory(newDirectory);
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string filePath in Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories))
            {
                var newFile = filePath.Replace(dir, portalDirectory);
                // Overwrite is enabled, so a file already present at the target is replaced
                // instead of making File.Copy throw.
                File.Copy(filePath, newFile, true);
            }

            //Set the directory and location of the settings.xml file
            string driverDirectory = Path.Combine(portalDirectory, "Program Files\\Skyline Cloud Printer");
            // settings.xml is expected inside the copied Program Files\Skyline Cloud Printer
            // subfolder. Without it, the copied folder is left unzipped and an alert is shown.
            string filepath = Path.Combine(driverDirectory, "settings.xml");

            //Check to see if the settings.xml file exists in the new directory
            if (File.Exists(filepath))
            {
                //Load the settings file
                XmlDocument document = new XmlDocument();
                document.Load(filepath);

                // The name attribute must already exist in the template, because the attribute
                // indexer returns null for a missing name and the assignment would then throw.
                XmlNode node = document.SelectSingleNode("/installation/printer");
                if (node != null && node.Attributes != null)
                {
                    node.Attributes["name"].Value = printerName;
                }
				
				var base_url = UxListBoxUrls.SelectedValue;
				var scheme = UseSSLCheckBox.Checked ? "https" : "http";
                node = document.SelectSingleNode("/installation/upload");
                if (node != null && node.Attributes != null)
                {
                    node.Attributes["url"].Value = scheme + "://" + base_url; 
                    // ShowUsername receives the text True or False from bool.ToString.
                    node.Attributes["ShowUsername"].Value = UxCheckboxUsernameRequired.Checked.ToString();
                }

                //Update the license details
                node = document.SelectSingleNode("/installation/license");
                if (node != null && node.Attributes != null)
                {
                    node.Attributes["user"].Value = licenseName;
                    node.Attributes["company"].Value = licenseName;
                    // Both user and company take the licence name. The serial is the activation
                    // code with its characters in reverse order, so ABCDE-FGHIJ becomes
                    // JIHGF-EDCBA.
                    node.Attributes["serial"].Value = Reverse(licenseActivationCode);
                }

                document.Save(filepath);
                // The zip is written inside the very folder it archives, and ZipDirectory skips
                // this path so the archive does not include itself.
                string zipFile = Path.Combine(portalDirectory, "SkylineCloudPrinter.zip");
                ZipDirectory(portalDirectory, zipFile);
                // Response.Redirect with only a URL ends the current response, so nothing after it
                // runs.
                Response.Redirect("~/Admin/Default.aspx");
            }
            else
            {
                MessagePanel.Alert("Could not find the settings.xml configuration file");
            }
        }

        /// <summary>
        /// Zips the directory.
        /// </summary>
        /// <param name="directoryName">Name of the directory.</param>
        /// <param name="zipFilename">The zip filename.</param>
        private void ZipDirectory(string directoryName, string zipFilename)
        {
            // Leading separators of both kinds are trimmed so entry names are relative to the
            // folder. For example, <folder>\Program Files\Skyline Cloud Printer\settings.xml is
            // stored as Program Files\Skyline Cloud Printer\settings.xml.
            var chars = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // An empty directory name produces no archive at all.
            if (!string.IsNullOrEmpty(directoryName))
            {
                // FileMode.Create truncates any earlier zip with the same name.
                using (var zipFile = File.Open(zipFilename, FileMode.Create))
                {
                    using (var archive = new ZipArchive(zipFile, ZipArchiveMode.Create, true, null))
                    {
                        foreach (string file in Directory.GetFiles(directoryName, "*.*", SearchOption.AllDirectories))
                        {
                            // This is an exact string comparison with the caller's zip path. It
                            // matches because both paths come from Path.Combine on the same portal
                            // folder.
                            if (file != zipFilename)
                            {
                                using (var input = File.OpenRead(file))
                                {
                                    var length = file.Length - directoryName.Length;
                                    var subPath = file.Substring(directoryName.Length, length);
                                    subPath = subPath.TrimStart(chars);
                                    using (var entry = archive.CreateEntry(subPath))
                                    {
                                        using (var unzippedStream = entry.Open())
                                        {
                                            input.CopyTo(unzippedStream);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns an empty string when the XPath matches nothing. Otherwise it returns
        /// XmlNode.Value, which carries text for attribute and text nodes and is null for elements.
        /// </summary>
        private static String GetConfigAttribute(string xPath, XmlDocument config)
        {
            XmlNode node = config.SelectSingleNode(xPath);
            if (node == null)
            {
                return String.Empty;
            }
            return node.Value;
        }

        /// <summary>
        /// Populates the values.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        private void PopulateValues(Guid portalId)
        {
            String licenceName = String.Empty;
            String activationCode = String.Empty;
            String message = String.Empty;
            String proxyServerPort = String.Empty;
            String proxyServerName = String.Empty;
            int useSsl = 0;
            String printerName = String.Empty;
            bool proxyServerUsed = false;
            bool usernameRequired = false;
            string portalUrl = String.Empty, driverMessage = string.Empty;

            // The URL list comes from GetPortalUrls, which reads the selector's portal through
            // SelectedPortalId rather than the portalId argument, so a portal must be selected
            // before this runs.
            UxListBoxUrls.DataSource = GetPortalUrls();
            UxListBoxUrls.DataTextField = "Url";
            UxListBoxUrls.DataValueField = "Url";
            UxListBoxUrls.DataBind();

            var driverFilesDirectory = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            var portalDirectory = Path.Combine(driverFilesDirectory, portalId.ToString());
            var portalZipFile = Path.Combine(portalDirectory, "SkylineCloudPrinter.zip");
            // The existing-package notice and delete button appear only when a zip from an earlier
            // save is on disk.
            UxLabelExisting.Visible = File.Exists(portalZipFile);
            UxButtonDelete.Visible = File.Exists(portalZipFile);

            var context = GetEfContext();
            licenceName = ConfigHelper.GetPortalConfig(context, "driver.neevialicensename", portalId);
            activationCode = ConfigHelper.GetPortalConfig(context, "driver.neeviaactivationcode", portalId);
            proxyServerPort = ConfigHelper.GetPortalConfig(context, "driver.proxyserverport", portalId);
            proxyServerName = ConfigHelper.GetPortalConfig(context, "driver.proxyserver", portalId);
            // A missing key falls back to 0 or False. Any stored value must parse as an integer or
            // a boolean, otherwise the parse throws.
            useSsl = int.Parse(ConfigHelper.GetPortalConfig(context, "driver.usessl", portalId) ?? "0");
            printerName = ConfigHelper.GetPortalConfig(context, "driver.printername", portalId);
            proxyServerUsed = bool.Parse(ConfigHelper.GetPortalConfig(context, "driver.proxyserverused", portalId) ?? "False");
            usernameRequired = bool.Parse(ConfigHelper.GetPortalConfig(context, "driver.username-required", portalId) ?? "False");
	        portalUrl = ConfigHelper.GetPortalConfig(context, "driver.portal-url", portalId);
            driverMessage = ConfigHelper.GetPortalConfig(context, "driver.message", portalId);

            // populate UI
            UxTextboxMessage.EmptyMessage = Zalrivex.Skyline.Translations.Website.EmptyMessage;
            LicenceNameTextBox.Text = licenceName;
            LicenceActivationCodeTextBox.Text = activationCode;
            ProxyServerPortTextBox.Text = proxyServerPort;
            ProxyServerNameTextBox.Text = proxyServerName;
            // Only the stored value 1 ticks the box, and anything else leaves it clear.
            UseSSLCheckBox.Checked = useSsl == 1 ? true : false;
            PrinterNameTextBox.Text = printerName;
            ProxyServerUsedCheckBox.Checked = proxyServerUsed;

			            // Check permission
            var auth_method = PortalHelper.GetPortalAuthenticationMethod(this.GetEfContext(), portalId);
            // Portals using network authentication always require a username, so the box is ticked
            // and locked and the message fields are hidden. Other portals show the saved choice
            // and message. The comparison is lower-cased, so NETWORK matches too.
            if(auth_method.ToLower() == "network")
            { 
                UxCheckboxUsernameRequired.Checked = true;
                UxCheckboxUsernameRequired.Enabled = false;
                UxLabelMessageTitle.Visible = false;
                UxTextboxMessage.Visible = false;
            }
            else
            {
                UxCheckboxUsernameRequired.Checked = usernameRequired;
                UxCheckboxUsernameRequired.Enabled = true;
                UxLabelMessageTitle.Visible = true;
                UxTextboxMessage.Visible = true;
                UxTextboxMessage.Text = driverMessage;
            }
				
			// A single listed URL is preselected, but a saved driver.portal-url overrides that. It
			// clears the selection, then selects and bolds every item whose text equals the saved
			// URL exactly. With one URL listed and a saved URL that differs, nothing ends up
			// selected.
			UxListBoxUrls.ClearSelection();
            int count = UxListBoxUrls.Items.Count;
            if (count == 1)
            {
                UxListBoxUrls.Items[0].Selected = true;
            }
            if (!String.IsNullOrEmpty(portalUrl))
            {
                UxListBoxUrls.ClearSelection();
                for (int i = 0; i < count; i++)
                {
                    RadListBoxItem item = UxListBoxUrls.Items[i];
                    if (item.Text.Equals(portalUrl))
                    {
                        item.Selected = true;
                        item.Font.Bold = true;
                    }
                }
            }

            //if download.showdriver is not set then set it to true;
            string downloadshowdriver_pc = ConfigHelper.GetPortalConfig(context, "download.showdriver", portalId);
            // Ensures download.showdriver exists both for this portal and at host level (null
            // portal). It writes true only when the current value is null or empty, and leaves
            // existing values such as false alone.
            if (String.IsNullOrEmpty(downloadshowdriver_pc))
            {
                ConfigHelper.SaveConfigString("download.showdriver", "true", portalId, context);
            }
            string downloadshowdriver_host = ConfigHelper.GetConfigString("download.showdriver", null, context);
            if (String.IsNullOrEmpty(downloadshowdriver_host))
            {
                ConfigHelper.SaveConfigString("download.showdriver", "true", null, context);
            }
        }

        /// <summary>
        /// Handles the OnSelectionChanged event of the PortalSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PopulateValues(this.SelectedPortalId);
        }

        protected Guid SelectedPortalId
        {
            get
            {
                // Parses the selector's value as a GUID, and throws when no portal is selected or
                // the value is not a GUID.
                return new Guid(PortalSelector.Selected.ToString());
            }
        }

        private  List<Website> GetPortalUrls()
        {
            var efContext = this.GetEfContext();
            var portalUrls = PortalHelper.GetPortalUrls(efContext, this.SelectedPortalId);

            return portalUrls;
        }

        /// <summary>
        /// Handles the OnClick event of the UxButtonDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void UxButtonDelete_OnClick(object sender, EventArgs e)
        {
            // Removes only the package folder, and saved configuration values are left untouched.
            var error = DeleteDriverFiles();
            if (!string.IsNullOrEmpty(error))
            {
                MessagePanel.Alert("There was an error deleting the old Skyline Cloud Printer files. Please try again. Error details:\n\n" + error);
            }
        }

        private string DeleteDriverFiles()
        {
            // Prefers the selector's portal and falls back to the page's own PortalId when none is
            // chosen.
            var portalId = PortalSelector.Selected == null ? PortalId : new Guid(PortalSelector.Selected.ToString());
            var showingPortalId = portalId.ToString();

            var driverFilesDirectory = Path.Combine(Server.MapPath("~"), "SkylineDriver");
            var portalDirectory = Path.Combine(driverFilesDirectory, showingPortalId);

            //Check if portal driver exists and delete it
            if (Directory.Exists(portalDirectory))
            {
                try
                {
                    Directory.Delete(portalDirectory, true);
                    UxLabelExisting.Visible = false;
                    UxButtonDelete.Visible = false;
                }
                catch (Exception exc)
                {
                    // Returns the exception message instead of throwing, so callers can show it.
                    // An empty string means the folder was removed or never existed.
                    return exc.Message;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reverses the UTF-16 code units one by one, so "AB-12" becomes "21-BA"; the result is the
        /// serial written to settings.xml.
        /// </summary>
        private static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
