/*
 * Admin page code-behind that reads and writes a portal's order approval settings: key/value
 * configuration entries through ConfigHelper, plus CustomEmail rows selected by portal and
 * EmailType 3, 4 and 7. The portal is chosen in PortalSelector1, whose handler copies its id into
 * the hidden field hidPortalId. LoadSettings and the approval checkbox handler read the id from
 * that field, while UxButtonSave_Click takes it straight from the selector. LoadSettings fills the
 * controls, putting translated default texts in place of empty stored values, and hides the
 * settings panels unless Approval.Required is "on". Saving writes every setting, then calls
 * LoadSettings so the form shows what was stored.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin 
{    
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    
    using Zalrivex.Skyline.Web;
    using Zalrivex.Skyline.Web.Controls;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.EntityCollections;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.SqlServerDataAccess;

  public partial class Admin_AppovalOptions : AdminBasePage, System.Web.SessionState.IRequiresSessionState
  {      
    /// <summary>
    /// Sets the AdminBasePage flags AllowHosts and AllowPortalAdmins during page initialization.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Both flags are assigned after base.OnInit has run.
      this.AllowHosts = true;
      this.AllowPortalAdmins = true;
    }

    /// <summary>
    /// Fills the approval level and three SLA dropdowns with fixed items; the item values are the
    /// strings that get saved and later matched. Each call appends, so running it twice on one
    /// control would duplicate the items.
    /// </summary>
    private void PopulateDropdows()
    {
      this.AddToDropdown(this.UxDropdownApprovalLevel, "Single level approval", "1");
      this.AddToDropdown(this.UxDropdownApprovalLevel, "Two level approval", "2");

      // SLA values are day counts stored as strings. For example, "Up to 1 week" stores "7", and
      // "Not Set" stores "0".
      this.AddToDropdown(this.UxDropdownListSLA1, "Not Set", "0");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 1 day", "1");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 2 day", "2");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 3 day", "3");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 1 week", "7");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 2 weeks", "14");
      this.AddToDropdown(this.UxDropdownListSLA1, "Up to 30 days", "30");

      // SLA2 and SLA3 share one value list with SLA1 ("0" through "30"); only the "Over" wording
      // differs, so a stored value can be matched in any of the three lists.
      this.AddToDropdown(this.UxDropdownListSLA2, "Not Set", "0");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 1 day", "1");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 2 days", "2");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 3 days", "3");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 1 week", "7");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 2 weeks", "14");
      this.AddToDropdown(this.UxDropdownListSLA2, "Over 30 days", "30");

      this.AddToDropdown(this.UxDropdownListSLA3, "Not Set", "0");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 1 day", "1");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 2 days", "2");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 3 days", "3");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 1 week", "7");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 2 weeks", "14");
      this.AddToDropdown(this.UxDropdownListSLA3, "Over 30 days", "30");
    }

    /// <summary>
    /// Sets control captions from the translation resources so the page follows the current
    /// language; it stores no data.
    /// </summary>
    private void Translate()
    {
      AdminTitle.Text = Zalrivex.Skyline.Translations.Website.OrderApprovalSettings;
      UxCheckBoxApprovalRequired.Text = Zalrivex.Skyline.Translations.Website.ApprovalRequired;

      UxLabelPanelHeading.Text = Zalrivex.Skyline.Translations.Website.ApprovalSettings;

      UxCheckBoxSelectOwnUsers.Text = Zalrivex.Skyline.Translations.Website.ApproversSelectOwnUsers;
      UxCheckBoxEditPrinting.Text = Zalrivex.Skyline.Translations.Website.ApproversEditPrintingDetails;
      UxCheckBoxEditAccount.Text = Zalrivex.Skyline.Translations.Website.ApproversEditAccount;
      UxCheckBoxRecalculatePrice.Text = Zalrivex.Skyline.Translations.Website.ApproversRecalculatePrice;
      UxCheckBoxEditCustomerDetails.Text = Zalrivex.Skyline.Translations.Website.ApproversEditCustomerDetails;
      UxCheckBoxDownloadPdf.Text = Zalrivex.Skyline.Translations.Website.ApproversDownloadPdf;
      
      UxCheckBoxApprovalNotesMadatory.Text = Zalrivex.Skyline.Translations.Website.ApproversHaveToFillNotes;

      UxLabelMessageToApprovers.Text = Zalrivex.Skyline.Translations.Website.MessageAboveApprovalNotes;
      UxLabelMessageText.Text = Zalrivex.Skyline.Translations.Website.Message;

      UxButtonBack.Text = Zalrivex.Skyline.Translations.Common.Back;
      UxButtonSave.Text = Zalrivex.Skyline.Translations.Common.Save;

      UxLabelEmailHeading.Text = Zalrivex.Skyline.Translations.Website.ApprovalEmails;
      UxLabelSubject1.Text = Zalrivex.Skyline.Translations.Website.Subject;
      UxLabelSubject2.Text = Zalrivex.Skyline.Translations.Website.Subject;
      UxLabelSubject3.Text = Zalrivex.Skyline.Translations.Website.Subject;
      UxLabelSubject4.Text = Zalrivex.Skyline.Translations.Website.Subject;
      UxLabelMessage1.Text = Zalrivex.Skyline.Translations.Website.Message;
      UxLabelMessage2.Text = Zalrivex.Skyline.Translations.Website.Message;
      UxLabelMessage3.Text = Zalrivex.Skyline.Translations.Website.Message;
      UxLabelMessage4.Text = Zalrivex.Skyline.Translations.Website.Message;

      UxLabelEmail1.Text = Zalrivex.Skyline.Translations.Website.EmailToUsersApproved;
      UxLabelEmail2.Text = Zalrivex.Skyline.Translations.Website.EmailToUsersDeclined;
      UxLabelEmail3.Text = Zalrivex.Skyline.Translations.Website.EmailToApprovers;


      // The two OrderId buttons and the link button are labelled to match the tokens their click
      // handlers append.
      UxButtonAddOrderId1.Text = Zalrivex.Skyline.Translations.Website.OrderId;
      UxButtonAddOrderId2.Text = Zalrivex.Skyline.Translations.Website.OrderId;
      UxButtonAddURL.Text = Zalrivex.Skyline.Translations.Website.ApprovalLink;

      UxLabelMessageHeading.Text = Zalrivex.Skyline.Translations.Website.MessageToUsers;
      UxLabelMessageToUsers.Text = Zalrivex.Skyline.Translations.Website.MessageDisplayedToUsers;
      UxLabelMessage.Text = Zalrivex.Skyline.Translations.Website.Message;
    }

    /// <summary>
    /// Rebuilds the form for the portal whose id is in hidPortalId. That field must hold a valid
    /// Guid string, or the Guid constructor throws a FormatException before any control changes.
    /// </summary>
    private void LoadSettings()
    {
      Guid portalId = new Guid(this.hidPortalId.Value);

      var db = this.GetEfContext();

      // A missing Approval.Required entry is treated as "off", so a portal with no configuration
      // shows approval as disabled.
      var approvers = db.Configurations
                      .Where(c => c.Key == "Approval.Required"
                                  && c.PortalId == portalId)
                      .Select(c => c.Value)
                      .FirstOrDefault() ?? "off";

      // Resets the checkbox and hides all three panels before the check below. When the early
      // return is taken, the page therefore shows approval as off, even if a previous portal had
      // it on.
      this.UxCheckBoxApprovalRequired.Checked = false;
      this.ApprovalPanelSettings.Visible = false;
      this.EmailPanelSettings.Visible = false;
      this.userMessagePanel.Visible = false;

      // The comparison ignores case: "ON" or "On" also enables the panels, and any other value,
      // including an empty string, leaves them hidden.
      if(approvers.ToLower() != "on")
      {
        return;
      }


      //approval is on, load up the settings
      this.UxCheckBoxApprovalRequired.Checked = true;
      this.ApprovalPanelSettings.Visible = true;
      this.EmailPanelSettings.Visible = true;
      this.userMessagePanel.Visible = true;

      // Clears earlier selections and texts first, so values from a previously loaded portal do
      // not survive when this portal has no stored value or has a value that matches no item.
      this.UxDropdownApprovalLevel.ClearSelection();
      this.UxDropdownListSLA1.ClearSelection();
      this.UxDropdownListSLA2.ClearSelection();
      this.UxDropdownListSLA3.ClearSelection();
      this.UxTextboxMessageToApprovers.Text = string.Empty;


      this.UxTextboxSubject1.Text = string.Empty;
      this.UxTextBoxMessage1.Text = string.Empty;
      this.UxTextboxSubject2.Text = string.Empty;
      this.UxTextBoxMessage2.Text = string.Empty;
      this.UxTextboxSubject3.Text = string.Empty;
      this.UxTextBoxMessage3.Text = string.Empty;
      this.UxTextboxSubject4.Text = string.Empty;
      this.UxTextBoxMessage4.Text = string.Empty;


      // Boolean entries hold bool.ToString output ("True"/"False"), which bool.Parse reads back in
      // any case. A missing entry gives unchecked, and a non-boolean string throws a
      // FormatException.
      string selectedUsers = ConfigHelper.GetConfigString("Approvers.SelectOwnUsers", portalId, this.GetEfContext());
      this.UxCheckBoxSelectOwnUsers.Checked = selectedUsers != null && bool.Parse(selectedUsers);

      // The level is selected only if the stored string matches an existing item. With a stored
      // "2", "Two level approval" is selected and the label shows the two-approver path; with no
      // match, nothing is selected.
      string approverLevel = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", portalId, this.GetEfContext());
      if (!string.IsNullOrEmpty(approverLevel) && this.UxDropdownApprovalLevel.FindItemByValue(approverLevel) != null)
      {
        this.UxDropdownApprovalLevel.FindItemByValue(approverLevel).Selected = true;
        this.UxLabelApprovalLevel.Text = this.GetApprovalLevelText(approverLevel);
      }
      
      // Each SLA entry follows the same rule: an empty or unmatched value leaves its dropdown with
      // no selection after the ClearSelection above.
      string sla1Level = ConfigHelper.GetConfigString("Approval.SLA1", portalId, this.GetEfContext());
      if (!string.IsNullOrEmpty(sla1Level) && this.UxDropdownListSLA1.FindItemByValue(sla1Level) != null)
      {
        this.UxDropdownListSLA1.FindItemByValue(sla1Level).Selected = true;
      }

      string sla2Level = ConfigHelper.GetConfigString("Approval.SLA2", portalId, this.GetEfContext());
      if (!string.IsNullOrEmpty(sla2Level) && this.UxDropdownListSLA2.FindItemByValue(sla2Level) != null)
      {
        this.UxDropdownListSLA2.FindItemByValue(sla2Level).Selected = true;
      }

      string sla3Level = ConfigHelper.GetConfigString("Approval.SLA3", portalId, this.GetEfContext());
      if (!string.IsNullOrEmpty(sla3Level) && this.UxDropdownListSLA3.FindItemByValue(sla3Level) != null)
      {
        this.UxDropdownListSLA3.FindItemByValue(sla3Level).Selected = true;
      }

      string approversEditPrinting = ConfigHelper.GetConfigString("Approvers.EditPrintingDetails", portalId, this.GetEfContext());
      this.UxCheckBoxEditPrinting.Checked = approversEditPrinting != null && bool.Parse(approversEditPrinting);

      string approversEditAccount = ConfigHelper.GetConfigString("Approvers.EditAccount", portalId, this.GetEfContext());
      this.UxCheckBoxEditAccount.Checked = approversEditAccount != null && bool.Parse(approversEditAccount);

      string approversRecalculatePrice = ConfigHelper.GetConfigString("Approvers.RecalculatePrice", portalId, this.GetEfContext());
      this.UxCheckBoxRecalculatePrice.Checked = approversRecalculatePrice != null && bool.Parse(approversRecalculatePrice);

      string approversEditCustomerDetails = ConfigHelper.GetConfigString("Approvers.EditCustomerDetails", portalId, this.GetEfContext());
      this.UxCheckBoxEditCustomerDetails.Checked = approversEditCustomerDetails != null && bool.Parse(approversEditCustomerDetails);


      string approversDownloadPdf = ConfigHelper.GetConfigString("Approvers.DownloadPdf", portalId, this.GetEfContext());
      // Unlike the other checkboxes, a missing DownloadPdf entry defaults to checked because of
      // the == null || test; a stored "False" still unchecks it.
      this.UxCheckBoxDownloadPdf.Checked = approversDownloadPdf == null || bool.Parse(approversDownloadPdf);


      string approversHaveToFillNotes = ConfigHelper.GetConfigString("Approvers.ApprovalNotesMadatory", portalId, this.GetEfContext());
      // The mandatory-notes option also defaults to checked when no entry exists.
      this.UxCheckBoxApprovalNotesMadatory.Checked = approversHaveToFillNotes == null || bool.Parse(approversHaveToFillNotes);


      string approversMessage = ConfigHelper.GetConfigString("Approvers.MessageToApprovers", portalId, this.GetEfContext());
      // An empty or missing approver message is shown as the translated ApprovalEmptyText. Saving
      // without editing then stores that default text as the setting.
      this.UxTextboxMessageToApprovers.Text = string.IsNullOrEmpty(approversMessage) ? Zalrivex.Skyline.Translations.Website.ApprovalEmptyText : approversMessage;

      string approvalsMessageToUsers = ConfigHelper.GetConfigString("Approvers.MessageToUsers", portalId, this.GetEfContext());
      this.UxTextBoxMessageToUsers.Text = string.IsNullOrEmpty(approvalsMessageToUsers) ? Zalrivex.Skyline.Translations.Website.OrderSentToApprovers : approvalsMessageToUsers;


      // Subject and content for EmailType 3 come from two separate queries. If several rows match
      // the portal and type, FirstOrDefault takes the first one; with no row, the translated
      // order-approved texts are shown instead.
      var emailSubject = db.CustomEmails
                  .Where(ce => ce.PortalId == portalId && ce.EmailType == 3)
                  .Select(ce => ce.EmailSubject).FirstOrDefault();
      if (string.IsNullOrEmpty(emailSubject))
      {
        this.UxTextboxSubject1.Text = Zalrivex.Skyline.Translations.Emails.OrderApprovedSubject;
      }
      else
      {
        this.UxTextboxSubject1.Text = emailSubject;
      }

      var emailContent = db.CustomEmails
                .Where(ce => ce.PortalId == portalId && ce.EmailType == 3)
                .Select(ce => ce.EmailContent).FirstOrDefault();

      if (string.IsNullOrEmpty(emailContent))
      {

        this.UxTextBoxMessage1.Text = Zalrivex.Skyline.Translations.Emails.OrderApprovedEmail;
      }
      else
      {
        this.UxTextBoxMessage1.Text = emailContent;
      }

      // EmailType 4 is paired with the order-declined default texts.
      var emailSubject2 = db.CustomEmails
                  .Where(ce => ce.PortalId == portalId && ce.EmailType == 4)
                  .Select(ce => ce.EmailSubject).FirstOrDefault();
      if (string.IsNullOrEmpty(emailSubject2))
      {
        this.UxTextboxSubject2.Text = Zalrivex.Skyline.Translations.Emails.OrderDeclinedSubject;
      }
      else
      {
        this.UxTextboxSubject2.Text = emailSubject2;
      }

      var emailContent2 = db.CustomEmails
                .Where(ce => ce.PortalId == portalId && ce.EmailType == 4)
                .Select(ce => ce.EmailContent).FirstOrDefault();

      if (string.IsNullOrEmpty(emailContent2))
      {
        this.UxTextBoxMessage2.Text = Zalrivex.Skyline.Translations.Emails.OrderDeclinedEmail;
      }
      else
      {
        this.UxTextBoxMessage2.Text = emailContent2;
      }


      // EmailType 7 is paired with the awaiting-approval default texts, and its message box is the
      // one that receives the approval link token.
      var emailSubject3 = db.CustomEmails
                  .Where(ce => ce.PortalId == portalId && ce.EmailType == 7)
                  .Select(ce => ce.EmailSubject).FirstOrDefault();
      if (string.IsNullOrEmpty(emailSubject3))
      {
        this.UxTextboxSubject3.Text = Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval;
      }
      else
      {
        this.UxTextboxSubject3.Text = emailSubject3;
      }

      var emailContent3 = db.CustomEmails
                .Where(ce => ce.PortalId == portalId && ce.EmailType == 7)
                .Select(ce => ce.EmailContent).FirstOrDefault();

      if (string.IsNullOrEmpty(emailContent3))
      {
        this.UxTextBoxMessage3.Text = Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApprovalEmail;
      }
      else
      {
        this.UxTextBoxMessage3.Text = emailContent3;
      }

      // The fourth subject and message are not stored as CustomEmail rows but as configuration
      // entries, and their defaults are the no-approver-allocated texts.
      string approvalsMessageSubject4 = ConfigHelper.GetConfigString("Approvers.DefaultApproversMessageSubject", portalId, this.GetEfContext());
      this.UxTextboxSubject4.Text = string.IsNullOrEmpty(approvalsMessageSubject4) ? Zalrivex.Skyline.Translations.Website.NoApproverAllocatedSubject : approvalsMessageSubject4;

      string approvalsMessageContent4 = ConfigHelper.GetConfigString("Approvers.DefaultApproversMessageBody", portalId, this.GetEfContext());
      this.UxTextBoxMessage4.Text = string.IsNullOrEmpty(approvalsMessageContent4) ? Zalrivex.Skyline.Translations.Website.NoApproverAllocatedMessage : approvalsMessageContent4;
      
    }

    /// <summary>
    /// Appends one item to a Telerik RadDropDownList; the text is what users see and the value is
    /// what is stored.
    /// </summary>
    private void AddToDropdown(RadDropDownList dropdownList, string text, string value)
    {
      var item = new DropDownListItem();
      item.Text = text;
      item.Value = value;
      dropdownList.Items.Add(item);
    }

    /// <summary>
    /// Maps an approval level value to a display string of the approval path. For example, "1"
    /// gives "User -&gt; Approver -&gt; Order Placed"; any unlisted value gives an empty string.
    /// </summary>
    private string GetApprovalLevelText(string value)
    {
      switch(value)
      {
        case "1":
          return "User -> Approver -> Order Placed";
        case "2":
          return "User -> Approver 1 -> Approver 2 -> Order Placed";
        case "3":
          return "User -> Approver 1 -> Approver 2 -> Approver 3 -> Order Placed";
      }

      return string.Empty;
    }

    /// <summary>
    /// Runs when a portal is picked. It stores the portal's id in hidPortalId before LoadSettings,
    /// because LoadSettings and the checkbox handler read the portal only from that field.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // GetPortal is called with the selector's id, and its PortalId property is what gets stored;
      // a null portal here would throw.
      var selectedPortal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(SelectedPortalId);
      this.hidPortalId.Value = selectedPortal.PortalId.ToString();

      //populate fields
      LoadSettings();
    }

    /// <summary>
    /// Parses the selector's current value as a Guid, so it throws a FormatException if nothing
    /// valid is selected.
    /// </summary>
    protected Guid SelectedPortalId
    {
      get
      {
        return new Guid(PortalSelector1.Selected.ToString());
      }
    }


    /// <summary>
    /// Persists every setting for the selected portal. Configuration entries are written first, and
    /// the three CustomEmail rows are created or updated after them.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
      // The portal is resolved from the selector, not from hidPortalId, so saving targets whatever
      // the selector shows at postback.
      var portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(SelectedPortalId);
      Guid portalId = portal.PortalId;

      // Approval.Required is always written first, so turning approval off saves that state
      // without touching the other settings.
      string saveValue = "off";
      if (UxCheckBoxApprovalRequired.Checked)
      {
        saveValue = "on";
      }
      // set approvers on/off state
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approval.Required", saveValue, portalId, this.GetEfContext());
      
      // When approval is off, the page is reloaded through a redirect to its own URL, and the
      // remaining settings and emails keep their stored values.
      if (!UxCheckBoxApprovalRequired.Checked)
      {
        Response.Redirect(Request.RawUrl);
        return;
      }


      // Checkbox states are saved as "True"/"False" through bool.ToString, the same form
      // LoadSettings parses with bool.Parse.
      bool saveSelectOwnUsers = this.UxCheckBoxSelectOwnUsers.Checked;
      saveValue = saveSelectOwnUsers.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.SelectOwnUsers", saveValue, portalId, this.GetEfContext());
      
      // Dropdown values are saved as their item value strings; with no selection, SelectedValue is
      // what gets written, and LoadSettings then matches nothing on the next load.
      saveValue = this.UxDropdownApprovalLevel.SelectedValue;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.ApprovalLevel", saveValue, portalId, this.GetEfContext());

      saveValue = this.UxDropdownListSLA1.SelectedValue;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approval.SLA1", saveValue, portalId, this.GetEfContext());

      saveValue = this.UxDropdownListSLA2.SelectedValue;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approval.SLA2", saveValue, portalId, this.GetEfContext());

      saveValue = this.UxDropdownListSLA3.SelectedValue;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approval.SLA3", saveValue, portalId, this.GetEfContext());


      bool saveEditPrinting = this.UxCheckBoxEditPrinting.Checked;
      saveValue = saveEditPrinting.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.EditPrintingDetails", saveValue, portalId, this.GetEfContext());

      bool saveEditAccount = this.UxCheckBoxEditAccount.Checked;
      saveValue = saveEditAccount.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.EditAccount", saveValue, portalId, this.GetEfContext());

      bool saveApproversRecalculatePrice = this.UxCheckBoxRecalculatePrice.Checked;
      saveValue = saveApproversRecalculatePrice.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.RecalculatePrice", saveValue, portalId, this.GetEfContext());

      bool saveApproversEditCustomerDetails = this.UxCheckBoxEditCustomerDetails.Checked;
      saveValue = saveApproversEditCustomerDetails.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.EditCustomerDetails", saveValue, portalId, this.GetEfContext());

      bool approversHaveToFillNotes = this.UxCheckBoxApprovalNotesMadatory.Checked;
      saveValue = approversHaveToFillNotes.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.ApprovalNotesMadatory", saveValue, portalId, this.GetEfContext());


      // Free-text fields are saved exactly as entered, even when empty; LoadSettings replaces an
      // empty value with the translated default on the next load.
      saveValue = this.UxTextboxMessageToApprovers.Text;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.MessageToApprovers", saveValue, portalId, this.GetEfContext());


      saveValue = this.UxCheckBoxDownloadPdf.Checked.ToString();
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.DownloadPdf", saveValue, portalId, this.GetEfContext());


      // The message to users and the no-approver subject and body are stored as plain
      // configuration entries, not as CustomEmail rows.
      saveValue = this.UxTextBoxMessageToUsers.Text;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.MessageToUsers", saveValue, portalId, this.GetEfContext());
      
      saveValue = this.UxTextboxSubject4.Text;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.DefaultApproversMessageSubject", saveValue, portalId, this.GetEfContext());

      saveValue = this.UxTextBoxMessage4.Text;
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approvers.DefaultApproversMessageBody", saveValue, portalId, this.GetEfContext());


      // Email config

      var db = this.GetEfContext();

      // Looks up the existing row for this portal and type, so that there is at most one insert
      // per portal and type; an empty textbox is replaced by the translated default before
      // storing.
      var emailOrderApproved = db.CustomEmails
        .Where(ce => ce.PortalId == portalId && ce.EmailType == 3).FirstOrDefault();
      // A new row gets a fresh Guid key, the portal id and the type number, and is saved at once
      // with SaveChanges.
      if (emailOrderApproved == null)
      {
        emailOrderApproved = new Zalrivex.Skyline.EntityFramework.CustomEmail();
        emailOrderApproved.CustomEmailId = Guid.NewGuid();
        emailOrderApproved.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject1.Text) ? Zalrivex.Skyline.Translations.Emails.OrderApprovedSubject : UxTextboxSubject1.Text;
        emailOrderApproved.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage1.Text) ? Zalrivex.Skyline.Translations.Emails.OrderApprovedEmail : UxTextBoxMessage1.Text;
        emailOrderApproved.PortalId = portalId;
        emailOrderApproved.EmailType = 3;
        db.CustomEmails.Add(emailOrderApproved);
        db.SaveChanges();
      }
      else
      {
        // An existing row is changed on the tracked entity and saved, so only subject and content
        // change; its id and type stay the same.
        emailOrderApproved.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject1.Text) ? Zalrivex.Skyline.Translations.Emails.OrderApprovedSubject : UxTextboxSubject1.Text;
        emailOrderApproved.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage1.Text) ? Zalrivex.Skyline.Translations.Emails.OrderApprovedEmail : UxTextBoxMessage1.Text;
        db.SaveChanges();
      }

      // The declined email follows the same find-or-create pattern with type 4 and the declined
      // default texts.
      var emailOrderDeclined = db.CustomEmails
        .Where(ce => ce.PortalId == portalId && ce.EmailType == 4).FirstOrDefault();
      if (emailOrderDeclined == null)
      {
        emailOrderDeclined = new Zalrivex.Skyline.EntityFramework.CustomEmail();
        emailOrderDeclined.CustomEmailId = Guid.NewGuid();
        emailOrderDeclined.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject2.Text) ? Zalrivex.Skyline.Translations.Emails.OrderDeclinedSubject : UxTextboxSubject2.Text;
        emailOrderDeclined.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage2.Text) ? Zalrivex.Skyline.Translations.Emails.OrderDeclinedEmail : UxTextBoxMessage2.Text;
        emailOrderDeclined.PortalId = portalId;
        emailOrderDeclined.EmailType = 4;
        db.CustomEmails.Add(emailOrderDeclined);
        db.SaveChanges();
      }
      else
      {
        emailOrderDeclined.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject2.Text) ? Zalrivex.Skyline.Translations.Emails.OrderDeclinedSubject : UxTextboxSubject2.Text;
        emailOrderDeclined.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage2.Text) ? Zalrivex.Skyline.Translations.Emails.OrderDeclinedEmail : UxTextBoxMessage2.Text;
        db.SaveChanges();
      }


      // The awaiting-approval email follows the same pattern with type 7.
      var emailOrderAwaitingApproval = db.CustomEmails
        .Where(ce => ce.PortalId == portalId && ce.EmailType == 7).FirstOrDefault();
      if (emailOrderAwaitingApproval == null)
      {
        emailOrderAwaitingApproval = new Zalrivex.Skyline.EntityFramework.CustomEmail();
        emailOrderAwaitingApproval.CustomEmailId = Guid.NewGuid();
        emailOrderAwaitingApproval.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject3.Text) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval : UxTextboxSubject3.Text;
        emailOrderAwaitingApproval.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage3.Text) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApprovalEmail : UxTextBoxMessage3.Text;
        emailOrderAwaitingApproval.PortalId = portalId;
        emailOrderAwaitingApproval.EmailType = 7;
        db.CustomEmails.Add(emailOrderAwaitingApproval);
        db.SaveChanges();
      }
      else
      {
        emailOrderAwaitingApproval.EmailSubject = string.IsNullOrEmpty(UxTextboxSubject3.Text) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApproval : UxTextboxSubject3.Text;
        emailOrderAwaitingApproval.EmailContent = string.IsNullOrEmpty(UxTextBoxMessage3.Text) ? Zalrivex.Skyline.Translations.Emails.NewOrdersAwaitingApprovalEmail : UxTextBoxMessage3.Text;
        db.SaveChanges();
      }

      // Reloads from hidPortalId so the form shows what was stored, including defaults that
      // replaced empty fields.
      LoadSettings();

    }
    /// <summary>
    /// Sends the user to the approval users page and passes this page as returnURL so they can come
    /// back here.
    /// </summary>
    protected void UxButtonSelectUsers_Click(object sender, EventArgs e)
    {
      Response.Redirect("~/ApprovalUsers.aspx?returnURL=~/Admin/AppovalOptions.aspx");
    }

    /// <summary>
    /// Shows or hides the three panels and saves Approval.Required at once, without waiting for
    /// Save. Unchecking therefore turns approval off as soon as the postback runs.
    /// </summary>
    protected void UxCheckBoxApprovalRequired_CheckedChanged(object sender, EventArgs e)
    {
      ApprovalPanelSettings.Visible = UxCheckBoxApprovalRequired.Checked;
      EmailPanelSettings.Visible = UxCheckBoxApprovalRequired.Checked;
      userMessagePanel.Visible = UxCheckBoxApprovalRequired.Checked;

      // The portal is read from hidPortalId, so the portal must have been loaded through the
      // selector first, or the Guid constructor throws.
      Guid portalId = new Guid(this.hidPortalId.Value);

      string saveValue = "off";
      if (UxCheckBoxApprovalRequired.Checked)
      {
        saveValue = "on";
      }

      // After saving, LoadSettings reloads the panels from storage. Turning approval on shows the
      // stored values (or defaults), not what was in the boxes before.
      Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Approval.Required", saveValue, portalId, this.GetEfContext());

      LoadSettings();
    }

    /// <summary>
    /// Appends the {OrderId} token to the end of the approved message text; nothing is saved until
    /// Save is clicked.
    /// </summary>
    protected void UxButtonAddOrderId1_Click(object sender, EventArgs e)
    {
      UxTextBoxMessage1.Text = UxTextBoxMessage1.Text + "{OrderId}";
    }
    /// <summary>
    /// Appends the {OrderId} token to the declined message in the same way.
    /// </summary>
    protected void UxButtonAddOrderId2_Click(object sender, EventArgs e)
    {
      UxTextBoxMessage2.Text = UxTextBoxMessage2.Text + "{OrderId}";
    }

    /// <summary>
    /// Appends the {AwaitingApprovalLink} token to the awaiting-approval message.
    /// </summary>
    protected void UxButtonAddURL_Click(object sender, EventArgs e)
    {
      UxTextBoxMessage3.Text = UxTextBoxMessage3.Text + "{AwaitingApprovalLink}";
    }

    /// <summary>
    /// Leaves the page for the admin home page; unsaved edits are not stored.
    /// </summary>
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
      Response.Redirect("~/Admin/Default.aspx");
    }
    /// <summary>
    /// Appends the {username} token to the no-approver message body.
    /// </summary>
    protected void UxButtonUsername_Click(object sender, EventArgs e)
    {
      UxTextBoxMessage4.Text = UxTextBoxMessage4.Text + "{username}";
    }

    /// <summary>
    /// Updates the approval path label as soon as a level is chosen; the level itself is stored
    /// only on Save.
    /// </summary>
    protected void UxDropdownApprovalLevel_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {
      var approvalLevel = this.UxDropdownApprovalLevel.SelectedValue;
      this.UxLabelApprovalLevel.Text = this.GetApprovalLevelText(approvalLevel);
    }
  }
}
