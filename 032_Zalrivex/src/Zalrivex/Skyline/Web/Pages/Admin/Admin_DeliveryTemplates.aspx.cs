using System;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages.Admin;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.EntityClasses;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_DeliveryTemplates : AdminBasePage
    {
        protected WebControls_AdminHeader adminheader;
        protected HyperLink AddDeliveryTemplate;
        protected WebControls_PortalSelector PortalSelector1;
        protected GridView GridView1;
        protected WebControls_AdminFooter AdminFooter1;

        protected global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }

        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
        }

        /// <summary>
        /// override the onInit
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        /// <summary>
        /// button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {

            // The command argument must hold the template's GUID. The grid is rebound only when
            // the delete reports success.
            bool result = DeliveryTemplateManager.Delete(new Guid(e.CommandArgument.ToString()));

            if (result)
            {

                this.BindGrid();

            }
        }


        /// <summary>
        /// bind data source
        /// </summary>
        protected void BindGrid()
        {
            // Lists the selected portal's delivery templates. The second argument is passed as
            // false.
            this.GridView1.DataSource = DeliveryTemplateManager.GetByPortal(this.PortalSelector1.Selected, false);
            this.GridView1.DataBind();
        }


        /// <summary>
        /// on select change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void drpPortals_SelectedIndexChanged(object sender, EventArgs e)
        {
            //get our method dll object
            RadComboBox rcb = (RadComboBox)sender;

            //get the id of the row we are dealing with
            GridViewRow row = (GridViewRow)rcb.Parent.Parent;
            DataKey dataKey = GridView1.DataKeys[row.RowIndex];

            // The first data key is the template's id and the combo value is the chosen id; both
            // must be GUID strings.
            DeliveryTemplateManager.Select(new Guid(dataKey.Values[0].ToString()), new Guid(rcb.SelectedItem.Value));

            //rebind data
            BindGrid();
        }

        /// <summary>
        /// Event is fired when a new portal is selcted from the portal dropdown
        /// </summary>
        public void PortalSelector1_SelectionChanged(object sender, Web.Controls.SelectionChangedEventArgs e)
        {
            this.BindGrid();
        }

    }

}
