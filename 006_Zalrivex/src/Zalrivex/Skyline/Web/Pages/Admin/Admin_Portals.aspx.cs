/*
 * Runs the admin page that lists portals in a Telerik grid, edits a portal's membership provider,
 * HTTPS flag and expiry and auto-delete dates, deletes portals on confirmation, and creates new
 * portals from a form. When the grid asks for data, the portal count is also used for licensing:
 * the add form is hidden and the footer submit is disabled once the count reaches PortalLicences.
 * Creating, deleting and updating a portal each rebuild the shared Global.GlobalWebsites list and
 * rebind the clone dropdown so both reflect the change. All database work goes through the
 * per-request EF context returned by GetEfContext.
 */
#region

using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.Managers;
using Zalrivex.Skyline.Controls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.SessionHelpers;
using Zalrivex.Skyline.Setup;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.GUIHelpers;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web;
using Telerik.Web.UI;

#endregion

#pragma warning disable 465

#pragma warning disable 1591

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Portals : Zalrivex.Skyline.Web.Pages.AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        
        protected Telerik.Web.UI.RadAjaxPanel pnl;
        
        protected Telerik.Web.UI.RadGrid grdPortals;
        
        protected System.Web.UI.WebControls.Label PortalsUsedLabel;
        
        protected System.Web.UI.WebControls.Label AddNewPortalLabel;
        
        protected System.Web.UI.WebControls.Label nameLabel;
        
        protected Telerik.Web.UI.RadTextBox nameTextBox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator nameRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.Label urlLabel;
        
        protected Telerik.Web.UI.RadTextBox urlTextBox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator urlRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.Label adminUsernameLabel;
        
        protected Telerik.Web.UI.RadTextBox adminUsernameTextBox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator adminUsernameRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.Label adminEmailLabel;
        
        protected Telerik.Web.UI.RadTextBox adminEmailTextBox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator EmailRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator ValidEmailExpressionValidator;
        
        protected System.Web.UI.WebControls.Label adminPasswordLabel;
        
        protected Telerik.Web.UI.RadTextBox adminPasswordTextBox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator adminPasswordRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.Label ConfirmPasswordLabel;
        
        protected Telerik.Web.UI.RadTextBox ConfirmPasswordTextbox;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator ConfirmPasswordRequiredFieldValidator;
        
        protected System.Web.UI.WebControls.CompareValidator PasswordCompareValidator;
        
        protected System.Web.UI.WebControls.Label clonePortalLabel;
        
        protected Telerik.Web.UI.RadComboBox clonePortalDropDown;
        
        protected System.Web.UI.WebControls.Label PortalExpiryDateLabel;

        protected Telerik.Web.UI.RadDatePicker ExpiryDatePicker;
        
        protected System.Web.UI.WebControls.ValidationSummary valSummary;
        
        protected System.Web.UI.WebControls.Label portalExistsLabel;
        
        protected System.Web.UI.WebControls.Label PortalNameLengthError;
        
        protected System.Web.UI.WebControls.Label autoDeletCompulsaryLabel;
        
        protected System.Web.UI.WebControls.Label expiryDateCompulsaryLabel;
        
        protected System.Web.UI.WebControls.Label ErrorMessage;

        protected System.Web.UI.HtmlControls.HtmlGenericControl addNewDiv;
        
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Set after the base initialization has run; what the flag permits is decided by the
            // base page.
            AllowHosts = true;
        }

        /// <summary>
        /// Appends "count/limit" after the caption that Translate puts in the label; e.g. 3 portals
        /// with PortalLicences 5 shows "3/5" and keeps the add form and submit enabled, while 5 of
        /// 5 hides the form and disables submit.
        /// </summary>
        private void Licencing(int count)
        {
            PortalsUsedLabel.Text += count + "/" + PortalLicences;
            addNewDiv.Visible = count < PortalLicences;
            AdminFooter1.SubmitEnabled = (count < PortalLicences);
        }

        /// <summary>
        /// Checks run in order and each failure shows its own label and stops: a name over 20
        /// characters (untrimmed length), a missing expiry date when configuration requires one,
        /// then a name or URL already in use.
        /// </summary>
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
        if(nameTextBox.Text.Length > 20)
            {
                PortalNameLengthError.Visible = true;
                return;
            }
            DateTime? expiryDate;

            // The setting is read for the current admin's portal, not the one being created, and
            // its text is converted with Convert.ToBoolean.
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Globalconf.PortalExpiryDateCompulsary", (Guid)PortalId)) && ExpiryDatePicker.DbSelectedDate == null)
            {
                expiryDateCompulsaryLabel.Visible = true;
                return;
            }
            // Both checks set portalExistsLabel; because && short-circuits, WebsiteExists runs
            // only when the name is free, and its result then decides whether the message shows.
            if (!PortalExists() && !WebsiteExists())
            {
                // The picker value is turned back into a DateTime through its string form; no
                // selection gives a null expiry.
                expiryDate = ExpiryDatePicker.DbSelectedDate == null ? new DateTime?() : DateTime.Parse(ExpiryDatePicker.DbSelectedDate.ToString());
                string newPortalNameWithUppercase = nameTextBox.Text.Trim();
                // Capitalizes only the first character, so "acme" becomes "Acme" and "aCME"
                // becomes "ACME"; First() needs at least one character after trimming.
                newPortalNameWithUppercase = newPortalNameWithUppercase.First().ToString().ToUpper() + newPortalNameWithUppercase.Substring(1);

                // set the application name is used instead of the portal name as the portal might not exists when the following steps are executed but the applicaiton does exists
                ApplicationManager.SetTempApplicationName(nameTextBox.Text.Trim());
                // Only the URL is lowercased; the admin username, password and email go in as
                // typed. The returned id is what the clone, defaults and tab steps below work on.
                Guid newPortalId = PortalManager.Add(newPortalNameWithUppercase, urlTextBox.Text.ToLower(), adminUsernameTextBox.Text, adminPasswordTextBox.Text, adminEmailTextBox.Text, CurrentMembershipProvider, GetEfContext(), expiryDate, null);
                nameTextBox.Text = string.Empty;
                urlTextBox.Text = string.Empty;
                adminPasswordTextBox.Text = string.Empty;
                adminUsernameTextBox.Text = string.Empty;
                adminEmailTextBox.Text = string.Empty;
                ExpiryDatePicker.SelectedDate = null;
                grdPortals.Rebind();
                // Pairs with SetTempApplicationName above, so the temporary name covers only the
                // PortalManager.Add call and not the cloning and default steps that follow.
                ApplicationManager.ResetApplicationName();
                var messages = string.Empty;
                // Index 0 is the blank item BindPortalsDropDown inserts, so any other selection is
                // a source portal whose value is its PortalId GUID; the clone's returned messages
                // are shown in ErrorMessage at the end.
                if (clonePortalDropDown.SelectedIndex != 0)
                {
                    // Cloning from another portal
                    Guid clonePortalId = new Guid(clonePortalDropDown.SelectedValue);
                    messages = PortalManager.ClonePortal(clonePortalId , newPortalId);
                }
                // Default products are copied into the new portal only when the current portal's
                // FormsCreator.UseDefault setting is false.
                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault",(Guid)PortalId)))
                {
                    ProductManager.CopyAllDefaultsToPortal(newPortalId, GetEfContext());
                }

                // Make sure the default tabs exist for the required languages
                TabHelper.CheckDefaultTabs(newPortalId, new[] { "en-GB", "en-us" });

                // Update all portal urls combinations.
                Global.GlobalWebsites.Clear();
                // Reloads every website so the new portal's URL is in the shared list used
                // elsewhere in the application.
                Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());
                // Rebinding adds the new portal as a clone source.
                BindPortalsDropDown();
                ErrorMessage.Text = messages;
            }


        }

        /// <summary>
        /// Binds portal names as item text and PortalId as item value, so
        /// clonePortalDropDown.SelectedValue can be parsed as a Guid.
        /// </summary>
        private void BindPortalsDropDown()
        {
            EntityCollection portals = PortalManager.GetAllPortals();


            clonePortalDropDown.DataSource = portals;
            clonePortalDropDown.DataTextField = PortalFields.PortalName.Name;
            clonePortalDropDown.DataValueField = PortalFields.PortalId.Name;

            clonePortalDropDown.DataBind();
            // Inserted after DataBind so binding does not drop it; this blank first item means "do
            // not clone".
            clonePortalDropDown.Items.Insert(0, new RadComboBoxItem(string.Empty));
        }


        /// <summary>
        /// The command argument carries the portal id; a value that is not a GUID returns without
        /// deleting anything.
        /// </summary>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            string portalId = e.CommandArgument.ToString();
            Guid portalGuid;
            if (!Guid.TryParse(portalId, out portalGuid))
                return;

            string connectionString = ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();
            // The membership connection string is passed along so the portal's users are removed
            // with its records, as the confirmation text warns.
            DeletePortal(GetEfContext(), portalGuid, CurrentMembershipProvider, connectionString);

            // After deletion the shared website list, the grid and the clone dropdown are all
            // rebuilt so none still shows the removed portal.
            Global.GlobalWebsites.Clear();
            Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());

            grdPortals.Rebind();
            BindPortalsDropDown();
        }

        private bool PortalExists()
        {
            var context = GetEfContext();
            // The name comparison ignores case, so "Acme" and "acme" count as the same portal. The
            // text is compared trimmed, as it is stored.
            var newName = nameTextBox.Text.Trim().ToLower();
            // Any() below runs this as a single query against the database.
            var portal = context.Portals.Where(p => p.PortalName.ToLower() == newName);
            var exists = portal.Any();
            // Shows the shared "portal or URL exists" message whenever a clash is found.
            portalExistsLabel.Visible = exists;
            return exists;
        }

        private bool WebsiteExists()
        {
            bool exists = false;

            // The URL is checked as typed in the box.
            if (WebsiteManager.WebsiteUrlInUse(urlTextBox.Text))
                exists = true;

            // Overwrites the label PortalExists set, which matters only when this method runs
            // after it.
            portalExistsLabel.Visible = exists;

            return exists;
        }

        private SkylineEntities GetEfContext()
        {
            // Every call returns the same per-request context, so reads and writes in one request
            // share it.
            return ContextFactory.GetEfContextPerRequest();
        }

        /// <summary>
        /// Telerik calls this whenever the grid needs data, including after Rebind; the full portal
        /// count also drives the licence limit.
        /// </summary>
        protected void grdPortals_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            var allPortals = PortalHelper.GetAllPortalsWithTheme(GetEfContext());
            grdPortals.DataSource = allPortals;
            Licencing(allPortals.Count);
        }

        protected void grdPortals_UpdateCommand(object source, GridCommandEventArgs e)
        {
            // Edit controls are found by column unique name; each column's first control holds the
            // value.
            var item = (GridEditableItem)e.Item;
            var membershipProviderComboBox = (RadComboBox)item["membershipProviders"].Controls[0];
            var membershipProviderName = membershipProviderComboBox.SelectedItem.Text;
            // The portal id comes from the grid's data keys at the edited row's index.
            var portalId = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalId"].ToString());
            var httpsActive = ((CheckBox) item["https"].Controls[0]).Checked;
            var portalNotHttps = true;
            // HTTPS can be turned on only for a portal with at most one website; e.g. two websites
            // gives an alert and nothing is saved. A null website list counts as allowed.
            if (httpsActive)
            {
                var websiteForPortal = WebsiteHelper.GetWebsites(GetEfContext(), portalId);
                if (websiteForPortal != null)
                {
                    if (websiteForPortal.Count > 1)
                    {
                        portalNotHttps = false;
                        pnl.Alert(Translations.Website.HTTPScannotbeactivated);
                    }
                }
            }
            if (portalNotHttps)
            {
                DateTime? expiryDate;
                var expireText = ((TextBox)item["ExpiryDate"].Controls[0]).Text;
                // An empty box clears the date; unparsable text alerts and returns before anything
                // is saved, and the shared website list and dropdown are then not refreshed.
                if (string.IsNullOrEmpty(expireText))
                {
                    expiryDate = null;
                }
                else
                {
                    DateTime date;
                    if (!DateTime.TryParse(expireText, out date))
                    {
                        pnl.Alert(Translations.Website.WrongDateFrmat);
                        return;
                    }
                    // TryParse only validates; the stored value is parsed again from the box.
                    expiryDate = DateTime.Parse(((TextBox)item["ExpiryDate"].Controls[0]).Text);
                }
                DateTime? autoDeleteDate;
                var autodeleteText = ((TextBox)item["AutoDeleteDate"].Controls[0]).Text;
                if (string.IsNullOrEmpty(autodeleteText))
                {

                    autoDeleteDate = null;
                }
                else
                {
                    DateTime date;
                    // Same rule as the expiry date: empty means null, bad text stops the whole
                    // update.
                    if (!DateTime.TryParse(autodeleteText, out date))
                    {
                        pnl.Alert(Translations.Website.WrongDateFrmat);
                        return;
                    }
                    autoDeleteDate = DateTime.Parse(((TextBox)item["AutoDeleteDate"].Controls[0]).Text);
                }

                string membershipProvider;
                if (string.IsNullOrEmpty(membershipProviderName))
                {
                    // With no provider chosen, the SQL provider's enum name is stored.
                    membershipProvider = MembershipManager.MembershipProviderType.SQL.ToString();
                }
                else
                {
                    membershipProvider = membershipProviderName;
                }
                // Only the id and these four fields are set on a fresh entity; which columns are
                // written is decided by PortalHelper.UpdatePortal.
                var portal = new Portal();
                portal.PortalId = portalId;
                portal.MembershipProviderName = membershipProvider;
                portal.ExpiryDate = expiryDate;
                portal.AutoDeleteDate = autoDeleteDate;
                portal.HTTPS = httpsActive;
                PortalHelper.UpdatePortal(GetEfContext(), portal);
            }
            Global.GlobalWebsites.Clear();
            Global.GlobalWebsites = WebsiteHelper.GetAllWebsites(ContextFactory.GetEfContextPerRequest());
            // DataBind is used here rather than Rebind, unlike the create and delete handlers.
            grdPortals.DataBind();
            BindPortalsDropDown();

        }

        protected void grdPortal_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // For display rows a lock icon is added to the https cell when the HTTPS data key
            // reads "true", compared without regard to case.
            if (e.Item is GridDataItem)
            {
               GridDataItem dataItem = (GridDataItem)e.Item;

                var httpsImage = new Image();
                httpsImage.ImageUrl = "../images/lock-16.png";

                var cellHttps = dataItem.GetDataKeyValue("HTTPS");
                if(cellHttps != null)
                {
                    if(cellHttps.ToString().ToLower() == "true")
                    {
                        dataItem["https"].Controls.Add(httpsImage);
                    }
                }
            }


            // In edit mode the provider combo is refilled with one item per MembershipProviderType
            // value, then the portal's current provider is selected by its text; a name not in the
            // enum leaves nothing selected.
            if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {
                var item = (GridEditableItem)e.Item;
                var membershipProviderComboBox = (RadComboBox)item["membershipProviders"].Controls[0];
                membershipProviderComboBox.Items.Clear();

                foreach (var providerEnum in Enum.GetValues(typeof(MembershipManager.MembershipProviderType)))
                {
                    var providerType = new RadComboBoxItem();
                    providerType.Text = providerEnum.ToString();
                    membershipProviderComboBox.Items.Add(providerType);
                }
                var value = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalId"].ToString();
                var portalId = new Guid(value);
                var membershipName = MembershipManager.GetMembershipProviderName(portalId, GetEfContext());
                var selectedItem = membershipProviderComboBox.FindItemByText(membershipName);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }
        }

        /// <summary>
        /// Builds the grid cell HTML: the bold portal name, then each website URL on its own line,
        /// all HTML-encoded; e.g. a portal with two websites yields the name followed by two URL
        /// lines, each ending in a line break.
        /// </summary>
        protected static string GetPortalDetails(string portalName, Guid portalId)
        {
            var output = string.Empty;

            EntityCollection websiteCollection = WebsiteManager.GetWebsites(portalId);

            foreach (WebsiteEntity website in websiteCollection)
            {
                output += System.Web.HttpUtility.HtmlEncode(website.Url) + "<br />";
            }

            return "<b>" + System.Web.HttpUtility.HtmlEncode(portalName) + "</b><br />" + output;
        }

        public static string GetDeleteConfirmMessage(string portalName)
        {
            // The name is inserted as given, and the \n breaks lay out the confirmation text.
            var deleteConfirmationMessage = "Are you sure that you want to delete the following portal? \n\n      " + portalName + "\n\nAll records and users of this portal will be permanently deleted. \nThis cannot be undone";

            return deleteConfirmationMessage;
        }

        #region Translations

        /// <summary>
        /// Column headers are found by unique name; PortalsUsedLabel gets only its caption here,
        /// and Licencing appends the count after it.
        /// </summary>
        private void Translate()
        {
            grdPortals.MasterTableView.Columns.FindByUniqueName("Portal").HeaderText = Translations.Common.Portal; 
            grdPortals.MasterTableView.Columns.FindByUniqueName("PortalName").HeaderText = Translations.Common.PortalName; 
            grdPortals.MasterTableView.Columns.FindByUniqueName("ExpiryDate").HeaderText = Translations.Common.Expires;
            grdPortals.MasterTableView.Columns.FindByUniqueName("AutoDeleteDate").HeaderText = Translations.Website.AutoDeleteDate;
            PortalsUsedLabel.Text = Translations.Website.PortalsUsed; 
            AddNewPortalLabel.Text = Translations.Website.AddNewPortal; 
            nameLabel.Text = Translations.Common.PortalName; 
            urlLabel.Text = Translations.Common.PortalURL; 
            adminUsernameLabel.Text = Translations.Website.AdminUserName; 
            adminEmailLabel.Text = Translations.Website.AdminEmail; 
            adminPasswordLabel.Text = Translations.Website.AdminPassword; 
            ConfirmPasswordLabel.Text = Translations.Website.ConfirmPassword; 
            clonePortalLabel.Text = Translations.Website.ApplyLookAndFeelFrom; 
            PortalExpiryDateLabel.Text = Translations.Website.ExpiryDate; 
            portalExistsLabel.Text = Translations.Website.PortalOrURLAlreadyExists; 
            PortalNameLengthError.Text = Translations.Website.PortalNameTooLong; 
            autoDeletCompulsaryLabel.Text = Translations.Website.MustChooseAutoDeleteDate; 
            expiryDateCompulsaryLabel.Text = Translations.Website.MustChooseExpiryDate; 
        }

        #endregion

    }
}
#pragma warning restore 1591
