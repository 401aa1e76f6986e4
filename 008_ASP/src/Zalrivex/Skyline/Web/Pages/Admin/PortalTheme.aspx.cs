/*
 * Lets an admin choose the theme for the portal picked in PortalSelector1. When the portal
 * selection changes, ThemesList is refilled from ThemeManager.GetThemes and that portal's stored
 * theme is preselected. The apply button saves the chosen theme for that portal and transfers to
 * this page again.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using Telerik.Web.UI;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityLayer;

using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_PortalThemes : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected global::ProfileCommon Profile { get { return (global::ProfileCommon)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master { get {return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;  } }

        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;

        protected RadioButtonList ThemesList;
        protected CustomValidator ThemesListCustomValidator;
        protected Button ApplyThemeButton;

        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // This is set only after base.OnInit has finished, so the base page's own
            // initialization runs first.
            base.AllowHosts = true;
        }

        private void BindGrid()
        {
            // The list is bound before the stored value is set, because SelectedValue can only
            // match items that are already bound.
            ThemesList.DataSource = Zalrivex.Skyline.BusinessLayer.ThemeManager.GetThemes();
            ThemesList.DataBind();

            try
            {
                // ASP.NET throws when this setter gets a value that is not among the bound items.
                // The empty catch swallows any exception, so the list is left with no selection.
                ThemesList.SelectedValue = Zalrivex.Skyline.BusinessLayer.ThemeManager.Selected(PortalSelector1.Selected.Value);
            }
            catch { 
                //if value was not found, no problem to handle
            }
        }

        protected void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindGrid();
        }

        protected void ThemesList_OnSelectedIndexChanged(Object sender, EventArgs e)
        {
        }

        protected void ApplyThemeButton_Click(Object sender, EventArgs e)
        {
            Zalrivex.Skyline.BusinessLayer.ThemeManager.Select(
                PortalSelector1.Selected.Value,
                ThemesList.SelectedValue);

            // Server.Transfer ends the current request and runs the page again on the server,
            // without sending a redirect to the browser.
            Server.Transfer("~/Admin/PortalThemes.aspx");
        }
    }
}
