/*
 * Backs the admin landing page: it sets each section's link and description text and can check
 * whether the document, error and upload folders can be used. OnInit resets the application name
 * before the base page initialises, then lets hosts and portal admins open the page. CreateUi
 * fills the labels and links with translated texts; two of them are fixed English strings.
 * GetPermissionsErrors reads three folder paths from configuration for the current portal. It
 * passes each one to CheckReadWriteDeletePermission, which creates, reads, appends to and deletes
 * a probe file, and the messages are joined into one HTML string.
 */
using System;
using System.IO;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Server side of the Admin page.
    /// </summary>
    public partial class Admin_Default : AdminBasePage
    {
        /// <summary>
        /// Controls declared in the page markup, matched by ID. Most sections pair a HyperLink
        /// title with a Label or Literal description, and the Panel and HtmlGenericControl fields
        /// wrap whole sections or single entries.
        /// </summary>
        protected WebControls_AdminHeader adminheader;
        protected Label PermissionsErrorHeader;
        protected Label PermissionsErrors;
        protected Literal PrintStationSectionHeaderLabel;
        protected HyperLink ManagePrintStationLabel;
        protected Label PSLicences;
        protected Label ManagePrintStationDescriptionLabel;
        protected HtmlGenericControl AllocatePrintStationsSpan;
        protected HyperLink managePrintStationsUsersLabel;
        protected Literal managePrintStationsUsersDescLabel;
        protected HtmlGenericControl managePrintStationsUsersSpan;
        protected HyperLink PrintStationGroupsLabel;
        protected Literal PrintStationGroupsDesc;
        protected HtmlGenericControl ManagePrintStationGroups;
        protected HyperLink ManagePrintStationSettingsLink;
        protected Literal ManagePrintStationSettingsText;
        protected HtmlGenericControl ManagePrintStationSettings;
        protected Panel PrintStationPanel;
        protected Label UsersSectionHeaderLabel;
        protected HyperLink UsersLabel;
        protected Label UsersDescriptionLabel;
        protected HyperLink RolesLabel;
        protected Label RolesDescriptionLabel;
        protected Panel pnlRoles;
        protected HyperLink UserGroupsLabel;
        protected Label Label2;
        protected Panel pnlUserGroups;
        protected Label ProductsSectionHeaderLabel;
        protected HyperLink SelectedProductsLabel;
        protected Label SelectedProductsDescription;
        protected HyperLink ProductCategoriesHeaderLabel;
        protected Label ProductCategoriesLabel;
        protected HyperLink AdditionalFieldsHeaderLabel;
        protected Label AdditionalFieldsLabel;
        protected HyperLink AssignAdditionalFieldsHeaderLabel;
        protected Label AssignAdditionalFieldsLabel;
        protected Panel UxPanelAdditionalFields;
        protected HyperLink HyperLink4;
        protected Label Label6;
        protected HyperLink HyperLinkAssignForms;
        protected Label Label7;
        protected Panel UxPanelForms;
        protected Label ContentSectionHeader;
        protected HyperLink CustomPagesLabel;
        protected Label CustomPagesDesc;
        protected HyperLink SelectedCustomPagesLabel;
        protected Label SelectedCustomPagesDesc;
        protected HyperLink TitleTabs;
        protected Label LabelTabs;
        protected Label OrderSectionHeaderLabel;
        protected HyperLink SelectedAddressLable;
        protected Label SelectedAddressDescriptionLabel;
        protected HyperLink SelectedDelLabel;
        protected Label SelectedDelDescriptionLabel;
        protected HyperLink OrderStatusLabel;
        protected Label OrderStatusDescriptionLabel;
        protected HyperLink ExternalAccountsLabel;
        protected Label ExternalAccountsDescriptionLabel;
        protected HyperLink PortalExternalAccountsLabel;
        protected Label PortalExternalAccountsDescriptionLabel;
        protected HyperLink InternalAccountsLabel;
        protected Label InternalDescriptionAccountsLabel;
        protected HyperLink OrderNumberLabel;
        protected Label OrderNumberDescription;
        protected HyperLink PaymentHyperLink;
        protected Label PaymentDescLabel;
        protected HtmlGenericControl PaymentSpan;
        protected HyperLink ApprovalTitle;
        protected Label ApprovalDesc;
        protected HtmlGenericControl ApprovalSpan;
        protected HyperLink AssignAccountsLabel;
        protected Label UxLabelAssignAccounts;
        protected Panel pnlUserAccounts;
        protected HyperLink ApprovalUsersTitle;
        protected Label ApprovalUsersDesc;
        protected HtmlGenericControl ApprovalUsers;
        protected HyperLink HyperLink1;
        protected Label Label1;
        protected Label ConfigurationSectionHeaderLabel;
        protected HyperLink DriverSettingsLabel;
        protected Label DriverSettingsDescription;
        protected HyperLink LicenseSettingsLabel;
        protected Label LicenseSettingsDescription;
        protected HyperLink UploadedDocumentTypesLabel;
        protected Label UploadedDocumentTypesDescription;
        protected HyperLink EmailSettingsLabel;
        protected Label EmailSettingsDescription;
        protected HyperLink CustomEmailDescription;
        protected Label CustomEmailLabel;
        protected HyperLink ErrorDetails;
        protected Label Label8;
        protected Label ConversionSectionHeaderLabel;
        protected HyperLink ConversionLabel;
        protected Label ConversionDescriptionLabel;
        protected Panel pnlConvstionQueue;
        protected HyperLink HyperLink3;
        protected Label Label4;
        protected Label PortalsSectionHeaderLabel;
        protected HyperLink ConfigurationLabel;
        protected Label ConfigurationDescriptionLabel;
        protected HtmlGenericControl configurationSpan;
        protected HyperLink PortalConfigurationLabel;
        protected Label PortalConfigurationDescriptionLabel;
        protected HyperLink PortalTimezone;
        protected Label Literal1;
        protected HyperLink WebsiteLanguagelabel;
        protected Label WebsiteLanguageDesc;
        protected Panel Panel1;
        protected HyperLink ThemesLabel;
        protected Literal ThemesDescriptionLabel;
        protected HtmlGenericControl ThemesSpan;
        protected HyperLink PortalsLabel;
        protected Label PortalsDesriptionLabel;
        protected Panel pnlPortals;
        protected HyperLink PortalThemesLabel;
        protected Label PortalThemesDescriptionLabel;
        protected HtmlGenericControl PoralThemesSpan;
        protected HyperLink PortalMaintenaceLabel;
        protected Label Label3;
        protected HtmlGenericControl PortalMaintenaceSpan;
        protected HyperLink WebsitesLabel;
        protected Label WebsitesDescriptionLabel;
        protected Panel pnlPortalsEdit;
        protected Label uxChiliPublisher;
        protected HyperLink uxChiliServerTitle;
        protected Label uxChiliServerText;
        protected Panel chiliserver;
        protected HyperLink uxChiliEnvironmentTitle;
        protected Label uxChiliEnvironmentText;
        protected Panel uxChiliEnvironment;
        protected HyperLink uxChiliFoldersTitle;
        protected Label uxChiliFoldersText;
        protected Panel uxChiliFolders;
        protected HyperLink HyperLink2;
        protected Label UxLabelAssignProducts;
        protected Panel UxChiliProducts;
        protected Panel pnlChili;
        protected Label UxLabelPharosServer;
        protected HyperLink UxPharosServer;
        protected Label Label5;
        protected Panel Panel2;
        protected Panel pnlPharos;

        /// <summary>
        /// Resets the application name, calls basePage's OnInit method and allows hosts and portal admins on this page.
        /// </summary>
        /// <param name="e">Arguments passed to the function.</param>
        protected override void OnInit(EventArgs e)
        {
            // Runs before base.OnInit, so the reset is already in place while the base page
            // initialises.
            ApplicationManager.ResetApplicationName();
            base.OnInit(e);

            AllowHosts = true; // If they are admin, they are already allowed to this portal anyway, so why not.
            // Set after base.OnInit returns, so anything the base initialisation does runs before
            // these flags are changed.
            AllowPortalAdmins = true;
        }


        /// <summary>
        /// Fills the section headers, links and descriptions with their translated texts.
        /// </summary>
        private void CreateUi()
        {
            // Texts come from Translations.Website or Translations.Common. A maintainer adding a
            // link to the markup needs a matching assignment here, or the link shows whatever text
            // the markup holds.
            TitleTabs.Text = Translations.Website.Tabs;
            LabelTabs.Text = Translations.Website.AddEditTabs;



            ApprovalTitle.Text = Translations.Website.ApprovalOptions;
            ApprovalDesc.Text = Translations.Website.AprovalOptionsDesc;
            ApprovalUsersTitle.Text = Translations.Website.ApprovalUsers;
            ApprovalUsersDesc.Text = Translations.Website.ApprovalUsersDesc;
            UploadedDocumentTypesLabel.Text = Translations.Website.UploadedDocumentTypes;
            UploadedDocumentTypesDescription.Text = Translations.Website.EditUploadedDocumentTypes;
            WebsiteLanguagelabel.Text = Translations.Website.WebsiteLanguages;
            WebsiteLanguageDesc.Text = Translations.Website.EditWebsiteLanguages;
            ManagePrintStationLabel.Text = Translations.Website.AdminManagePrintStation;
            // A fixed English string, unlike its title on the line above, so it does not follow
            // the website language.
            ManagePrintStationDescriptionLabel.Text = "Assign PrintStations to Portals";

            // The section header and the Users link use the same Common.Users text.
            UsersSectionHeaderLabel.Text = Translations.Common.Users;
            UsersLabel.Text = Translations.Common.Users;
            UsersDescriptionLabel.Text = Translations.Website.AdminUsersDes;

            RolesLabel.Text = Translations.Common.Roles;
            RolesDescriptionLabel.Text = Translations.Website.AdminRolesDes;

            ProductsSectionHeaderLabel.Text = Translations.Common.Products;
            SelectedProductsLabel.Text = Translations.Website.AdminSelectProducts;
            SelectedProductsDescription.Text = Translations.Website.AdminSelectProductsDes;
            UxLabelAssignAccounts.Text = Translations.Website.AllocateAccountsToUsers;
            AssignAccountsLabel.Text = Translations.Website.UserAccounts;

            ContentSectionHeader.Text = Translations.Common.Content;
            CustomPagesLabel.Text = Translations.Website.AdminCustomPages;
            CustomPagesDesc.Text = Translations.Website.AdminCustomPagesDes;
            SelectedCustomPagesLabel.Text = Translations.Website.AdminSelectedCustomPages;
            SelectedCustomPagesDesc.Text = Translations.Website.AdminSelectedCustomPagesDes;

            OrderSectionHeaderLabel.Text = Translations.Common.Orders;
            SelectedAddressLable.Text = Translations.Website.AdminSelectAddressForm;
            SelectedAddressDescriptionLabel.Text = Translations.Website.AdminSelectAddressFormDes;
            SelectedDelLabel.Text = Translations.Website.AdminSelectPriorityForm;
            SelectedDelDescriptionLabel.Text = Translations.Website.AdminSelectPriorityFormDes;
            OrderStatusLabel.Text = Translations.Website.AdminOrderStatuses;
            OrderStatusDescriptionLabel.Text = Translations.Website.AdminOrderStatusesDes;

            ExternalAccountsLabel.Text = Translations.Website.AdminExternalAccounts;
            ExternalAccountsDescriptionLabel.Text = Translations.Website.AdminExternalAccountsDes;
            PortalExternalAccountsLabel.Text = Translations.Website.AdminPortalExternalAccounts;
            PortalExternalAccountsDescriptionLabel.Text = Translations.Website.AdminPortalExternalAccountsDes;
            InternalAccountsLabel.Text = Translations.Website.AdminAccounts;
            InternalDescriptionAccountsLabel.Text = Translations.Website.AdminAccountsDes;
            OrderNumberLabel.Text = Translations.Website.AdminOrderNumbers;
            OrderNumberDescription.Text = Translations.Website.AdminOrderNumbersDes;

            ConfigurationSectionHeaderLabel.Text = Translations.Common.Configuration;
            ConfigurationLabel.Text = Translations.Common.DefaultConfiguration;
            ConfigurationDescriptionLabel.Text = Translations.Website.AdminConfigurationDes;
            PortalConfigurationLabel.Text = Translations.Website.AdminPortalConfiguration;
            PortalConfigurationDescriptionLabel.Text = Translations.Website.AdminPortalConfigurationDes;
            
            ThemesLabel.Text = Translations.Website.Themes;
            PortalThemesLabel.Text = Translations.Website.AdminPortalThemes;
            PortalThemesDescriptionLabel.Text = Translations.Website.AdminPortalThemesDes;

            EmailSettingsLabel.Text = Translations.Website.EmailSettings;
            EmailSettingsDescription.Text = Translations.Website.AdminEmailSettingsDes;

            DriverSettingsLabel.Text = Translations.Website.AdminSkylineDriverSettings;
            DriverSettingsDescription.Text = Translations.Website.AdminSkylineDriverSettingsDes;

            // A fixed literal, so this header stays the same in every language.
            ConversionSectionHeaderLabel.Text ="Skyline Services";
            ConversionLabel.Text = Translations.Website.AdminConversionQueue;
            ConversionDescriptionLabel.Text = Translations.Website.AdminConversionQueueDes;

            PortalsSectionHeaderLabel.Text = Translations.Common.Portals;

            PortalsLabel.Text = Translations.Common.Portals;
            PortalsDesriptionLabel.Text = Translations.Website.AdminPortalsDes;

            WebsitesLabel.Text = Translations.Common.Websites;
            WebsitesDescriptionLabel.Text = Translations.Website.AdminWebsitesDes;

            PaymentHyperLink.Text = Translations.Website.AdminPaymentProvider;
            PaymentDescLabel.Text = Translations.Website.AdminPaymentProviderDes;


            LicenseSettingsLabel.Text = Translations.Website.LicenseSettings;
            LicenseSettingsDescription.Text = Translations.Website.AddandRenewLicense;
        }

        /// <summary>
        /// Checks the document folder, the document error folder and the upload folder in that
        /// order and concatenates their messages. An empty result means every probe on all three
        /// folders passed. For example, if only the upload folder rejects file creation, the result
        /// is "- Could not access directory: " followed by that path and "&lt;br/&gt;".
        /// </summary>
        private string GetPermissionsErrors()
        {

            // Each key is looked up in Global.GlobalConfigs for PortalId, so the folders checked
            // are the ones configured for the current portal.
            string globalPath = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);
            string globalErrorPath = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.ErrorFolder", PortalId);
            string uploadPath = ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", PortalId);

            // Each folder is probed on its own, so a failure in one does not stop the checks on
            // the next.
            string errors = CheckReadWriteDeletePermission(globalPath);
            errors += CheckReadWriteDeletePermission(globalErrorPath);
            errors += CheckReadWriteDeletePermission(uploadPath);

            return errors;
        }

        /// <summary>
        /// Probes a folder by creating a text file in it, reading the file back, appending a line
        /// and deleting it. Each failed step adds one "- Could not ... directory: path&lt;br/&gt;"
        /// line. If creation fails, the other three steps are skipped, so at most one message comes
        /// from that case.
        /// </summary>
        private static string CheckReadWriteDeletePermission(string path)
        {
            string errors = string.Empty;
            
            bool canAccessPath;

            // The probe file name is the culture-dependent short date with "/" removed, followed
            // by hour, minute and second as unpadded numbers. For example, 14:05:09 appends "1459"
            // before ".txt". Separators other than "/" stay in the name. Path.Combine runs outside
            // the try blocks, so a null path throws ArgumentNullException to the caller instead of
            // producing a message.
            string tempFilePath = System.IO.Path.Combine(path,
                                                            DateTime.Now.ToShortDateString().Replace(
                                                                "/",
                                                                string.Empty) + DateTime.Now.Hour +
                                                            DateTime.Now.Minute + DateTime.Now.Second + ".txt");

            // Any exception while creating or writing the file counts as no access to the folder.
            try
            {
                
                // File.CreateText creates the file, or truncates it if a file with that name
                // already exists.
                StreamWriter sw = File.CreateText(tempFilePath);
                sw.WriteLine("test file");
                sw.Close();
                canAccessPath = true;
            }
            catch (Exception)
            {
                // Leaving this false makes the read, append and delete checks skip, since there is
                // no probe file to work on.
                canAccessPath = false;
                errors += "- Could not access directory: " + path + "<br/>";
            }

            // Read, append and delete each have their own try block. A failure in one still lets
            // the later ones run, and the delete is attempted even when reading or appending
            // failed.
            if (canAccessPath)
            {
                try
                {
                    // Reads the file to its end, writing each line to the console. Any exception
                    // while opening or reading is reported as a read failure.
                    StreamReader sr = File.OpenText(tempFilePath);
                    string s = sr.ReadLine();
                    while (s != null)
                    {
                        Console.WriteLine(s);
                        s = sr.ReadLine();
                    }
                    sr.Close();
                }
                catch (Exception)
                {
                    errors += "- Could not read from directory: " + path + "<br/>";
                }

                try
                {
                    // Opens the existing probe file in append mode, which checks that a file in
                    // the folder can be written to again after it was created.
                    StreamWriter sw = File.AppendText(tempFilePath);
                    sw.WriteLine("This Line Is Appended");
                    sw.Close();
                }
                catch
                {
                    errors += "- Could not write to directory: " + path + "<br/>";
                }
                
                try
                {
                    // Removes the probe file. If this fails, the file stays in the folder and only
                    // the delete message is added.
                    File.Delete(tempFilePath);
                }
                catch (Exception)
                {
                    errors += "- Could not delete files from directory: " + path + "<br/>";
                }
            }
            // Empty when the file could be created, read, appended to and deleted.
            return errors;
        }
    }
}
