/*
 * Shows the available themes as radio buttons for the portal picked in the selector, preselecting
 * that portal's current theme whenever the selection changes. The apply button stores the chosen
 * theme for that portal and reruns the page through Server.Transfer.
 */
using System;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PortalThemes : AdminBasePage
    {
        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.RadioButtonList ThemesList;
        protected System.Web.UI.WebControls.CustomValidator ThemesListCustomValidator;
        protected System.Web.UI.WebControls.Button ApplyThemeButton;
        protected WebControls_AdminFooter AdminFooter1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        private void BindGrid()
        {
            ThemesList.DataSource = ThemeManager.GetThemes();
            ThemesList.DataBind();
            // Any exception while preselecting is swallowed and the list stays unselected, for
            // example when the stored theme is not one of the listed values.
            try
            {
                ThemesList.SelectedValue =
                    ThemeManager.Selected(PortalSelector1.Selected.Value);
            }
            catch
            {
            }
        }

        protected void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindGrid();
        }

        protected void ThemesList_OnSelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ApplyThemeButton_Click(object sender, EventArgs e)
        {
            ThemeManager.Select(PortalSelector1.Selected.Value, ThemesList.SelectedValue);
            // Server.Transfer runs the page again on the server and keeps the browser's URL.
            Server.Transfer("~/Admin/PortalThemes.aspx");
        }
    }
}
