/*
 * Lets hosts and portal admins manage one portal's website URLs. On the first load the portal id
 * comes from the pid query value, or else the current portal, and is kept in a hidden field;
 * adding a URL and binding the grid read it from there. Deleting reads pid or the current portal
 * again instead. A new URL is refused when it is already in use and is stored lower-cased. A
 * delete is refused when the portal has only one website.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
	public partial class Admin_EditPortal : AdminBasePage
	{
		#region Methods

		

		protected void btnAddWebsite_Click(object sender, EventArgs e)
		{
            // The error label's visibility also serves as the in-use flag, so the add below runs
            // only when the URL is free.
            WebsiteInUserError.Visible = WebsiteManager.WebsiteUrlInUse(txtNewWebite.Text);
            if(!WebsiteInUserError.Visible)
            {
                WebsiteManager.Add(new Guid(hidPortalID.Value), txtNewWebite.Text.ToLower());
			    txtNewWebite.Text = string.Empty;
			    grdWebsites.Rebind();
            }
            
		}

		protected void confirmButton_Clicked(object sender, CommandEventArgs e)
		{
            Guid id;
            if (string.IsNullOrEmpty(Request.QueryString["pid"]))
                id = PortalId;
            else
                id = new Guid(Request.QueryString["pid"]);

            var list = WebsiteManager.GetWebsites(id);
            // Keeps at least one website per portal: with one or zero websites nothing is deleted
            // and a label is shown instead.
            if (list.Count > 1)
            {
                WebsiteManager.Delete(new Guid(e.CommandArgument.ToString()));

                grdWebsites.Rebind();
            }
            else            
                CannotDeleteWebsiteLabel.Visible = true; 
		}

		protected void grdPortals_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			grdWebsites.DataSource = WebsiteManager.GetWebsites(new Guid(hidPortalID.Value));
		}

		#endregion

        protected override void OnInit(EventArgs e)        
        {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["return"]))
            {
                // A return query value sends Cancel back to the portal list. It is set before the
                // base load runs.
                this.AdminFooter1.CancelUrl = "~/admin/portals.aspx";
            }

            base.Page_Load(sender, e);

            // The hidden field is set only on the first request, so postbacks keep the same portal
            // id even if the query string is not read again.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["pid"] != null)
                {
                    this.hidPortalID.Value = Request.QueryString["pid"];
                }
                else
                {
                    this.hidPortalID.Value = base.PortalId.ToString();
                }
            }
        }     
	}
}
