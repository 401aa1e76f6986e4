/*
 * Runs an admin page that lists portals in a Telerik RadGrid, adds new portals, edits each
 * portal's membership provider, HTTPS flag and dates inside the grid, and deletes portals. Each
 * grid load goes through grdPortals_NeedDataSource, which also applies the portal licence cap that
 * hides the add form. Adding a portal first checks the name length, a configurable compulsory
 * expiry date and that the name and URL are unused. It then creates the portal, may clone another
 * portal into it, copies default products, and ensures default tabs and languages. The add, update
 * and delete paths each reload Global.GlobalWebsites and rebuild the clone drop-down, so later
 * requests and the next choice of portal to clone see the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Portals : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls
        /// <summary>
        /// Protected control fields that ASP.NET fills from the page markup by matching control
        /// IDs; the code below reads and sets them directly.
        /// </summary>
        protected WebControls_AdminHeader adminheader;
        protected RadAjaxManager RadAjaxManager1;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel pnl;
        protected RadGrid grdPortals;
        protected Label PortalsUsedLabel;
        protected Label AddNewPortalLabel;
        protected Label nameLabel;
        protected RadTextBox nameTextBox;
        protected RequiredFieldValidator nameRequiredFieldValidator;
        protected Label urlLabel;
        protected RadTextBox urlTextBox;
        protected RequiredFieldValidator urlRequiredFieldValidator;
        protected Label adminUsernameLabel;
        protected RadTextBox adminUsernameTextBox;
        protected RequiredFieldValidator adminUsernameRequiredFieldValidator;
        protected Label adminEmailLabel;
        protected RadTextBox adminEmailTextBox;
        protected RequiredFieldValidator EmailRequiredFieldValidator;
        protected RegularExpressionValidator ValidEmailExpressionValidator;
        protected Label adminPasswordLabel;
        protected RadTextBox adminPasswordTextBox;
        protected RequiredFieldValidator adminPasswordRequiredFieldValidator;
        protected Label ConfirmPasswordLabel;
        protected RadTextBox ConfirmPasswordTextbox;
        protected RequiredFieldValidator ConfirmPasswordRequiredFieldValidator;
        protected CompareValidator PasswordCompareValidator;
        protected Label clonePortalLabel;
        protected RadComboBox clonePortalDropDown;
        protected Label PortalExpiryDateLabel;
        protected RadDatePicker ExpiryDatePicker;
        protected ValidationSummary valSummary;
        /// <summary>
        /// One label serves both the duplicate-name and the duplicate-URL check, so whichever check
        /// runs last decides whether it shows.
        /// </summary>
        protected Label portalExistsLabel;
        protected Label PortalNameLengthError;
        protected Label autoDeletCompulsaryLabel;
        protected Label expiryDateCompulsaryLabel;
        /// <summary>
        /// Shows the text returned by cloning; the submit handler assigns it through
        /// this.ErrorMessage because a local string of the same name hides this field there.
        /// </summary>
        protected Label ErrorMessage;
        /// <summary>
        /// The add-new-portal section, hidden by Licencing once the licence limit is reached.
        /// </summary>
        protected HtmlGenericControl addNewDiv;
        protected WebControls_AdminFooter AdminFooter1;
        #endregion

        #region Properties
        /// <summary>
        /// Hides the inherited Master with a typed cast, so callers get the Skyline master page's
        /// members; the cast throws if the page runs under another master type.
        /// </summary>
        public Zalrivex.Skyline.Web.Pages.MasterPage Master { get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; } }
        #endregion

        #region Page Events
        ////////////////////////////////////////////////////////////
        // Name: OnInit                                                       
        // Desscription: Page init
        ////////////////////////////////////////////////////////////
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true; ;
        }

        ////////////////////////////////////////////////////////////
        // Name: Licencing
        // Desscription: Set the licensing values
        ////////////////////////////////////////////////////////////
        private void Licencing(int count)
        {
            // Appends rather than assigns, so the count follows whatever text the label already
            // holds, such as the PortalsUsed translation set in Translate; with 4 portals and
            // PortalLicences of 5 this adds "4/5".
            PortalsUsedLabel.Text += count + "/" + base.PortalLicences;
            // With the same numbers, 4 < 5 keeps the add form visible and submit enabled; at 5 of
            // 5 both are turned off, so no portal can be added beyond the licence.
            addNewDiv.Visible = count < base.PortalLicences;
            AdminFooter1.SubmitEnabled = count < base.PortalLicences;
        }

        ////////////////////////////////////////////////////////////
        // Name: AdminFooter1_submit                                                     
        // Desscription: Submit button on admin footer
        ////////////////////////////////////////////////////////////
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            // The untrimmed input is measured, so 21 characters including spaces already fail; the
            // handler stops before any database check.
            if (nameTextBox.Text.Length > 20)
            {
                this.PortalNameLengthError.Visible = true;
                return;
            }

            // The config value is read for the current portal and converted with
            // Convert.ToBoolean, so it must be "true" or "false" in any letter case.
            var portalExpiryDateCompulsary = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Globalconf.PortalExpiryDateCompulsary", base.PortalId));
            if (portalExpiryDateCompulsary && ExpiryDatePicker.DbSelectedDate == null)
            {
                expiryDateCompulsaryLabel.Visible = true;
                return;
            }

            // Because && short-circuits, WebsiteExists runs only when the name is free; otherwise
            // the label set by PortalExists is left visible and never reset by the URL check.
            if (!PortalExists() && !WebsiteExists())
            {
                // DbSelectedDate is an object, so it is turned back into a DateTime via its string
                // form; no picked date gives a portal with no expiry.
                DateTime? expiryDate = ExpiryDatePicker.DbSelectedDate == null ? (DateTime?)null : DateTime.Parse(ExpiryDatePicker.DbSelectedDate.ToString());
                string portalName = nameTextBox.Text.Trim();
                // Only the first character is upper-cased, so "acme corp" becomes "Acme corp";
                // this stored name differs from the temporary application name, which keeps the
                // typed case.
                portalName = portalName.First().ToString().ToUpper() + portalName.Substring(1);
                // The temporary application name stays set until the ResetApplicationName call
                // after the form is cleared, so it covers PortalManager.Add.
                ApplicationManager.SetTempApplicationName(nameTextBox.Text.Trim());
                // The URL is stored lower-cased; the new portal's id is kept for the clone,
                // product, tab and language steps that follow.
                Guid portalId = PortalManager.Add(portalName, urlTextBox.Text.ToLower(),
                                                  adminUsernameTextBox.Text, adminPasswordTextBox.Text,
                                                  adminEmailTextBox.Text, CurrentMembershipProvider,
                                                  GetEfContext(), // HACK : added for single app instance algorithm - maybe this is the wrong way to do it
                                                  expiryDate, null);

                // Clear controls
                nameTextBox.Text = string.Empty;
                // Clearing the inputs and rebinding the grid happen before cloning, so the grid
                // shows the new portal even if cloning reports an error.
                urlTextBox.Text = string.Empty;
                adminPasswordTextBox.Text = string.Empty;
                adminUsernameTextBox.Text = string.Empty;
                adminEmailTextBox.Text = string.Empty;
                ExpiryDatePicker.SelectedDate = null;
                grdPortals.Rebind();

                // Clone from an existing portal if required                
                ApplicationManager.ResetApplicationName();
                // Stays empty when no clone is requested, so the assignment at the end also clears
                // a message left from an earlier submit.
                string ErrorMessage = string.Empty;
                // Index 0 is the blank item inserted by BindPortalsDropDown, so only choosing a
                // real portal triggers cloning; its value is that portal's id.
                if (clonePortalDropDown.SelectedIndex != 0)
                {
                    Guid clonePortalId = new Guid(clonePortalDropDown.SelectedValue);
                    ErrorMessage = PortalManager.ClonePortal(clonePortalId, portalId);
                }

                // Set default product options for the each available language for the portal.
                var defaultFormsCreator = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", base.PortalId));
                // Default products are copied only when FormsCreator.UseDefault is false for the
                // current portal.
                if (!defaultFormsCreator)
                {
                    ProductManager.CopyAllDefaultsToPortal(portalId, GetEfContext()) ;
                }

                TabHelper.CheckDefaultTabs(portalId, new string[] {"en-GB", "en-us"});
                // The portal speaks the languages of its default tabs; a clone may have brought them already.
                foreach (string language in new string[] {"en-GB", "en-us"})
                    if (LanguageManager.GetPortalLanguage(portalId, language) == null) LanguageManager.AddLanguage(portalId, language);

                // The global website list is emptied and reloaded from the database so it includes
                // the new portal's website.
                Global.GlobalWebsites.Clear();
                Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());

                // Refresh portals drop menu
                BindPortalsDropDown();
                this.ErrorMessage.Text = ErrorMessage;
            }
        }

        /// <summary>
        /// Binds every portal by name and id, then inserts a blank item at position 0 after
        /// DataBind so the bind cannot remove it; the submit handler relies on that index meaning
        /// "no clone".
        /// </summary>
        private void BindPortalsDropDown()
        {
            // Add Portal to list of portals which can be cloned - this is now refreshed in here incase a new portal was created.
            var portals = PortalManager.GetAllPortals();
            this.clonePortalDropDown.DataSource = portals;
            this.clonePortalDropDown.DataTextField = Zalrivex.Skyline.HelperClasses.PortalFields.PortalName.Name;
            this.clonePortalDropDown.DataValueField = Zalrivex.Skyline.HelperClasses.PortalFields.PortalId.Name;
            this.clonePortalDropDown.DataBind();
            clonePortalDropDown.Items.Insert(0, new RadComboBoxItem(string.Empty));
        }
        #endregion

        #region Delete portal confirm button
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            // The delete button's CommandArgument carries the portal id; text that is not a valid
            // Guid ends the handler with nothing deleted.
            string portalIdString = e.CommandArgument.ToString();

            Guid portalId;
            if (!Guid.TryParse(portalIdString, out portalId))
                return;

            // The connection string named SkylineMembership is read from configuration and passed
            // to DeletePortal together with the context and the current membership provider.
            string connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();
            DeletePortal(GetEfContext(), portalId, CurrentMembershipProvider, connstr);
            // After the delete, the website cache, the grid and the clone drop-down are all
            // rebuilt so the removed portal disappears from each.
            Global.GlobalWebsites.Clear();
            Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());
            // Rebind grid        
            grdPortals.Rebind();
            BindPortalsDropDown();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true when any stored portal name matches the typed name, and shows or hides
        /// portalExistsLabel to match.
        /// </summary>
        private bool PortalExists()
        {
            var ef = this.GetEfContext();
            // The name is compared trimmed, as it is stored, and in lower case on both sides, so
            // "Acme" and " acme" count as the same portal; an existing name shows portalExistsLabel.
            string newName = this.nameTextBox.Text.Trim().ToLower();
            bool portalExists = ef.Portals.Any(p => p.PortalName.ToLower() == newName);
            portalExistsLabel.Visible = portalExists;
            return portalExists;
        }
        ////////////////////////////////////////////////////////////
        // Name: WebsiteExists
        // Desscription: Check whether the website URL is already in use
        ////////////////////////////////////////////////////////////
        private bool WebsiteExists()
        {
            bool websiteExists = false;
            // The URL is checked as typed, before the lower-casing applied when the portal is
            // added.
            if (WebsiteManager.WebsiteUrlInUse(urlTextBox.Text))
            {
                websiteExists = true;
            }
            portalExistsLabel.Visible = websiteExists;
            return websiteExists;
        }

        /// <summary>
        /// All database work on this page goes through this per-request context, the same factory
        /// that the cache refreshes call directly.
        /// </summary>
        private Zalrivex.Skyline.EntityFramework.SkylineEntities GetEfContext()
        {
            return Zalrivex.Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest();
        }

        protected void grdPortals_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid's data comes from the portal list with themes, and its count feeds
            // Licencing, so the limit is enforced again on every grid load.
            List<PortalPortalTheme> portals = PortalHelper.GetAllPortalsWithTheme(GetEfContext());

            foreach (var p in portals)
            {
                var test = p.MembershipProviderName;
                var portalName = p.PortalName;
            }

            grdPortals.DataSource = portals;

            Licencing(portals.Count);
        }

        protected void grdPortals_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = (GridEditableItem)e.Item;
            // Text of the chosen provider in the edit row's combo; when it is empty the portal is
            // saved with the AppFabric provider type.
            string index = ((RadComboBox)item["membershipProviders"].Controls[0]).SelectedItem.Text;

            // The portal id comes from the grid's data keys for this row, stored in a Hashtable
            // under "PortalId".
            Guid portalId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PortalId"].ToString());
            bool httpsChecked = ((CheckBox)item["https"].Controls[0]).Checked;
            bool canStopHttps = true;

            // The website count is checked only when the HTTPS box is ticked; with two or more
            // websites an alert is shown and nothing is saved, yet the cache refresh and rebind
            // below still run.
            if (httpsChecked)
            {
                // Check if there is more than one website connected to the portal
                // Then you can not change the use of HTTPS.
                var websites = WebsiteHelper.GetWebsites(GetEfContext(), portalId);
                if (websites != null && websites.Count > 1)
                {
                    canStopHttps = false;
                    pnl.Alert(Zalrivex.Skyline.Translations.Website.HTTPScannotbeactivated);

                }
            }

            if (canStopHttps)
            {
                DateTime? expiryDateValue;
                // An empty expiry box stores no expiry date; unparsable text raises an alert and
                // returns before saving or rebinding.
                if (String.IsNullOrEmpty(((TextBox)item["ExpiryDate"].Controls[0]).Text))
                {
                    expiryDateValue = null;
                }
                else
                {
                    DateTime expiryDateParsed;
                    if (!DateTime.TryParse(((TextBox)item["ExpiryDate"].Controls[0]).Text, out expiryDateParsed))
                    {
                        pnl.Alert(Zalrivex.Skyline.Translations.Website.WrongDateFrmat);
                        return;
                    }
                    expiryDateValue = DateTime.Parse(((TextBox)item["ExpiryDate"].Controls[0]).Text);
                }

                DateTime? autoDeletedDateValue;
                // The auto-delete date follows the same rule: empty stores null, and unparsable
                // text alerts and returns.
                if (String.IsNullOrEmpty(((TextBox)item["AutoDeleteDate"].Controls[0]).Text))
                {
                    autoDeletedDateValue = null;
                }
                else
                {
                    DateTime autoDelete;
                    if (!DateTime.TryParse(((TextBox)item["AutoDeleteDate"].Controls[0]).Text,out autoDelete))
                    {
                        pnl.Alert(Zalrivex.Skyline.Translations.Website.WrongDateFrmat);
                        return;
                    }
                    autoDeletedDateValue = DateTime.Parse(((TextBox)item["AutoDeleteDate"].Controls[0]).Text);
                }

                // Save data to DB
                Portal portal = new Portal();

                // The Portal object is built new and filled with only the id, provider name, both
                // dates and the HTTPS flag before it is handed to UpdatePortal.
                portal.PortalId = portalId;
                portal.MembershipProviderName = string.IsNullOrEmpty(index) ? MembershipManager.MembershipProviderType.AppFabric.ToString() : index;
                portal.ExpiryDate = expiryDateValue;
                portal.AutoDeleteDate = autoDeletedDateValue;
                portal.HTTPS = httpsChecked;

                PortalHelper.UpdatePortal(GetEfContext(), portal);
            }

            // Runs after both outcomes of the HTTPS check, so the cache, grid and clone list are
            // rebuilt even when the save was refused.
            Global.GlobalWebsites.Clear();
            Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());

            // Rebind.
            grdPortals.DataBind();

            BindPortalsDropDown();
        }

        protected void grdPortal_ItemDataBound(object sender, GridItemEventArgs e)
        {

            // Populate Https column
            if (e.Item is GridDataItem)
            {
                // The HTTPS data key is compared as lower-cased text, so a boolean True ("True")
                // matches "true" and adds the lock icon; any other value leaves the cell empty.
                GridDataItem item = (GridDataItem)e.Item;
                Image httpImage = new Image();
                httpImage.ImageUrl = "../images/lock-16.png";
                
                var data = item.GetDataKeyValue("HTTPS");
                if (data != null && (data.ToString().ToLower() == "true"))
                {
                    item["https"].Controls.Add(httpImage);
                }
            }


            // Populate membership providers in Edit column
            if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {
                // In edit mode the provider combo is refilled with one item per
                // MembershipProviderType name, so the choices always match the enum.
                GridEditableItem item = (GridEditableItem)e.Item;
                RadComboBox rcb = (RadComboBox)item["membershipProviders"].Controls[0];
                rcb.Items.Clear();

                // Get all types of membership and create items
                foreach (MembershipManager.MembershipProviderType type in Enum.GetValues(typeof(MembershipManager.MembershipProviderType)))
                {
                    RadComboBoxItem rcbi = new RadComboBoxItem();
                    rcbi.Text = type.ToString();
                    rcb.Items.Add(rcbi);
                }

                // Get existing provider for this portal and select item
                string portalIdString = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PortalId"].ToString();
                Guid portalId = new Guid(portalIdString);

                string existingValue = MembershipManager.GetMembershipProviderName(portalId, GetEfContext());

                // The provider name stored for this portal is matched by item text; if no item
                // matches, nothing is preselected and saving with an empty selection falls back to
                // AppFabric.
                RadComboBoxItem existing = rcb.FindItemByText(existingValue);
                if (existing != null)
                    existing.Selected = true;
            }
        }

        ////////////////////////////////////////////////////////////
        // Name: GetPortalDetails
        // Desscription: Get the portal details - html formatted.
        ////////////////////////////////////////////////////////////
        protected static string GetPortalDetails(string portalName, Guid portalId)
        {
            // Get websites
            string GetPortalDetails = string.Empty;

            // For portal "A&B" with websites a.com and b.com the result is "<b>A&amp;B</b><br
            // />a.com<br />b.com<br />"; with no websites only the bold name and one break remain.
            var websites = WebsiteManager.GetWebsites(portalId);
            foreach (WebsiteEntity website in websites)
            {
                // Each website URL goes on its own line beneath the bold portal name; the text is
                // HTML-encoded before it is concatenated into HTML.
                GetPortalDetails += System.Web.HttpUtility.HtmlEncode(website.Url) + "<br />";
            }
            return "<b>" + System.Web.HttpUtility.HtmlEncode(portalName) + "</b><br />" + GetPortalDetails;
        }

        public static string GetDeleteConfirmMessage(string portalName)
        {
            // Builds a plain-text confirmation with blank lines around the indented portal name;
            // the name is inserted unchanged.
            return "Are you sure that you want to delete the following portal? \n\n" +
            "      " + portalName + "\n\n" +
            "All records and users of this portal will be permanently deleted. \n" +
            "This cannot be undone";
        }

        ////////////////////////////////////////////////////////////
        // Name: Translate
        // Desscription: Translate the page controls.
        ////////////////////////////////////////////////////////////
        private void Translate()
        {
            // Grid column headers are found by their unique names in the master table view; each
            // column named here must exist in the markup.
            this.grdPortals.MasterTableView.Columns.FindByUniqueName("Portal").HeaderText = Zalrivex.Skyline.Translations.Common.Portal;
            this.grdPortals.MasterTableView.Columns.FindByUniqueName("PortalName").HeaderText = Zalrivex.Skyline.Translations.Common.PortalName;
            this.grdPortals.MasterTableView.Columns.FindByUniqueName("ExpiryDate").HeaderText = Zalrivex.Skyline.Translations.Common.Expires;
            this.grdPortals.MasterTableView.Columns.FindByUniqueName("AutoDeleteDate").HeaderText = Zalrivex.Skyline.Translations.Website.AutoDeleteDate;
            // Sets the base text that Licencing appends the used/limit count to, so this must run
            // before the grid binds or the count is overwritten.
            this.PortalsUsedLabel.Text = Zalrivex.Skyline.Translations.Website.PortalsUsed;
            this.AddNewPortalLabel.Text = Zalrivex.Skyline.Translations.Website.AddNewPortal;
            this.nameLabel.Text = Zalrivex.Skyline.Translations.Common.PortalName;
            this.urlLabel.Text = Zalrivex.Skyline.Translations.Common.PortalURL;
            this.adminUsernameLabel.Text = Zalrivex.Skyline.Translations.Website.AdminUserName;
            this.adminEmailLabel.Text = Zalrivex.Skyline.Translations.Website.AdminEmail;
            this.adminPasswordLabel.Text = Zalrivex.Skyline.Translations.Website.AdminPassword;
            this.ConfirmPasswordLabel.Text = Zalrivex.Skyline.Translations.Website.ConfirmPassword;
            this.clonePortalLabel.Text = Zalrivex.Skyline.Translations.Website.ApplyLookAndFeelFrom;
            this.PortalExpiryDateLabel.Text = Zalrivex.Skyline.Translations.Website.ExpiryDate;
            this.portalExistsLabel.Text = Zalrivex.Skyline.Translations.Website.PortalOrURLAlreadyExists;
            this.PortalNameLengthError.Text = Zalrivex.Skyline.Translations.Website.PortalNameTooLong;
            this.autoDeletCompulsaryLabel.Text = Zalrivex.Skyline.Translations.Website.MustChooseAutoDeleteDate;
            this.expiryDateCompulsaryLabel.Text = Zalrivex.Skyline.Translations.Website.MustChooseExpiryDate;
        }
        #endregion
    }

}
