namespace Zalrivex.Skyline.Web.Pages.Manager {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Zalrivex.Skyline.Web.Controls;
    using Telerik.Web.UI;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.HelperClasses;

    public class Admin_Pricing_Default : ManagerBasePage, System.Web.SessionState.IRequiresSessionState {
        protected WebControls_PortalSelector PortalSelector1;
        protected Label portalsPricingErrorLabel;
        protected Label priceErrorLabel;
        protected RadTextBox PortalsErrorListbox;
        protected RadTextBox PartsErrorListbox;
        protected RadGrid radGrid1;
        protected Label NewPriceLabel;
        protected ImageButton imgAddNew;
        protected Label CreatePricingFunctionsLabel;
        protected ImageButton imgPriceFunctions;
        protected Label PriceConstantsLabel;
        protected ImageButton imgPriceConstants;
        protected Label textConstantsLabel;
        protected ImageButton imgTextConstants;

        /// <summary>
        /// Called when the portal selection has changed. Rebinds the mappings grid.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The <see cref="Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Rebind raises NeedDataSource, which reloads the parts for the newly selected
            // storefront.
            radGrid1.Rebind();
        }

        /// <summary>
        /// Handles the NeedDataSource event of the radGrid1 control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void radGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
            // Data is fetched again on every NeedDataSource call. It is not cached between
            // requests.
            BindGrid();
        }


        /// <summary>
        /// Binds the grid.
        /// </summary>
        protected void BindGrid() {
            // With no storefront selected, the grid shows the global parts. Otherwise it shows the
            // parts of the selected storefront.
            Guid? selectedId = PortalSelector1.Selected;
            if (!selectedId.HasValue) {
                //global prices
                radGrid1.DataSource = PricingManager.GetDefaultPartsContainingPrices();
            } else {
                 // PortalSelector1.Selected has a value in this branch, so the Guid round-trip
                 // through its string form always parses.
                 radGrid1.DataSource = PricingManager.GetPortalPartsContainingPrices(new Guid(PortalSelector1.Selected.ToString()));
            }           
        }

        /// <summary>
        /// Handles the Click event of the DeletePartButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.CommandEventArgs"/> instance containing the event data.</param>
        protected void DeletePartButton_Click(object sender, CommandEventArgs e) {

            //hide all the error labels
            priceErrorLabel.Visible = false;
            // The error controls are reset at the start of every delete attempt, so a message from
            // an earlier click does not stay visible when the new attempt succeeds.
            PortalsErrorListbox.Visible = false;
            PortalsErrorListbox.Text = string.Empty;
            portalsPricingErrorLabel.Visible = false;
            PartsErrorListbox.Visible = false;
            PartsErrorListbox.Text = string.Empty;

            //get the part id
            Guid partId = new Guid(e.CommandArgument.ToString());

            //get the part data
            Zalrivex.Skyline.EntityClasses.PricePartEntity part = PricingManager.GetPricePartById(partId);

            //get the portals using the part
            EntityCollection portalPrices = PricingManager.GetPortalsPartAssignedTo(partId);

            //flag for errors
            bool hasError = false;

            //check each portal and add the portal to the list if it is there
            if (portalPrices.Count > 0) {
                portalsPricingErrorLabel.Visible = true;
                PortalsErrorListbox.Visible = true;
                // Each entry names one storefront that still has this part assigned. A part
                // assigned to several storefronts lists each of them on its own line.
                foreach (Zalrivex.Skyline.EntityClasses.PortalPricePartEntity partPrice in portalPrices) {
                    // Text is appended, not replaced. The box is cleared at the start of each
                    // delete attempt.
                    PortalsErrorListbox.Text += partPrice.Portal.PortalName + System.Environment.NewLine;
                }
                // Storefront assignments are checked first. When any exist, the part-usage query
                // is skipped, so only the storefront list is shown even if other parts also use
                // this one.
                hasError = true;
            }
            else {
                //check in the parts list (if there are no errors from the portals)
                DataTable partsUsingPart = PricingManager.GetPartsUsingPart(part.Name,partId);
                // Rows is set from the count even when it is zero; the box is only shown when the
                // count is above zero, so a zero row count never reaches the user.
                PartsErrorListbox.Rows = partsUsingPart.Rows.Count;
                if (partsUsingPart.Rows.Count > 0) {
                    priceErrorLabel.Visible = true;
                    PartsErrorListbox.Visible = true;
                    foreach (DataRow r in partsUsingPart.Rows) {
                        // The "Name" column must exist in the table returned for parts using this
                        // part, or this line throws.
                        PartsErrorListbox.Text += r["Name"] + System.Environment.NewLine;
                    }
                    hasError = true;
                }
            }

            // Deletion happens only when neither storefronts nor other parts refer to the part.
            // Otherwise the error lists stay on screen and the grid is not rebound.
            if (!hasError) {
                // no errors, ok to delete
                PricingManager.DeletePart(partId);
                //rebind the grid
                radGrid1.Rebind();
            }
        }

        /// <summary>
        /// Handles the Click event of the ViewSectionButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void ViewSectionButton_Click(object sender, EventArgs e) {
            // This throws if the sender is not a LinkButton or its CommandArgument is not a Guid.
            Guid partId = new Guid((sender as LinkButton).CommandArgument);

            //edit the part
            if (Global.IsHost()) {
                if (PortalSelector1.Selected.HasValue) {
                    // The selected value is written into the query string through its string form,
                    // so the editor receives the Guid as text.
                    Response.Redirect("PricePartCreator.aspx?id=" + partId + "&portalid=" + PortalSelector1.Selected);
                }
                else {
                    Response.Redirect("PricePartCreator.aspx?id=" + partId + "&portalid=global");
                }
            }
            else {
                Response.Redirect("PricePartCreator.aspx?id=" + partId + "&portalid=global");
            }

            
        }

        protected void imgAddNew_Click(object sender, ImageClickEventArgs e) {
            //add a new part
            if (Global.IsHost()) {
                if (PortalSelector1.Selected.HasValue) {
                    Response.Redirect("PricePartCreator.aspx?sectid=price&portalid=" + PortalSelector1.Selected);
                }
                else {
                    Response.Redirect("PricePartCreator.aspx?sectid=price&portalid=global");
                }
            }
            else {
                Response.Redirect("PricePartCreator.aspx?sectid=price&portalid=global");
            }
        }

        /// <summary>
        /// Handles the Click event of the imgPriceConstants control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
        protected void imgPriceConstants_Click(object sender, ImageClickEventArgs e) {
            // The constant and function pages follow the same host rule. Non-hosts always get
            // "global".
            if (Global.IsHost()) {
                if (PortalSelector1.Selected.HasValue) {
                    Response.Redirect("numberConstants.aspx?portalid=" + PortalSelector1.Selected);
                } else {
                    Response.Redirect("numberConstants.aspx?portalid=global");
                }
            } else {
                Response.Redirect("numberConstants.aspx?portalid=global");
            }
        }

        /// <summary>
        /// Handles the Click event of the imgTextConstants control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
        protected void imgTextConstants_Click(object sender, ImageClickEventArgs e) {
            if (Global.IsHost()) {
                if (PortalSelector1.Selected.HasValue) {
                    Response.Redirect("TextConstants.aspx?portalid=" + PortalSelector1.Selected);
                } else {
                    Response.Redirect("TextConstants.aspx?portalid=global");
                }
            } else {
                Response.Redirect("TextConstants.aspx?portalid=global");
            }
        }

        /// <summary>
        /// Handles the Click event of the imgPriceFunctions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
        protected void imgPriceFunctions_Click(object sender, ImageClickEventArgs e) {
            if (Global.IsHost()) {
                if (PortalSelector1.Selected.HasValue) {
                    Response.Redirect("PriceSections.aspx?portalid=" + PortalSelector1.Selected);
                } else {
                    Response.Redirect("PriceSections.aspx?portalid=global");
                }
            }
            else {
                Response.Redirect("PriceSections.aspx?portalid=global");
            }
        }

        #region GRID EVENTS

        // Disable edit button in case of default prices while selecting a portal
        protected void radGrid1_ItemDataBound(object sender, GridItemEventArgs e) {
            // The type is compared exactly, so only plain data rows are handled. Header, footer
            // and subclassed item types are skipped.
            if (e.Item.GetType() == typeof(GridDataItem)) {
                var item = (GridDataItem)e.Item;

                // A missing PortalId key means the row is a global part.
                Nullable<Guid> defaultPartPortalId = new Nullable<Guid>();
                if (item.GetDataKeyValue("PortalId") != null) {
                    defaultPartPortalId = new Guid(item.GetDataKeyValue("PortalId").ToString());
                }

                bool keepEditActivated = true;
                if (!(defaultPartPortalId.HasValue)) {
                    // A global part shown while a storefront is selected keeps no edit button.
                    // Global rows still keep it when no storefront is selected, and storefront
                    // rows always keep it.
                    if (PortalSelector1.Selected.HasValue) {
                        // a part from default prices and "a portal" is selected 
                        // so disable the edit button as "PortalId" == null
                        keepEditActivated = false;
                    }
                }

                if (!keepEditActivated) {
                    // This assumes the row template contains an ImageButton with id "btn1". A
                    // missing control throws here.
                    ImageButton button = (ImageButton)item.FindControl("btn1");
                    button.Enabled = false;
                    // The button is both disabled and hidden, so it cannot be seen or clicked.
                    button.Visible = false;
                }
            }
        }
        #endregion


        #region WEB FORM DESIGNER GENERATED CODE

        /// <summary>
        /// Gets the Personalization Profile for the current user
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Web.Profile.ProfileBase"/> for the current user.
        /// </returns>
        /// <remarks>
        /// The HttpContext associated with the request must contain an instance of a
        /// HttpProfile. Typically, the HttpContext is initialized with an instance of a
        /// HttpProfile by ASP.NET when personalization properties are enabled, based
        /// on the web.config configuration setting <profile enabled="true">. However, 
        /// the application can also provide code to initialize the HttpProfile. In the
        /// cases where a HttpProfile instance is not
        /// available, this method will raise an Exception.
        /// </remarks>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        new public Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        #endregion
    }
}
