/*
 * Lists the role names from the ASP.NET role provider that contain the typed text, ignoring case.
 * The search can also run by itself on the first load when Preselect is true. The Get button
 * raises UsersClicked for subscribers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class RoleSearch : ControlBase
    {
        protected Label lblSearchText;
        protected Telerik.Web.UI.RadTextBox txtSearch;
        protected ImageButton btnSearch;
        protected Label ResultsLabel;
        protected ListBox lstResults;
        protected Button btnClear;
        protected Button btnGet;

        public delegate void OnUsersClicked(object sender, string[] results);
        public event OnUsersClicked UsersClicked;

        private bool preselect = false;

        /// <summary>
        /// Passes straight through to the results list, so it decides whether one or several roles
        /// can be selected.
        /// </summary>
        public ListSelectionMode SelectionMode
        {
            set
            {
                this.lstResults.SelectionMode = value;
            }
        }

        /// <summary>
        /// Read in Page_Load, so it must be set before the control loads to trigger the first
        /// search.
        /// </summary>
        public bool Preselect
        {
            set 
            {
                this.preselect = value;
            }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if ((!this.Page.IsPostBack) && (preselect))
            {
                // Searches with whatever text the box holds at that point; an empty box lists
                // every role.
                this.btnSearch_Click(this, new ImageClickEventArgs(0, 0));
            }
        }

        protected void btnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Roles whose names contain the search text are listed in the results, one per
            // item.
            this.lstResults.Items.Clear();
            // Null text becomes empty, and IndexOf of an empty string returns 0, so an empty
            // search matches every role.
            string searchText = this.txtSearch.Text ?? string.Empty;
            foreach (string role in Roles.GetAllRoles())
            {
                if (role.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                    this.lstResults.Items.Add(role);
            }
        }

        protected void btnGet_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in this.lstResults.Items)
            {
                if (item.Selected.Equals(true))
                    continue;
            }
            this.UsersClicked(this, new string[0]);
        }
    }
}
