/*
 * Lists the custom pages of the portal picked in the selector and lets hosts and portal admins
 * delete them. The grid is filled from MenuManager.Get and reloaded on each portal change. A
 * delete command carries the page id as its argument. When MenuManager.Delete reports failure, the
 * in-use label is shown and the grid is left as it was.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages.Admin

{
    public class Admin_UserPages : AdminBasePage
    {
        protected Controls.WebControls_AdminHeader AdminHeader1;
        protected HyperLink AddNewCustompage;
        protected Controls.WebControls_PortalSelector PortalSelector1;
        protected Label InUse;
        protected GridView GridView1;
        protected Controls.WebControls_AdminFooter AdminFooter1;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void BindPages()
        {
            GridView1.DataSource = MenuManager.Get(PortalSelector1.Selected, false);
            GridView1.DataBind();
        }

        public void PortalSelector1_SelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            BindPages();
        }


        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // CommandArgument holds the page's id as text; new Guid throws if it is not a GUID
            // string.
            var id = e.CommandArgument;
            if (id != null)
            {
                var selectedPage = new Guid(id.ToString());
                // Delete's result sets the in-use label: false shows it, and true hides it and
                // rebinds so the deleted page drops out of the grid.
                InUse.Visible = !MenuManager.Delete(selectedPage);

                if (!InUse.Visible)
                {
                    BindPages();
                }
            }
        }

        /// <summary>
        /// Fills the add-page link and the in-use label with text from the Website translation
        /// resources.
        /// </summary>
        private void Translate()
        {
            AddNewCustompage.Text = Zalrivex.Skyline.Translations.Website.AddNewCustomPage;
            InUse.Text = Zalrivex.Skyline.Translations.Website.CannotDeleteCustomPage;
        }
    }
}
