/*
 * Shows delivery types in a grid and lets an admin mark one, through a radio button per row, as
 * the selected type for the portal chosen in PortalSelector1. BindTemplates stores the currently
 * selected type's id in the current field and then binds the grid, and IsCurrent compares each
 * row's id with that field while binding, so the field is set first. When the
 * FormsCreator.UseDefault config is true for the page's portal, the grid lists the types for a
 * null portal and the selector is hidden.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Translations;
using System.Linq;
using SD.LLBLGen.Pro.LinqSupportClasses;
using System.Security.Principal;
using Telerik.Web.UI;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Extensions;
using Zalrivex.Skyline.Library.Web;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Payments.Code;
using ClientSearch = Zalrivex.Skyline.Library.Web.ClientSearch;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// 
    /// Code behind class for Admin_PortalDeliveryTypes.aspx
    /// 
    public partial class Admin_PortalDeliveryTypes : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected GridView GridView1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        /// 
        /// The Profile object for the current logged-in user.
        /// 
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        /// 
        /// The HttpApplication object for the current page.
        /// 
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// 
        /// The MasterPage object for the current page, if defined.
        /// 
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }

        /// 
        /// OnInit method.
        /// 
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void BindTemplates()
        {
            // If no type is selected for the portal, current keeps its earlier value (Guid.Empty
            // on a fresh request), so IsCurrent then matches no row.
            DeliveryTypeEntity h = DeliveryTypeManager.Selected(PortalSelector1.Selected);
            if (h != null)
            {
                current = h.DeliveryTypeId;
            }

            // The config value is converted with Convert.ToBoolean, so it must read as true or
            // false.
            if(Convert.ToBoolean(Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs,"FormsCreator.UseDefault",PortalId)))
            {
                GridView1.DataSource = DeliveryTypeManager.GetTypesByPortalId(null);
                PortalSelector1.Visible = false;
            }
            else
            {
                GridView1.DataSource = DeliveryTypeManager.GetTypesByPortalId(PortalSelector1.Selected);
            }
            GridView1.DataBind();
        }

        /// 
        /// Raises after
        /// the server control on the Admin_PortalDeliveryTypes page has been checked.
        /// 
        public void radSelect_CheckChanged(Object sender, EventArgs e)
        {
            // The radio button sits in a cell of the row, so two Parent steps reach the
            // GridViewRow; the row's first DataKeys value is the delivery type id.
            RadioButton rad = (RadioButton)sender;
            GridViewRow row = (GridViewRow)rad.Parent.Parent;
            DataKey K = GridView1.DataKeys[row.RowIndex];
            DeliveryTypeManager.Select(new Guid(K.Values[0].ToString()), PortalSelector1.Selected);
            // Rebinding after the save refreshes current, so the grid shows the new selection.
            BindTemplates();
        }

        /// 
        /// Handles SelectionChanged event of PortalSelector
        /// 
        public void PortalSelector_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            BindTemplates();
        }

        /// 
        /// Checks whether the selected delivery type is the current
        /// 
        /// 
        /// true if currentId is current
        /// 
        public bool IsCurrent(object currentId)
        {
            // Throws if currentId is null or its text is not a GUID.
            Guid id = new Guid(currentId.ToString());
            return (id == current);

        }

        /// <summary>
        /// Id of the selected delivery type, written by BindTemplates and read by IsCurrent; it is
        /// a plain field, so it does not carry over between requests.
        /// </summary>
        private Guid current;
    }
}
