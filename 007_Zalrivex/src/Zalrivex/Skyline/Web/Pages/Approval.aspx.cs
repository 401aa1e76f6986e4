/*
 * Drives an approval page where users with approver rights review orders. On each request,
 * Page_Load redirects anyone who is not an approver, then subscribes to the master page's
 * language-change event. On the first load it stores the user id in Session, builds and translates
 * the UI, applies the user's culture to the grids and date controls, hides the detail panels,
 * fills the second-level approver list and warns default approvers about orders that lack an
 * approver. LoadDetails takes the selected grid row, or the first row if none is selected, and
 * copies its identifiers into Session. It then checks the job is still valid, shows its details
 * and notes, and either offers Unlock or locks the record for the current user. Multi-level
 * approval is switched on only when the "Approvers.ApprovalLevel" config string is exactly "2".
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.PdfHelper;

using Telerik.Web.UI;
using System.Drawing;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// Protected control fields whose names match control IDs in the markup; ASP.NET assigns
        /// them when the page's control tree is built, so renaming one requires the same change in
        /// the .aspx.
        /// </summary>
        protected System.Web.UI.WebControls.Button HiddenButtonUniqueID;
        protected System.Web.UI.WebControls.Label ApprovalTitle;
        protected RadButton UxButtonSelectUsers;
        protected System.Web.UI.WebControls.Label UxLabelOrderWithNoApprover;
        protected HtmlGenericControl PanelWarning;
        protected RadAjaxManager RadAjaxManager1;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadLabel UxLabelApprovalHeading;
        protected RadButton UxButtonRefresh;
        protected RadGrid RadGrid1;
        protected RadTabStrip UxTabStripDetails;
        protected System.Web.UI.WebControls.HyperLink DownloadPDF;
        protected System.Web.UI.WebControls.ImageButton ImagePreview;
        protected System.Web.UI.WebControls.Image ImageStapling;
        protected System.Web.UI.WebControls.Image ImageHoles;
        protected System.Web.UI.WebControls.Image ImageFolding;
        protected RadLabel UxLabelDocName;
        protected RadLabel UxLabelProduct;
        protected System.Web.UI.WebControls.Label UxLabelLaminating;
        protected RadLabel UxLabelDocument;
        protected RadDropDownList UxDropDownBodyPaper;
        protected RadDropDownList UxDropDownBodyPrintedSides;
        protected RadDropDownList UxDropDownBodyColour;
        protected RadButton UxDocumentLaminated;
        protected RadLabel UxLabelFrontCover;
        protected RadDropDownList UxDropDownFrontPaper;
        protected RadDropDownList UxDropDownFrontPrintedSides;
        protected RadDropDownList UxDropDownFrontColour;
        protected RadButton UxFrontLaminated;
        protected RadLabel UxLabelBackCover;
        protected RadDropDownList UxDropDownBackPaper;
        protected RadDropDownList UxDropDownBackPrintedSides;
        protected RadDropDownList UxDropDownBackColour;
        protected RadButton UxBackLamiated;
        protected RadTextBox UxTextBoxAccountCode;
        protected RadTextBox UxTextBoxAccountName;
        protected RadTextBox UxTextBoxAccountDesc;
        protected RadLabel UxLabelBinding;
        protected RadDropDownList UxDropDownListBinding;
        protected RadNumericTextBox UxTextBoxPages;
        protected RadNumericTextBox UxTextBoxCopies;
        protected RadNumericTextBox UxTextBoxPrice;
        protected RadLabel UxRequiredDate;
        protected RadDateInput RequiredDateInput;
        protected RadDateTimePicker RequiredDate;
        protected RadButton UxButtonCalcultePrice;
        protected RadPageView RadPageView1;
        protected RadLabel UxLabelPriority;
        protected RadDropDownList UxDropDownPriority;
        protected RadLabel UxLabelDelivery;
        protected RadDropDownList UxDropDownDelivery;
        protected RadLabel UxLabelScaling;
        protected RadDropDownList UxDropDownScaling;
        protected RadLabel UxLabelCustomDocumentOption1;
        protected RadDropDownList UxDropDownCustomOption1;
        protected RadTextBox UxTextboxCustomOption1;
        protected RadLabel UxLabelCustomDocumentOption2;
        protected RadDropDownList UxDropDownCustomOption2;
        protected RadTextBox UxTextboxCustomOption2;
        protected RadLabel UxLabelCustomDocumentOption3;
        protected RadDropDownList UxDropDownCustomOption3;
        protected RadTextBox UxTextboxCustomOption3;
        protected RadLabel UxLabelFolding;
        protected RadDropDownList UxDropDownFolding;
        protected RadLabel UxLabelHolePunching;
        protected RadDropDownList UxDropDownHolePunching;
        protected RadLabel UxLabelStapling;
        protected RadDropDownList UxDropDownStapling;
        protected RadLabel UxLabelCustomDocumentOption4;
        protected RadDropDownList UxDropDownCustomOption4;
        protected RadTextBox UxTextboxCustomOption4;
        protected RadLabel UxLabelCustomDocumentOption5;
        protected RadDropDownList UxDropDownCustomOption5;
        protected RadTextBox UxTextboxCustomOption5;
        protected RadLabel UxLabelCustomDocumentOption6;
        protected RadDropDownList UxDropDownCustomOption6;
        protected RadTextBox UxTextboxCustomOption6;
        protected RadPageView RadPageView2;
        protected RadTextBox UxNamePrefix;
        protected RadTextBox UxFirstName;
        protected RadTextBox UxFamilyName;
        protected RadTextBox UxEmailAddress;
        protected RadTextBox UxPhoneNumber;
        protected RadTextBox UxOrganisationName;
        protected RadTextBox UxStreet;
        protected RadTextBox UxCity;
        protected RadTextBox UxRegion;
        protected RadTextBox UxPostCode;
        protected RadPageView RadPageView3;
        protected RadGrid History;
        protected RadPageView RadPageView4;
        protected RadLabel UxLabelUserNotes;
        protected RadTextBox UxDocumentUserNotes;
        protected RadLabel UxLabelChangeNotes;
        protected RadTextBox UxChangeNotes;
        protected RadPageView RadPageView5;
        protected RadLabel UxLabelAdditionalFields;
        protected RadGrid UxGridAdditionalFields;
        protected RadLabel UxLabelAdditionalValue;
        protected RadLabel UxLabelAdditionalField;
        protected RadTextBox UxTextBoxAdditional;
        protected RadTextBox UxTextBoxMultilineAdditonal;
        protected System.Web.UI.WebControls.CheckBox UxCheckBoxAdditional;
        protected RadDatePicker UxDatePickerAdditional;
        protected RadDropDownList UxDropDownAdditional;
        protected RadMaskedTextBox UxMaskedTextBoxAdditional;
        protected RadNumericTextBox UxNumbericTextBoxAdditional;
        protected RadPageView RadPageView6;
        protected RadMultiPage UxMultiPage1;
        protected RadButton UxButtonSave;
        protected System.Web.UI.WebControls.Panel PanelDetails;
        protected RadLabel UxLabelApprovalTitle;
        protected RadTextBox UxTextBoxReason;
        protected RadButton UxButtonApprove;
        protected RadButton UxButtonReject;
        protected RadButton UxButtonUnlock;
        protected RadLabel UxLabelSelectNextApprover;
        protected RadComboBox UxListApprovers;
        protected HtmlGenericControl PanelApproval2;
        protected RadLabel UxLabelNotes2;
        protected HtmlGenericControl PanelApprovalNotes2;
        protected HtmlGenericControl PanelApproval;
        protected RadAjaxPanel RadAjaxPanel1;

        protected ProfileCommon Profile
        {
            // Typed access to the profile; the cast throws InvalidCastException if Context.Profile
            // is not a ProfileCommon.
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public MasterPage Master
        {
            // Uses "as", so this returns null when the page's master is not a MasterPage, and the
            // event subscription in Page_Load would then throw.
            get { return base.Master as MasterPage; }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so non-approvers never reach the base
            // load or any of the setup below.
            if (!Zalrivex.Skyline.BusinessLayer.UserManager.IsApprover(BasePage.CurrentUserName, ApplicationName))
            {
                Response.Redirect("~/Default.aspx");
            }

            // Runs only after the approver check, so base page work is skipped for redirected
            // users.
            base.Page_Load(sender, e);

            // Subscribed on every request, postbacks included, because each request builds a new
            // page instance with no handlers attached.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            if (!IsPostBack)
            {
                // Store the current user id in the session
                MembershipUser memberUser = System.Web.Security.Membership.GetUser();
                // The cast assumes the membership provider uses Guid keys; the string form stored
                // next is what later requests read back from Session.
                var currentUserId = (Guid)memberUser.ProviderUserKey;
                Session["CurrentUserId"] = currentUserId.ToString();

                // Create the screen
                CreateUi(currentUserId);

                // Show current translations
                Translate();

                // Get a db context
                SkylineEntities efContext = GetEfContext();

                // Collect the media options, if available
                PopulateMediaOptions(PortalId, efContext);

                // Get appropriate globalisation settings
                System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo(App_Code.PreferenceHelper.GetUserLanguage());
                // The short date pattern of the user's language, e.g. "dd/MM/yyyy" for en-GB or
                // "M/d/yyyy" for en-US, is used below for both display and input.
                var dateFormat = currentCulture.DateTimeFormat.ShortDatePattern;

                RadGrid1.Culture = currentCulture;
                RequiredDate.Culture = currentCulture;
                // Display and edit formats are set to the same pattern, so a date shows in the
                // same form it must be typed in.
                RequiredDate.DateInput.DisplayDateFormat = dateFormat;
                RequiredDate.DateInput.DateFormat = dateFormat;

                History.Culture = currentCulture;
                RequiredDateInput.Culture = currentCulture;

                // Set Panel Visibility
                PanelDetails.Visible = false;
                // The detail and approval panels stay hidden until LoadDetails finds a row to
                // show.
                PanelApproval.Visible = false;
                PanelApproval2.Visible = false;

                PopulateLevel2Approvers();

                // Check for orders with no approvers and warn the user if they are a default approver
                CheckForOrdersWithNoApprovers(currentUserId);
            }

            // Attached on every request; the handler currently does nothing.
            Page.LoadComplete += Page_LoadComplete;
        }

        private void PopulateLevel2Approvers()
        {
            // Get a db context
            SkylineEntities efContext = GetEfContext();

            // The comparison is an exact string match, so "1", null, or "2 " with a space all
            // count as single-level approval.
            var globalConfig = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, efContext);
            if (globalConfig != "2")
            {
                // Not using multiple approvers so hide the panels
                UxLabelSelectNextApprover.Visible = false;
                // Hiding both the label and the combo keeps the single-level page free of the
                // next-approver choice.
                UxListApprovers.Visible = false;
                return;
            }

            // Populate the list of approvers for the user to select
            var approvers = efContext.Users.Where(u => u.ApplicationName == this.ApplicationName && u.ApprovalLevel == 2).ToList();
            // With no level-2 users the combo stays visible but empty.
            if (!approvers.Any())
            {
                // No other approvers
                return;
            }
            // Items are appended without clearing, so the method relies on being called once per
            // first load, as Page_Load does.
            foreach (var approver in approvers)
            {
                var item = new RadComboBoxItem();
                // The value carries the user id as a Guid string and the text shows the user name.
                item.Value = approver.UserId.ToString();
                item.Text = approver.UserName;
                UxListApprovers.Items.Add(item);
            }
        }

        private void CheckForOrdersWithNoApprovers(Guid currentUserId)
        {
            // Get a db context
            SkylineEntities efContext = GetEfContext();

            // Determine whether the user is the default approver
            bool defaultApprover = OrderManager.UserIsDefaultApprover(currentUserId, efContext);
            // Only default approvers see the warning; for everyone else PanelWarning keeps
            // whatever visibility the markup gives it.
            if (!defaultApprover)
            {
                // Not interested!
                return;
            }

            // The user is the default approver so check whether there are any outstanding jobs with no approver
            int orders = OrderManager.GetOrdersWithNoApprover(this.PortalId, efContext);
            // One order uses the singular message; more than one substitutes the count, e.g.
            // orders = 3 turns "{number}" into "3".
            if (orders == 1)
            {
                // Display warning that this order has no approver
                UxLabelOrderWithNoApprover.Text = Translations.Website.UserOrderNeedsApprover;
                PanelWarning.Visible = true;
            }
            else if (orders > 1)
            {
                // Display warning that these orders have no approver
                UxLabelOrderWithNoApprover.Text = Translations.Website.UsersOrdersNeedApprover.Replace("{number}", orders.ToString());
                PanelWarning.Visible = true;
            }
            else
            {
                // No warning needed
                PanelWarning.Visible = false;
            }
        }
        
        void Page_LoadComplete(object sender, EventArgs e)
        {
        }

        private void LoadDetails()
        {
            // With an empty grid the panels keep their current state and nothing is written to
            // Session.
            if (RadGrid1.Items.Count == 0)     // no data available
            {
                return;
            }

            if (RadGrid1.Items.Count > 0 && RadGrid1.SelectedItems.Count == 0)
            {
                // Selects the first row of the master table when nothing is selected, so the
                // SelectedItems[0] read below always has an item.
                RadGrid1.MasterTableView.Items[0].Selected = true;
            }

            GridDataItem selected = (GridDataItem)RadGrid1.SelectedItems[0];
            // Cell text is stored as strings under fixed Session keys, which other code on the
            // page reads to know which order is selected.
            Session["SelectedOrderId"] = selected["OrderId"].Text;
            Session["SelectedUserId"] = selected["UserId"].Text;
            Session["SelectedOrderDetailId"] = selected["OrderDetailId"].Text;
            // GridDataItem derives from GridEditableItem, so this cast always succeeds and reads
            // the same cell indexer.
            Session["SelectedOrderNumber"] = ((GridEditableItem)selected)["ShortOrderId"].Text;

            PanelDetails.Visible = true;
            PanelApproval.Visible = true;
            PanelApproval2.Visible = true;

            // Clears the additional-field controls before the new job's values are shown, so
            // values from the previously selected job do not linger.
            HideAllAdditionalFields();

            // Get the db context
            SkylineEntities efContext = GetEfContext();

            // FIRST check it's still valid, ie wasn't processed somewhere else
            if (!OrderManager.JobIsStillValid(SelectedOrderDetailId, CurrentUserId, PortalId, efContext))
            {
                RadAjaxManager1.Alert(Translations.Website.SelectedJobAlreadyProcessed);
                PanelDetails.Visible = false;
                PanelApproval.Visible = false;
                PanelApproval2.Visible = false;
                // Rebinding reloads the grid, which drops the stale job from the list.
                RadGrid1.Rebind();      // take it off the list
                return;
            }

            // Collect the job details
            PopulateOrderDetailsPanel(SelectedOrderDetailId, selected);

            // Now get any notes which previous approvals may have added
            PopulateApproverNotes();

            // When another user holds the job, only Unlock is offered; the early return skips
            // locking and the additional-fields rebind.
            if (!JobIsMine(SelectedOrderDetailId, CurrentUserId, efContext))
            {
                // If the record has been taken by another user you will not be able to edit this record and the Unlock button will be displayed
                UxButtonUnlock.Visible = true;
                return;
            }
            else
            {
                // Hidden explicitly because the button may still be visible from a previously
                // selected job.
                UxButtonUnlock.Visible = false;     // safety precaution

                // Mark the record as locked by you
                if (!OrderManager.LockApprovalRecord(SelectedOrderDetailId, CurrentUserId, efContext))
                {
                    // A failed lock only raises an alert; the method still goes on to rebind the
                    // additional fields.
                    RadAjaxManager1.Alert(Translations.Website.ProblemExclusiveAccess);
                }
            }

            // Rebinding runs only for jobs the current user owns or has just locked.
            UxGridAdditionalFields.Rebind();
        }

        private void PopulateApproverNotes()
        {
            // Get the db context
            SkylineEntities efContext = GetEfContext();

            // Outside two-level approval this method changes nothing, so PanelApproval2 keeps the
            // visible state LoadDetails gave it.
            var globalConfig = ConfigHelper.GetConfigString("Approvers.ApprovalLevel", PortalId, efContext);
            if (globalConfig == "2")
            {
                // Get the level of approver the current user is, if they have a null value then they are a level 1
                var setting = (from u in efContext.Users
                               where u.UserId == CurrentUserId
                               select u.ApprovalLevel).FirstOrDefault() ?? 1;

                // Levels 0 and 1 keep the second approval panel, level 2 sees the earlier notes
                // instead, and any other level, e.g. 3, gets neither panel.
                PanelApproval2.Visible = setting == 0 || setting == 1;  // for level 1 approving pages and admins
                PanelApprovalNotes2.Visible = setting == 2;
                if (setting == 2)
                {
                    // Get the previous notes
                    var notes = (from od in efContext.OrderDetails
                                 where od.OrderDetailId == SelectedOrderDetailId
                                 select od.ApprovalNotes
                           ).FirstOrDefault();

                    // If the order detail has no notes or no row, the query yields null and the
                    // label shows no text.
                    UxLabelNotes2.Text = notes;
                }
            }
        }
    }
}
