/*
 * Shows a portal's orders in a Telerik grid and can fill a combo box with order-detail statuses
 * for the same portal, both scoped by PortalId. The grid loads its rows on demand through
 * RadGrid2_NeedDataSource using an Entity Framework context from GetEfContext. bindDropDown binds
 * the combo box on its own and is separate from the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Manager_HiddenStatuses : ManagerBasePage
    {
        protected RadGrid RadGrid2;
        protected Label ChangeStatusLabel;
        protected Label OrderStatusLabel;
        protected RadComboBox StatusesDropDown;
        protected Button UpdateStatusButton;
        
        #region Dependency Properties
        /// <summary>
        /// Hard cast, so a profile of any other type throws InvalidCastException.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Gets the master page associated with this page.
        /// </summary>
        /// <returns>The <see cref="MasterPage"/> associated with this page.</returns>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            // Hard cast to the site's own master page type, which throws if the page is hosted
            // under a different master.
            get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
        }

        #endregion

        #region Private Methods

        private void Translate()
        {
        }

       

        protected void bindDropDown()
        {
            // Each item displays StatusName and carries OrderDetailStatusID as its value. Both
            // names must match properties on the returned items, or DataBind fails.
            StatusesDropDown.DataSource = OrderDetailStatusManager.GetAllStatusesVisibleOnPrintStationByPortal(PortalId);
            StatusesDropDown.DataTextField = "StatusName";
            StatusesDropDown.DataValueField = "OrderDetailStatusID";
            StatusesDropDown.DataBind();
        }
        #endregion

        #region Event Handlers

    
        protected void UpdateStatusButton_Click(object sender, EventArgs e)
        {
           
        }

        protected void RadGrid2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            Zalrivex.Skyline.EntityFramework.SkylineEntities entities =
               GetEfContext();
            // RadGrid binds itself after this event, so the handler only assigns DataSource and
            // never calls DataBind.
            RadGrid2.DataSource = OrderManager.GetAllOrdersWhenShowPrintStationIsFalse(PortalId, entities);
        }
        #endregion
    }
}
