/*
 * Code-behind for a manager page that lists print orders and shows one order's details. Translate
 * fills labels, tooltips and tab titles with localized text. It reads three account-field labels
 * from per-portal configuration rows and falls back to built-in strings when none is found. When
 * the portal selector changes, the handler resolves the portal, reloads the status and media lists
 * for it, hides the details panel and empties the grid. Translate queries through the context
 * field, so that field must be assigned before Translate runs.
 */
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.Web.Controls;

using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Shared.Helper;
using System.Drawing;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage
    {
        /// <summary>
        /// Because these fields are static, every instance of the page in the application domain
        /// shares them; they are not held per request.
        /// </summary>
        private static DateTime FromDate;
        private static DateTime ToDate;
        /// <summary>
        /// Entity context that Translate queries and that the selection handler passes to
        /// PopulateMediaOptions; it is null until assigned.
        /// </summary>
        private SkylineEntities context;
        /// <summary>
        /// Shadows the base Profile with a typed cast, which throws InvalidCastException if the
        /// profile is not a ProfileCommon.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        public new Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Skyline.Web.Pages.MasterPage)base.Master;
            }
        }

        /// <summary>
        /// A host user picks the portal through the selector, while any other user gets the page's
        /// own PortalId. new Guid throws FormatException if the selected value is not a GUID
        /// string.
        /// </summary>
        private Guid GetPortalId()
        {
            Guid portalId = Global.IsHost()
                ? new Guid(PortalSelector1.Selected.ToString())
                : PortalId;

            return portalId;
        }

        private void Translate()
        {
            OrdersTitle.Text = Website.LiveOrders;
            UxLabelDateRange.Text = Website.DateRange;
            UxLabelDateFrom.Text = Website.StartDate;
            UxLabelDateTo.Text = Website.EndDate;
            UxLabelStatus.Text = Website.Status;
            UxButtonLoadGrid.Text = Website.Load;
            UxLabelLoad100.Text = "Shortcuts";
            ImagePreview.ToolTip = Website.DocumentPreview;
            DownloadPDF.ToolTip = Website.Download;

            //Tabstrip titles
            UxTabStripDetails.Tabs[0].Text = Website.Overview;
            // Tabs are set by index, so the tab strip must declare at least six tabs in this
            // order; fewer tabs would throw ArgumentOutOfRangeException.
            UxTabStripDetails.Tabs[1].Text = Website.Details;
            UxTabStripDetails.Tabs[2].Text = Website.CustomerDetails;
            UxTabStripDetails.Tabs[3].Text = Website.History;
            UxTabStripDetails.Tabs[4].Text = Common.Printing;
            UxTabStripDetails.Tabs[5].Text = Common.Notes;
            //Overview page
            UxLabelDocName.Text = Website.DocumentName;
            UxLabelProduct.Text = Website.ProductName;
            UxLabelDocument.Text = Website.Document;
            UxLabelFrontCover.Text = Website.FrontCover;
            UxLabelBackCover.Text = Website.BackCover;
            //Details page
            var accountCodeLabel = context.Configurations.Where(c => (c.PortalId == (Guid?)PortalId) && (c.Key == "accounts.AccountCodeLabel"))
                    .Select(c => c.Value)
                    .FirstOrDefault() ?? Website.AccountCode;
            // The label comes from the Configurations row whose key is accounts.AccountCodeLabel
            // and whose PortalId is the page's PortalId, not GetPortalId. If no row matches or its
            // value is null, FirstOrDefault gives null and the ?? operator supplies the built-in
            // translation. The same text serves as the tooltip.
            UxTextBoxAccountCode.Label = accountCodeLabel;
            UxTextBoxAccountCode.ToolTip = accountCodeLabel;
            var accountNameLabel = context.Configurations.Where(c => (c.PortalId == (Guid?)PortalId) && (c.Key == "accounts.AccountNameLabel"))
                    .Select(c => c.Value)
                    .FirstOrDefault() ?? Website.AccountCodeName;
            // Uses the same per-portal lookup and fallback, keyed on accounts.AccountNameLabel;
            // the following block uses accounts.AccountDescLabel.
            UxTextBoxAccountName.Label = accountNameLabel;
            UxTextBoxAccountName.ToolTip = accountNameLabel;
            var accountDescLabel = context.Configurations.Where(c => (c.PortalId == (Guid?)PortalId) && (c.Key == "accounts.AccountDescLabel"))
                    .Select(c => c.Value)
                    .FirstOrDefault() ?? Website.AccountCodeDescription;
            UxTextBoxAccountDesc.Label = accountDescLabel;
            UxTextBoxAccountDesc.ToolTip = accountDescLabel;
            UxLabelBinding.Text = Website.Binding;
            UxTextBoxPages.Label = Website.Pages;
            UxTextBoxCopies.Label = Website.Copies;
            UxTextBoxPrice.Label = Website.Price;
            UxRequiredDate.Text = Website.DateRequired;
            UxLabelPriority.Text = Website.Priority;
            UxLabelDelivery.Text = Website.DeliveryMethod;
            UxLabelScaling.Text = Website.Scaling;
            UxLabelUserNotes.Text = Website.UserNotes;
            //Assigned options layout
            UxLabelFolding.Text = Website.Folding;
            UxLabelHolePunching.Text = Website.HolePunchin;
            UxLabelStapling.Text = Website.Stapling;
            UxLabelLaminating.Text = Zalrivex.Skyline.Translations.Website.Laminated;
            UxLabelChangeNotes.Text = Website.ChangeNotes;
            //Customer Details page
            UxNamePrefix.Label = Website.NamePrefix;
            UxFirstName.Label = Website.FirstName;
            UxFamilyName.Label = Website.FamilyName;
            UxEmailAddress.Label = Website.EmailAddress;
            UxPhoneNumber.Label = Website.PhoneNumber;
            UxOrganisationName.Label = Website.OrganisationName;
            UxStreet.Label = Website.Street;
            UxCity.Label = Website.City;
            UxRegion.Label = Website.Region;
            UxPostCode.Label = Website.PostCode;
            //Buttons
            UxButtonSave.Text = Website.Save;
            UxButtonCancel.Text = Website.Cancel;
            UxLabelChangeStatus.Text = Website.ChangeSelectedJobToStatus;
            UxButtonChange.Text = Website.Change;

            //Export
            ExportCSVButton.Text = Reports.Export;
            UxLabelSeperator.Text = Reports.CSVSeparator;
            UxCheckBoxQuotes.Text = Reports.EncloseData;

            UxLabelPrinted.Text = Website.DateLastPrinted;
            UxButtonNotPrinted.Text = Website.MarkAsNotPrinted;

        }

        #region Events

        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Guid portalId = GetPortalId();
            // The resolved portal id is written to a hidden field so that it travels with the form
            // on the next postback.
            HiddenFieldPortalId.Value = portalId.ToString();

            // Statuses and media options are reloaded for the newly chosen portal. The earlier
            // lists belong to the previous portal.
            PopulateStatuses(portalId);
            PopulateMediaOptions(portalId, context);
            // Hiding the details panel and rebinding the grid to an empty array removes the rows
            // and any open order from the previous portal. Without the Rebind call, the grid would
            // keep showing its old data until the next bind.
            PanelDetails.Visible = false;
            RadGrid1.DataSource = new string[] { };
            RadGrid1.Rebind();
        }

        #endregion
    }
}
