/*
 * Lets a portal administrator pick a pricing mode and a payment provider, edit the account-code
 * screen settings, and edit or delete configuration rows in a grid. Changing the provider or
 * pricing-mode combo writes to portal configuration at once through ConfigurationManager, then
 * reloads the cached Global.GlobalConfigs so later cached reads see the change. The chosen
 * provider's settings control is loaded at runtime into ProviderPanel, and ViewState["Provider"]
 * keeps the provider combo value across postbacks so the pricing-mode handler and ReloadProvider
 * can restore or rebuild it. createview shows the stored state, refresh_AccountConfigurationPanel
 * fills the account controls from configuration, and Save_Click writes them back and redirects to
 * Default.aspx. The provider handler accepts Stripe or Wpm only while the pricing mode is
 * CostManager.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Web.Controls;
using System.Web.UI;
using WorkFlow = Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs;
using Zalrivex.Skyline.Web.Pages.Widgets;
using Zalrivex.Skyline.Web.Core.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Library;
using Telerik.Web.UI;
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PaymentSetup : AdminBasePage
    {
        /// <summary>
        /// Typed view of the request profile; the cast runs on every read and throws
        /// InvalidCastException if Context.Profile is another type.
        /// </summary>
        protected global::ProfileCommon Profile
        {
            get
            {
                return (global::ProfileCommon)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast on every read like Profile.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Hides Page.Master with the site's own master type so handlers can call its Refresh after
        /// grid edits.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }


        /// <summary>
        /// Both flags are set after base.OnInit returns, so any code inside base.OnInit still sees
        /// their earlier values.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        /// <summary>
        /// Puts localized captions on the account controls; the search type list is read by index,
        /// so it must hold at least two items with exact first and partial second, or Items[1]
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        protected void TranslateUi()
        {
            SearchbuttonCheckBox.Text = Website.SearchButton;
            UxRadioSearchType.Items[0].Text = Website.Exact;
            UxRadioSearchType.Items[1].Text = Website.Partial;
            uxLabelUserPrompt.Text = Website.UserPrompt;
            UxLabelIncorrectMessage.Text = Website.IncorrectAccountCodeMessage;
            uxLabelAccountCode.Text = Website.AccountCode;
            uxLabelAccountName.Text = Website.AccountCodeName;
            uxLabelAccountDesc.Text = Website.AccountCodeDescription;
            uxLabelDelivery.Text = Common.Delivery;
            uxLabelPriority.Text = Common.Priority;
            UxCheckBoxDisableName.Text = Common.Hidden;
            UxCheckBoxDisableDesc.Text = Common.Hidden;
        }
        /// <summary>
        /// Fills the provider combo; calling it twice adds the four items again, because nothing is
        /// cleared first.
        /// </summary>
        public void bindPaymentProvidersDropDown()
        {
            // Values are numeric strings that the handlers pass to Enum.Parse, so each must equal
            // the underlying number of the PaymentProvider member it stands for.
            RadComboBoxItem itemn = new RadComboBoxItem("Not Required", "3");
            PaymentProvidersDropDown.Items.Add(itemn);
            RadComboBoxItem itemMerchant = new RadComboBoxItem("Account", "2");
            PaymentProvidersDropDown.Items.Add(itemMerchant);
            RadComboBoxItem itemStripe = new RadComboBoxItem("Stripe", "4");
            PaymentProvidersDropDown.Items.Add(itemStripe);
            RadComboBoxItem itemWpm = new RadComboBoxItem("WPM Education", "5");
            PaymentProvidersDropDown.Items.Add(itemWpm);
            // "3" starts selected, and createview only changes the selection when it finds stored
            // provider settings.
            PaymentProvidersDropDown.SelectedValue = "3";
        }
        /// <summary>
        /// Applies a provider as soon as it is picked: it loads the matching settings control,
        /// writes the checkout settings for the portal, and records the choice in
        /// ViewState["Provider"].
        /// </summary>
        protected void PaymentProvidersDropDown_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {

            // An empty value would make Enum.Parse throw ArgumentException, so nothing happens
            // until an item is selected.
            if (PaymentProvidersDropDown.SelectedValue != string.Empty)
            {
                if (ViewState["Provider"] != null)
                {
                    var providerSelected = (PaymentProvider)Enum.Parse(typeof(PaymentProvider),
                                                                  ViewState["Provider"].ToString());
                }
                // Enum.Parse accepts numeric text, so "4" becomes the member whose value is 4; a
                // number with no matching member still parses and ends in the final else branch.
                var providerSelectedd = (PaymentProvider)Enum.Parse(typeof(PaymentProvider),
                                                                        PaymentProvidersDropDown.SelectedValue);

                // Card providers need the pricing mode to be CostManager (compared
                // case-insensitively); otherwise the alert shows and the method returns before any
                // configuration write, ViewState update or cache reload.
                if (providerSelectedd == PaymentProvider.Stripe || providerSelectedd == PaymentProvider.Wpm)
                {
                    if (pricingmodeDropDown.SelectedValue.ToString().ToLower() != "costmanager")
                    {
                        RadAjaxPanel1.Alert(Website.pricingmodeneedstobesettoAutomatic);
                        AccountConfigurationPanel.Visible = false;
                        return;
                    }
                    else if (providerSelectedd == PaymentProvider.Stripe)
                    {
                        // Only one provider panel is shown at a time, so the account panel is
                        // hidden before the settings control is loaded.
                        AccountConfigurationPanel.Visible = false;
                        ProviderPanel.Visible = true;
                        // Clearing first keeps a single provider control in the panel; the fixed
                        // ID lets the same control get its posted values when it is loaded again
                        // on a later request.
                        ProviderPanel.Controls.Clear();
                        var uc = LoadControl("~/Admin/PaymentProviderControls/Stripe.ascx");
                        uc.ID = "StripeProvider";
                        ProviderPanel.Controls.Add(uc);
                        // The combo value is stored rather than the enum name, and ReloadProvider
                        // parses it the same way.
                        ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        // Card payment marks payment as required and turns the accounts screen off
                        // for the portal.
                        ConfigurationManager.Update(PortalId, "true", "checkout.paymentrequired");
                        ConfigurationManager.Update(PortalId, "False", "accounts.showaccountsscreen");
                    }
                    else if (providerSelectedd == PaymentProvider.Wpm)
                    {
                        AccountConfigurationPanel.Visible = false;
                        ProviderPanel.Visible = true;
                        ProviderPanel.Controls.Clear();
                        var uc = LoadControl("~/Admin/PaymentProviderControls/Wpm.ascx");
                        uc.ID = "WpmProvider";
                        ProviderPanel.Controls.Add(uc);
                        ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        ConfigurationManager.Update(PortalId, "true", "checkout.paymentrequired");
                        ConfigurationManager.Update(PortalId, "False", "accounts.showaccountsscreen");
                    }
                }
                else if (providerSelectedd == PaymentProvider.Account)
                {
                    // Account mode drops any loaded provider control, stores "account" as
                    // checkout.payment with payment not required, and then fills the account panel
                    // from the stored settings.
                    ProviderPanel.Controls.Clear();
                    ProviderPanel.Visible = false;
                    ConfigurationManager.Update(PortalId, "account", "checkout.payment");
                    ConfigurationManager.Update(PortalId, "false", "checkout.paymentrequired");
                    ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                    AccountConfigurationPanel.Visible = true;
                    refresh_AccountConfigurationPanel();

                }
                else
                {
                    // Any other value, such as "Not Required", hides both panels and marks payment
                    // not required; checkout.payment keeps its previous value.
                    AccountConfigurationPanel.Visible = false;
                    ProviderPanel.Controls.Clear();
                    ProviderPanel.Visible = false;
                    ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                    ConfigurationManager.Update(PortalId, "false", "checkout.paymentrequired");
                }

                // Runs after every branch that reaches it so cached lookups such as createview's
                // Pricing.Mode read see the new settings.
                Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());
            }


        }

        /// <summary>
        /// Rebuilds the provider settings control named by ViewState["Provider"]; nothing happens
        /// when ViewState holds no provider.
        /// </summary>
        private void ReloadProvider()
        {
            if (ViewState["Provider"] != null)
            {
                string selectedProvider = ViewState["Provider"].ToString();
                // The stored text is a combo value such as "4"; non-numeric text that is not a
                // member name would throw here.
                var provider = (PaymentProvider)Enum.Parse(typeof(PaymentProvider), selectedProvider);
                // The checks are separate ifs, but one parsed value can match only one of them, so
                // at most one control is loaded.
                if (provider == PaymentProvider.PayPal)
                {
                    ProviderPanel.Controls.Clear();
                    var uc = LoadControl("~/Admin/PaymentProviderControls/Paypal.ascx");
                    uc.ID = "PayPalProvider";
                    ProviderPanel.Controls.Add(uc);
                    // Re-stores the current combo value; the pricing-mode handler sets the combo
                    // from ViewState just before calling this, so the value normally stays the
                    // same.
                    ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                }
                if (provider == PaymentProvider.Stripe)
                {
                    ProviderPanel.Controls.Clear();
                    var uc = LoadControl("~/Admin/PaymentProviderControls/Stripe.ascx");
                    uc.ID = "StripeProvider";
                    ProviderPanel.Controls.Add(uc);
                    ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                }
                 if (provider == PaymentProvider.Wpm)
                {
                    ProviderPanel.Controls.Clear();
                    var uc = LoadControl("~/Admin/PaymentProviderControls/Wpm.ascx");
                    uc.ID = "WpmProvider";
                    ProviderPanel.Controls.Add(uc);
                    ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                }
                
            }
        }
        /// <summary>
        /// Converts a bound value to a checkbox state; text such as "True" or "false" parses in any
        /// case, while "1", an empty string or DBNull gives false, and a null value throws
        /// NullReferenceException on ToString.
        /// </summary>
        protected bool getChecked(Object value)
        {
            bool ok = false;
            if (!bool.TryParse(value.ToString(), out ok))
            {
                return false;
            }
            
            return ok;
        }
        /// <summary>
        /// Converts a bound value to a date using the current culture; text that does not parse
        /// returns today's date at midnight rather than the current time.
        /// </summary>
        protected DateTime getDate(Object value)
        {
            DateTime ok = DateTime.Now;
            
            if (!DateTime.TryParse(value.ToString(), out ok))
            {
                return DateTime.Today;
            }
            return ok;
        }
        /// <summary>
        /// "Off", "CostManager" and "manual" are offered; "manual" is shown as "Quotes" in the UI.
        /// </summary>
        public void bindpricingmode()
        {
            // These values are what pricing.mode stores, and the switches in createview and the
            // pricing-mode handler compare against them lowercased.
            foreach (string pricemode in new string[] {"Off","CostManager","manual" })
            {
                string text;
                string value;
                if (pricemode == "manual") // replace manual with "Quotes" in the UI, so that it match the Orders website
                {
                    text = "Quotes";
                    value = pricemode;
                }
                else
                {
                    text = pricemode;
                    value = pricemode;
                }
                RadComboBoxItem item = new RadComboBoxItem(text, value);
                pricingmodeDropDown.Items.Add(item);
            }
        }
        /// <summary>
        /// Sets up the provider area from stored settings: Pricing.Mode comes from the cached
        /// Global.GlobalConfigs and chooses which controls are visible; any mode outside the cases
        /// leaves visibility untouched.
        /// </summary>
        public void createview()
        {
            
            switch (ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId).ToLower())
            {
                case "off":
                    msg.Visible = false;
                    PaymentProvidersDropDown.Visible = false;
                    ProviderPanel.Visible = false;
                    AccountConfigurationPanel.Visible = false;
                    break;
                // "pricemanager" shares the CostManager path, so older stored values still show
                // the provider choices.
                case "pricemanager":
                case "costmanager":
                    msg.Visible = true;
                    PaymentProvidersDropDown.Visible = true;
                    // The payment keys are read through a fresh context rather than the cache;
                    // missing values fall back to "" for the provider and "false" for required.
                    var context = GetEfContext();
                    var providerSelected = ConfigHelper.GetConfigString("checkout.payment", PortalId, context) ?? string.Empty;
                    var paymentRequired = ConfigHelper.GetConfigString("checkout.paymentrequired", PortalId,context) ?? "false";
                    // Convert.ToBoolean needs "True" or "False" text in any case and throws on
                    // anything else. Example: paymentrequired "True" with checkout.payment
                    // "Stripe" lowercases to "stripe", loads the Stripe control and selects "4".
                    if (Convert.ToBoolean(paymentRequired))
                    {
                        if (providerSelected.ToLower() == "stripe")
                        {
                            AccountConfigurationPanel.Visible = false;
                            ProviderPanel.Visible = true;
                            ProviderPanel.Controls.Clear();
                            var uc = LoadControl("~/Admin/PaymentProviderControls/Stripe.ascx");
                            uc.ID = "StripeProvider";
                            ProviderPanel.Controls.Add(uc);
                            PaymentProvidersDropDown.SelectedValue = "4";
                            ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        }
                         // A required payment with a provider other than stripe or wpm leaves the
                         // panels and the combo selection as they were.
                         if (providerSelected.ToLower() == "wpm")
                        {
                            AccountConfigurationPanel.Visible = false;
                            ProviderPanel.Visible = true;
                            ProviderPanel.Controls.Clear();
                            var uc = LoadControl("~/Admin/PaymentProviderControls/Wpm.ascx");
                            uc.ID = "WpmProvider";
                            ProviderPanel.Controls.Add(uc);
                            PaymentProvidersDropDown.SelectedValue = "5";
                            ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        }
                        
                    }
                    else if (providerSelected.ToLower() == "account")
                    {
                        PaymentProvidersDropDown.SelectedValue = "2";
                        ProviderPanel.Controls.Clear();
                        ProviderPanel.Visible = false;
                        ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        AccountConfigurationPanel.Visible = true;
                        refresh_AccountConfigurationPanel();
                    }
                    break;
                // Quote mode cannot take card payment, so a stored required payment raises the
                // same alert used by the provider handler.
                case "manual":
                    msg.Visible = true;
                    PaymentProvidersDropDown.Visible = true;
                    // This read goes through the cache with the key spelled
                    // "CheckOut.PaymentRequired", unlike the lowercase key used in the CostManager
                    // branch.
                    if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.PaymentRequired", PortalId)))
                    {
                        RadAjaxPanel1.Alert(Website.pricingmodeneedstobesettoAutomatic);
                        PaymentProvidersDropDown.SelectedValue = "1";
                    }
                    else if (ConfigurationManager.GetValue("checkout.payment", PortalId).ToLower() == "account")
                    {
                        PaymentProvidersDropDown.SelectedValue = "2";
                        ProviderPanel.Controls.Clear();
                        ProviderPanel.Visible = false;
                        ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                        AccountConfigurationPanel.Visible = true;
                        refresh_AccountConfigurationPanel();
                    }
                    break;
            }

        }

        /// <summary>
        /// Stores the newly chosen pricing mode for the portal and re-fits the provider area to it;
        /// e.Value is the chosen item's value, such as "CostManager".
        /// </summary>
        protected void pricingmodeDropDown_SelectedIndexChanged(object o, WorkFlow e)
        {
            switch (e.Value.ToLower())
            {
                case "off":
                    ConfigurationManager.Update(PortalId, e.Value, "pricing.mode");
                    ConfigurationManager.Update(PortalId, "false", "checkout.paymentrequired");
                    ProviderPanel.Visible = false;
                    AccountConfigurationPanel.Visible = false;
                    // Turning pricing off resets both the stored provider and the combo to "3" and
                    // marks payment as not required.
                    ViewState["Provider"] = "3";
                    PaymentProvidersDropDown.SelectedValue = "3";
                    break;
                case "pricemanager":
                case "costmanager":
                case "manual":
                    msg.Visible = true;
                    PaymentProvidersDropDown.Visible = true;
                    ConfigurationManager.Update(PortalId, e.Value, "pricing.mode");
                    // The stored setting is read after pricing.mode has been written, so the check
                    // sees this request's required flag.
                    if (ConfigurationManager.GetValue("checkout.paymentrequired", PortalId).ToLower() == "true")
                    {
                        // Restores the card provider chosen earlier; if ViewState holds nothing,
                        // the cast gives null.
                        PaymentProvidersDropDown.SelectedValue = (string)ViewState["Provider"]; // the card provider chosen before
                        // Any mode except CostManager (for example "manual") shows the alert and
                        // empties the provider panel; the break still leads to the cache reload
                        // below.
                        if (pricingmodeDropDown.SelectedValue.ToString().ToLower() != "costmanager")
                        {
                            RadAjaxPanel1.Alert(Website.pricingmodeneedstobesettoAutomatic);
                            AccountConfigurationPanel.Visible = false;
                            ProviderPanel.Visible = false;
                            ProviderPanel.Controls.Clear();

                            break;
                        }
                        else ReloadProvider();
                    }
                    else
                    {
                        // With payment not required and "account" stored as the payment, the
                        // account settings are written again and the account panel is shown
                        // filled.
                        if (ConfigurationManager.GetValue("checkout.payment", PortalId).ToLower() == "account")
                        {
                            PaymentProvidersDropDown.SelectedValue = "2";
                            ProviderPanel.Controls.Clear();
                            ProviderPanel.Visible = false;
                            ConfigurationManager.Update(PortalId, "account", "checkout.payment");
                            ConfigurationManager.Update(PortalId, "false", "checkout.paymentrequired");
                            ViewState["Provider"] = PaymentProvidersDropDown.SelectedValue;
                            AccountConfigurationPanel.Visible = true;
                            refresh_AccountConfigurationPanel();
                        }
                    }
                    
                    break;

            }
            // Reloads the cache after every case, including a mode that matched no case.
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());
        }

        /// <summary>
        /// Saves one edited grid row: the row's data keys give its id, key, data type and portal,
        /// and Configuration.GetNewValue reads the edited value from the row according to its data
        /// type.
        /// </summary>
        protected void portalgrdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            var item = e.Item as GridEditableItem;
            // The Guid constructor throws FormatException if the stored id text is not in a Guid
            // format.
            var id = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.ConfigurationId.Name].ToString());
            var key = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["Key"].ToString();
            var type = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DataType"].ToString();
            string outp = Configuration.GetNewValue(type, item);
            var portal = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PortalId"];
            
            //Check to see if the Checkout.PaymentRequired is enabled, if so force the Pricing.Mode to "CostManager"
            if (key.ToLower().Contains("checkout.paymentrequired"))
            {
                if (outp.ToLower() == "true")
                {
                    // Written before the row itself, so the pricing mode and approval change even
                    // if the row update below fails.
                    ConfigurationManager.Update(PortalId, "CostManager", "pricing.mode");
                    ConfigurationManager.Update(PortalId, "off", "approval.required");
                }
                 
            }

            // A row whose PortalId is DBNull is not changed in place; instead a new entry with the
            // same key and the new value is added for the current portal.
            if (portal != DBNull.Value)
            {
                ConfigurationManager.Update(id, outp);
            }
            else
            {
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add(key, outp, PortalId);
            }
            // Reloads the cache before the master page refreshes so the refresh reads the new
            // values.
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());
            Master.Refresh();
        }

        /// <summary>
        /// Deletes the row by its configuration id, reloads the cached GlobalConfigs and then refreshes the master page.
        /// </summary>
        protected void portalgrdSettings_DeleteCommand(object source, GridCommandEventArgs e)
        {
            var item = e.Item;
            var id = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.ConfigurationId.Name].ToString());
            // The delete button is shown only for rows that carry a PortalId (see
            // OnItemDataBound), so rows without one are not offered for deletion.
            ConfigurationManager.Delete(id);
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());
            Master.Refresh();
        }

        #region Paging Sorting and Filtering

        /// <summary>
        /// Sets up each data row as it binds: shows the delete button only for rows with a PortalId
        /// and builds the edit control for a row in edit mode.
        /// </summary>
        protected void portalgrdSettings_OnItemDataBound(object source, GridItemEventArgs e)
        {
            // An exact type comparison, so header, footer and any type derived from GridDataItem
            // are skipped.
            if (e.Item.GetType() == typeof(GridDataItem))
            {
                var item = (GridDataItem)e.Item;
                if (item.GetDataKeyValue("PortalId") != DBNull.Value)
                {
                    // Assumes the first control in the delete cell is an ImageButton; another
                    // control type would make the cast throw.
                    var button = (ImageButton)item["DeleteColumn"].Controls[0];
                    button.Visible = true;
                }
                else
                {
                    var button = (ImageButton)item["DeleteColumn"].Controls[0];
                    button.Visible = false;
                }
                if (e.Item.IsInEditMode)
                {
                    ArrayList options = new ArrayList();
                    string type = item.GetDataKeyValue("DataType").ToString();
                    var availableValues = item.GetDataKeyValue("AvailableValues");
                    // AvailableValues is split on commas without trimming, so "Off, CostManager"
                    // gives "Off" and " CostManager"; DBNull gives an empty list.
                    if (availableValues != DBNull.Value)
                    {
                        string[] terms = availableValues.ToString().Split(',');

                        foreach (string term in terms)
                        {
                            options.Add(term);
                        }
                    }

                    var editBox = item.FindControl("EditPanel") as Panel;
                    // The data type and option list decide which edit control is placed in the
                    // row's EditPanel.
                    Zalrivex.Skyline.Web.Pages.Configuration.AddEditControlToGrid(type, options, item, editBox);
                }
            }
        }



        #endregion


        /// <summary>
        /// Loads the stored account settings into the checkboxes (the hide and search options too) and
        /// the search type list, and the stored captions and masks into their boxes. Convert.ToBoolean
        /// requires each setting to hold "True"/"False" text, so any other value throws.
        /// </summary>
        private void refresh_AccountConfigurationPanel()
        {
            if (Convert.ToBoolean(ConfigurationManager.GetValue("accounts.showaccountsscreen", PortalId)))
            { ShowAccountPageCheckBox.Checked = true;}
            else ShowAccountPageCheckBox.Checked = false;
           
            if (Convert.ToBoolean(ConfigurationManager.GetValue("accounts.accountcodemandatory", PortalId)))
            { AccountcodemandatoryCheckBox.Checked = true;}
            else AccountcodemandatoryCheckBox.Checked = false;
           
            if (Convert.ToBoolean(ConfigurationManager.GetValue("accounts.textboxmodevalidate", PortalId)))
            { ValidateAccountCodeCheckBox.Checked = true;}
            else
            { ValidateAccountCodeCheckBox.Checked = false;}
            
            var useAccountNameValue = ConfigurationManager.GetValue("accounts.UseAccountName", PortalId);
            // Only the exact text "True" checks this box, while the three settings above go
            // through Convert.ToBoolean and accept any case.
            AccountCodeOrAccountNameCheckbox.Checked = useAccountNameValue == "True";

            AccountCodeTextBox.Text = ConfigurationManager.Getaccountcaption(PortalId);
            UxTextIncorrectMessage.Text = ConfigurationManager.GetValue("IncorrectAccountCodeMessage", PortalId);
            uxTextBoxAccountCode.Text = ConfigurationManager.GetValue("accounts.AccountCodeLabel", PortalId);
            uxTextBoxAccountName.Text = ConfigurationManager.GetValue("accounts.AccountNameLabel", PortalId);
            uxTextBoxAccountDesc.Text = ConfigurationManager.GetValue("accounts.AccountDescLabel", PortalId);
            uxTextBoxDelivery.Text = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
            uxTextBoxPriority.Text = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
            uxTextBoxAccountCodeMask.Text = ConfigurationManager.GetValue("accounts.AccountCodeMask", PortalId);
            uxTextBoxAccountNameMask.Text = ConfigurationManager.GetValue("accounts.AccountNameMask", PortalId);
            uxTextBoxAccountDescMask.Text = ConfigurationManager.GetValue("accounts.AccountDescMask", PortalId);
            // Both hide boxes are checked for any stored text except "false" in some case, so an
            // empty value hides the field.
            UxCheckBoxDisableName.Checked = ConfigurationManager.GetValue("accounts.HideAccountName", PortalId).ToLower() != "false";
            UxCheckBoxDisableDesc.Checked = ConfigurationManager.GetValue("accounts.HideAccountDescription", PortalId).ToLower() != "false";
            SearchbuttonCheckBox.Checked = ConfigurationManager.GetValue("accounts.showfilter", PortalId).ToLower() == "true";
            // Any search type other than "exact", including an empty one, selects "partial".
            UxRadioSearchType.SelectedValue = ConfigurationManager.GetValue("SearchType", PortalId).ToLower() == "exact" ? "exact" : "partial";

            // Validated codes come from a list, so masks and the hide options are locked while
            // validation is on, matching ValidateAccountCodeCheckBox_CheckedChanged.
            bool valchecked = ValidateAccountCodeCheckBox.Checked;

            uxTextBoxAccountCodeMask.Enabled = !valchecked;
            uxTextBoxAccountNameMask.Enabled = !valchecked;
            UxCheckBoxDisableName.Enabled = !valchecked;
            UxCheckBoxDisableDesc.Enabled = !valchecked;
            uxTextBoxAccountDescMask.Enabled = !valchecked;
           
            // "textbox" selects the first item and "grid" the second; any other mode leaves the
            // current selection unchanged.
            if (ConfigurationManager.GetValue("accounts.accountpagemode", PortalId).ToLower() == "textbox")
            {
                RadioButtonList1.Items[0].Selected = true; RadioButtonList1.Items[1].Selected = false;
            }
            else if (ConfigurationManager.GetValue("accounts.accountpagemode", PortalId).ToLower() == "grid")
            {
                RadioButtonList1.Items[0].Selected = false; RadioButtonList1.Items[1].Selected = true;
            }

            // When the portal shows specific accounts, the validation and mandatory boxes are
            // locked with a tooltip but still show their stored values.
            var filterSpecificAccounts = AccountManager.ShowSpecificAccounts(GetEfContext(), this.PortalId);
            if (filterSpecificAccounts)
            {
                ValidateAccountCodeCheckBox.Enabled = false;
                ValidateAccountCodeCheckBox.ToolTip = "Option disabled because User Accounts are used";

                AccountcodemandatoryCheckBox.Enabled = false;
                AccountcodemandatoryCheckBox.ToolTip = "Option disabled because User Accounts are used";
            }
        }

        /// <summary>
        /// Writes the account panel back to configuration through a per-request context, then
        /// reloads the cache and redirects.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {

            var context = ContextFactory.GetEfContextPerRequest(); //Access context through static ContextFactory 


            //Save Account index page info set     
            ConfigHelper.Update(PortalId, ShowAccountPageCheckBox.Checked ? "True" : "False", "accounts.showaccountsscreen", "text", context);
            // Checkbox states are stored as "True" or "False" text, which
            // refresh_AccountConfigurationPanel later reads back through Convert.ToBoolean.
            ConfigHelper.Update(PortalId, AccountcodemandatoryCheckBox.Checked ? "True" : "False", "accounts.accountcodemandatory", "text", context);
            ConfigHelper.Update(PortalId, ValidateAccountCodeCheckBox.Checked ? "True" : "False", "accounts.textboxmodevalidate", "text", context);
            ConfigHelper.Update(PortalId, AccountCodeOrAccountNameCheckbox.Checked ? "True" : "False", "accounts.UseAccountName", "boolean", context);

            //If the ValidateAccountCodeCheckBox is checked, clear and disable the rest of the account config fields
            if (ValidateAccountCodeCheckBox.Checked)
            {
                ConfigHelper.Update(PortalId, "True", "accounts.HideAccountName", "text", context);
                ConfigHelper.Update(PortalId, "True", "accounts.HideAccountDescription", "text", context);
                uxTextBoxAccountCodeMask.Text = string.Empty;
                uxTextBoxAccountNameMask.Text = string.Empty;
                uxTextBoxAccountDescMask.Text = string.Empty;
            }
            else
            {
                ConfigHelper.Update(PortalId, UxCheckBoxDisableName.Checked ? "True" : "False", "accounts.HideAccountName", "text", context);
                ConfigHelper.Update(PortalId, UxCheckBoxDisableDesc.Checked ? "True" : "False", "accounts.HideAccountDescription", "text", context);
            }

            // "1" stores textbox mode and "2" grid mode; any other or no selection leaves the
            // stored mode alone.
            if (RadioButtonList1.SelectedValue == "1") { ConfigHelper.Update(PortalId, "textbox", "accounts.accountpagemode", "text", context); }
            if (RadioButtonList1.SelectedValue == "2") { ConfigHelper.Update(PortalId, "grid", "accounts.accountpagemode", "text", context); }
            // Search options are saved only when the filter box is enabled; SearchType is written
            // only while the filter is on, so turning it off keeps the last type.
            if(SearchbuttonCheckBox.Enabled == true)
            {
                if (SearchbuttonCheckBox.Checked)
                {
                    ConfigHelper.Update(PortalId, "True", "accounts.showfilter", "text", context);
                    ConfigHelper.Update(PortalId, UxRadioSearchType.SelectedItem.Value.ToString(), "SearchType", "text", context);
                }
                else ConfigHelper.Update(PortalId, "False", "accounts.showfilter", "text", context);
            }
            // Each caption and label is saved only when its box is not empty, so a stored text
            // cannot be cleared to empty from this page.
            if (AccountCodeTextBox.Text != string.Empty)
                ConfigurationManager.Setaccountcaption(AccountCodeTextBox.Text, PortalId);

            if (UxTextIncorrectMessage.Text != string.Empty)
                ConfigHelper.Update(PortalId, UxTextIncorrectMessage.Text, "IncorrectAccountCodeMessage", "text", context);

            if (uxTextBoxAccountCode.Text != string.Empty)
                ConfigHelper.Update(PortalId, uxTextBoxAccountCode.Text, "accounts.AccountCodeLabel", "text", context);

            if (uxTextBoxAccountName.Text != string.Empty)
                ConfigHelper.Update(PortalId, uxTextBoxAccountName.Text, "accounts.AccountNameLabel", "text", context);

            if (uxTextBoxAccountDesc.Text != string.Empty)
                ConfigHelper.Update(PortalId, uxTextBoxAccountDesc.Text, "accounts.AccountDescLabel", "text", context);

            if (uxTextBoxDelivery.Text != string.Empty)
                ConfigHelper.Update(PortalId, uxTextBoxDelivery.Text, "accounts.DeliveryLabel", "text", context);

            if (uxTextBoxPriority.Text != string.Empty)
                ConfigHelper.Update(PortalId, uxTextBoxPriority.Text, "accounts.PriorityLabel", "text", context);


            // Assigning the mask tests it; an invalid code or name mask turns its box red and
            // returns before the masks, the cache reload and the redirect, but after all settings
            // above are already written.
            try
            {
                MaskText.Mask = uxTextBoxAccountCodeMask.Text;
            }
            catch (Exception)
            {
                uxTextBoxAccountCodeMask.BorderColor = System.Drawing.Color.Red;
                return;
            }
            // Only the code and name masks go through this check; the description mask is stored
            // without it.
            try
            {
                MaskText.Mask = uxTextBoxAccountNameMask.Text;
            }
            catch (Exception)
            {
                uxTextBoxAccountNameMask.BorderColor = System.Drawing.Color.Red;
                return;
            }


            // With validation on, empty text is stored for all three masks whatever the boxes
            // hold.
            ConfigHelper.Update(PortalId, ValidateAccountCodeCheckBox.Checked ? String.Empty : uxTextBoxAccountCodeMask.Text, "accounts.AccountCodeMask", "text", context);
            ConfigHelper.Update(PortalId, ValidateAccountCodeCheckBox.Checked ? String.Empty : uxTextBoxAccountNameMask.Text, "accounts.AccountNameMask", "text", context);
            ConfigHelper.Update(PortalId, ValidateAccountCodeCheckBox.Checked ? String.Empty : uxTextBoxAccountDescMask.Text, "accounts.AccountDescMask", "text", context);

            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());
            // Response.Redirect with one argument ends the current response, so no code after it
            // runs.
            Response.Redirect("Default.aspx");
        }

        /// <summary>
        /// Leaves without writing the account panel; provider and pricing-mode changes were already
        /// stored when they were picked.
        /// </summary>
        protected void Cancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("Default.aspx");
        }

        /// <summary>
        /// The search type list is visible only while the search filter is on.
        /// </summary>
        protected void SearchbuttonCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SearchbuttonCheckBox.Checked) UxRadioSearchType.Visible = true;
            else UxRadioSearchType.Visible = false;
        }
        /// <summary>
        /// Applies the page-mode choice to the dependent controls: grid ("2") turns the filter on
        /// and hides both fields, while textbox ("1") hides the search controls and resets the
        /// search type to "partial".
        /// </summary>
        protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var value = RadioButtonList1.SelectedValue;
            bool validate = ValidateAccountCodeCheckBox.Checked;
            // The hide boxes start from the validation state or the stored settings, and grid mode
            // then overrides them. Example: validation off with grid gives both boxes checked and
            // disabled.
            if (validate)
            {
                UxCheckBoxDisableName.Checked = true;
                UxCheckBoxDisableDesc.Checked = true;
            }
            else
            {
                var settingValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.HideAccountName", PortalId);
                UxCheckBoxDisableName.Checked = !(settingValue.ToLower() == "false");
                settingValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.HideAccountDescription", PortalId);
                UxCheckBoxDisableDesc.Checked = !(settingValue.ToLower() == "false");
            }

            if (value == "2")
            {
                SearchbuttonCheckBox.Visible = true;
                UxRadioSearchType.Visible =true;
                SearchbuttonCheckBox.Checked = true;
                UxCheckBoxDisableName.Checked = true;
                UxCheckBoxDisableDesc.Checked = true;
            }
            else { SearchbuttonCheckBox.Visible = false; UxRadioSearchType.Visible = false;UxRadioSearchType.SelectedValue="partial"; }
            // The hide boxes can be changed only when validation is off and textbox mode is
            // chosen.
            UxCheckBoxDisableName.Enabled = !validate && value != "2";
            UxCheckBoxDisableDesc.Enabled = !validate && value != "2";
        }

        /// <summary>
        /// Locks or unlocks the mask boxes and the account-name option as validation is toggled,
        /// then sets the hide boxes by the same rules as RadioButtonList1_SelectedIndexChanged.
        /// </summary>
        protected void ValidateAccountCodeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool val = ValidateAccountCodeCheckBox.Checked;

            uxTextBoxAccountCodeMask.Enabled = !val;
            uxTextBoxAccountNameMask.Enabled = !val;
            uxTextBoxAccountDescMask.Enabled = !val;

            // Validation and account-name lookup exclude each other here: turning validation on
            // clears the name option and disables it.
            if (ValidateAccountCodeCheckBox.Checked) AccountCodeOrAccountNameCheckbox.Checked = false;
            AccountCodeOrAccountNameCheckbox.Enabled = !val;

            var value = RadioButtonList1.SelectedValue;

            // Validation or grid mode forces both fields hidden; otherwise the stored hide
            // settings are restored, with any text but "false" meaning hidden.
            if (val || value == "2")
            {
                UxCheckBoxDisableName.Checked = true;
                UxCheckBoxDisableDesc.Checked = true;
            }
            else
            {
                var settingValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.HideAccountName", PortalId);
                UxCheckBoxDisableName.Checked = !(settingValue.ToLower() == "false");
                settingValue = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.HideAccountDescription", PortalId);
                UxCheckBoxDisableDesc.Checked = !(settingValue.ToLower() == "false");
            }

            UxCheckBoxDisableName.Enabled = !val && value != "2";
            UxCheckBoxDisableDesc.Enabled = !val && value != "2";
        }
        /// <summary>
        /// Using the account name needs the name field shown, so its hide box is cleared and
        /// locked; unchecking only unlocks the box and leaves it cleared.
        /// </summary>
        protected void AccountCodeOrAccountNameCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if(AccountCodeOrAccountNameCheckbox.Checked)
            {
                UxCheckBoxDisableName.Checked = false;
                UxCheckBoxDisableName.Enabled = false;
                return;
            }
            UxCheckBoxDisableName.Enabled = true;
        }
    }
}
