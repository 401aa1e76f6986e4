/*
 * Host-only page that lists every theme and applies one to the portal chosen in the selector.
 * BindGrid fills the list and tries to preselect that portal's current theme. The apply button
 * saves the choice and reloads this page with Server.Transfer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Security;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PortalThemes : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        private void BindGrid()
        {
            this.ThemesList.DataSource = ThemeManager.GetThemes();
            this.ThemesList.DataBind();
            // Any exception while preselecting, such as a theme value missing from the list or an
            // empty selector, is swallowed, so the list still shows with nothing selected.
            try
            {
                this.ThemesList.SelectedValue = ThemeManager.Selected(this.PortalSelector1.Selected.Value);
            }
            catch
            { }
        }
        protected void PortalSelector1_SelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            BindGrid();
        }
 
        protected void ThemesList_OnSelectedIndexChanged(object sender, EventArgs e)
        { }
        protected void ApplyThemeButton_Click(object sender, EventArgs e)
        {
            ThemeManager.Select(this.PortalSelector1.Selected.Value, this.ThemesList.SelectedValue);
            Server.Transfer("~/Admin/PortalThemes.aspx");
        }
    }
}
