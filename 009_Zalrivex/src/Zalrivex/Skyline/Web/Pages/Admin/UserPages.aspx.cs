using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{

    /// <summary>
    /// Server side of the UserPages.
    /// </summary>
    public partial class Admin_UserPages : AdminBasePage
    {
        protected WebControls_AdminHeader AdminHeader1;
        protected HyperLink AddNewCustompage;
        protected WebControls_PortalSelector PortalSelector1;
        protected Label InUse;
        protected GridView GridView1;
        protected WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Calls basePage's OnInit method and allows hosts and portal admins on this page.
        /// </summary>
        /// <param name="e">Argument passed to the function.</param>
        protected override void OnInit(EventArgs e)
        {
            // Base initialisation runs first, then hosts and portal admins are allowed on this
            // page.
            base.OnInit(e);

            AllowHosts = true; // If they are admin, they are already allowed to this portal anyway, so why not.
            AllowPortalAdmins = true;


        }

        /// <summary>
        /// Binds the page table with defined custom pages.
        /// </summary>
        private void BindPages()
        {
            // The list shows the custom pages of the portal currently selected in PortalSelector1.
            GridView1.DataSource = MenuManager.Get(PortalSelector1.Selected, false);
            GridView1.DataBind();
        }


        /// <summary>
        /// Event called when the PortalSeldector gets another value.
        /// What's done is bin the pages to the new selected portal.
        /// </summary>
        /// <param name="sender">Who initiated the event.</param>
        /// <param name="e">Arguments passed to the event.</param>
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The grid is rebound for the newly selected portal.
            BindPages();
        }

        /// <summary>
        /// event called when the ConfirmButton is clicked to confirm the delettion of a page.
        /// </summary>
        /// <param name="sender">The Object who init the event.</param>
        /// <param name="e">Argument passed with the event.</param>
        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // The command argument carries the page id as text. A value that is not a GUID makes
            // the Guid constructor throw.
            object argument = e.CommandArgument;
            if (argument != null)
            {
                Guid id = new Guid(argument.ToString());
                // MenuManager.Delete returns false when the page cannot be deleted. The in-use
                // message is then shown and the grid is left as it was.
                InUse.Visible = !MenuManager.Delete(id);
                // The grid is rebound only after a successful delete, so the deleted row
                // disappears.
                if (!InUse.Visible)
                    BindPages();
            }
        }

		/// <summary>
		/// Adds translations.
		/// </summary>
		private void Translate()
		{
			AddNewCustompage.Text = Translations.Website.AddNewCustomPage;
			InUse.Text = Translations.Website.CannotDeleteCustomPage;
		}
    }
}
